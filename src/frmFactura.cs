/*
 * Creates or edits one invoice in a SQLite database, shows its line items and totals, and prints
 * it. The parameterless constructor starts in creation mode, fills the lookup combos and the
 * selected company's default discount and tax, and hides the item section. The five-argument
 * constructor starts in edit mode and runs loadForm, loadDetalle and calculoImportes in that
 * order. btnGuardar_Click uses modo to choose between an insert, which takes the company's counter
 * plus one as the new number, and an update. For printing, btnImprimir_Click resets num_pag and
 * cur_detalle and fills lineasDetalle, which printFactura_PrintPage then works through page by
 * page.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.Common;
using System.Data.SQLite;

namespace LanriZo
{
	public class frmFactura : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds designer components so Dispose can release them; it is disposed only when it has
		/// been set.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panFormPral;
		private System.Windows.Forms.ComboBox cboEmpresa;
		private System.Windows.Forms.Label lblEmpresa;
		private System.Windows.Forms.Label lblTitFormPral;
		private System.Windows.Forms.ComboBox cboCliente;
		private System.Windows.Forms.Label lblCliente;
		private System.Windows.Forms.DateTimePicker datFechaFactura;
		private System.Windows.Forms.Label lblFecha;
		private System.Windows.Forms.CheckBox chkAceptado;
		private System.Windows.Forms.Panel panButtonsPral;
		private System.Windows.Forms.Button btnSalir;
		private System.Windows.Forms.Button btnGuardar;
		
		private System.Windows.Forms.Panel panDetalle;
		private System.Windows.Forms.DataGridView dgvDetalle;
		
		private System.Windows.Forms.Panel panButtonsDetalle;
		private System.Windows.Forms.Button btnEditEntrada;
		private System.Windows.Forms.Button btnNewEntrada;
		private System.Windows.Forms.Button btnDeleteEntrada;
		private System.Windows.Forms.Label lblDescuento;
		private System.Windows.Forms.TextBox txtDescImpuesto;
		private System.Windows.Forms.Label lblDescImpuesto;
		private System.Windows.Forms.TextBox txtDescDescuento;
		private System.Windows.Forms.Label lblDescDescuento;
		private System.Windows.Forms.NumericUpDown nupImpuesto;
		private System.Windows.Forms.Label lblImpuesto;
		private System.Windows.Forms.NumericUpDown nupDescuento;
		private System.Windows.Forms.NumericUpDown nupPlazo;
		private System.Windows.Forms.Label lblPlazo;
		private System.Windows.Forms.Label lblImporteImpuesto;
		private System.Windows.Forms.Label lblImporteDescuento;
		private System.Windows.Forms.Label lblBaseImponible;
		private System.Windows.Forms.Label lblTotal;
		private System.Windows.Forms.ComboBox cboPago;
		private System.Windows.Forms.Label lblPago;
		/// <summary>
		/// Small stretched copy of the company logo shown on the form.
		/// </summary>
		private System.Windows.Forms.PictureBox picLogo;
		private System.Windows.Forms.Button btnImprimir;
		/// <summary>
		/// Hidden, auto-sized copy of the same logo; printEmpresa draws its Image on the printed
		/// page, and skips the logo when no image was loaded.
		/// </summary>
		private System.Windows.Forms.PictureBox picTrueLogo;
		private System.Windows.Forms.Button btnAddFactura;
		
		/// <summary>
		/// Key values of the invoice being edited, kept as strings and concatenated straight into
		/// SQL. Only the edit constructor sets them, so in creation mode they stay null.
		/// </summary>
		private string id_factura;
		private string id_empresa;
		/// <summary>
		/// The original client id. The update in btnGuardar_Click matches on this value, not on the
		/// client currently chosen in cboCliente.
		/// </summary>
		private string id_cliente;
		/// <summary>
		/// Must be parseable by DateTime.Parse, because loadForm converts it without a fallback.
		/// </summary>
		private string fecha;
		/// <summary>
		/// Must be a text that bool.Parse accepts, such as "True" or "False", or loadForm throws
		/// before the form finishes loading.
		/// </summary>
		private string pagado;
		
		// variables de clase para imprimir
		int num_pag;
		/// <summary>
		/// Detalle objects for the print run, filled once per click by loadDatosDetalle and shared
		/// by the preview and the real print.
		/// </summary>
		ArrayList lineasDetalle;
		/// <summary>
		/// Index of the next line item to print. It lives on the form so each PrintPage call can
		/// resume where the previous page stopped.
		/// </summary>
		int cur_detalle;

		/// <summary>
		/// Either Constants.MODO_CREACION or Constants.MODO_EDICION, set by the constructor and
		/// read only by btnGuardar_Click to choose between insert and update.
		/// </summary>
		char modo;
		
		/// <summary>
		/// Releases the designer container along with the form. Readers, fonts and DatosManager
		/// instances are released inside the methods that create them.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Builds the four panels docked from the top: header fields, main buttons, item grid, and
		/// item buttons. It wires every event handler used here. The term allows 0 to 365, and the
		/// discount and tax fields show two decimals. The grid is read-only with single full-row
		/// selection, so edit and delete always act on SelectedRows[0].
		/// </summary>
		void InitializeComponent()
		{
			this.panFormPral = new System.Windows.Forms.Panel();
			this.picTrueLogo = new System.Windows.Forms.PictureBox();
			this.picLogo = new System.Windows.Forms.PictureBox();
			this.cboPago = new System.Windows.Forms.ComboBox();
			this.lblPago = new System.Windows.Forms.Label();
			this.lblTotal = new System.Windows.Forms.Label();
			this.lblImporteImpuesto = new System.Windows.Forms.Label();
			this.lblImporteDescuento = new System.Windows.Forms.Label();
			this.lblBaseImponible = new System.Windows.Forms.Label();
			this.nupPlazo = new System.Windows.Forms.NumericUpDown();
			this.lblPlazo = new System.Windows.Forms.Label();
			this.lblDescuento = new System.Windows.Forms.Label();
			this.txtDescImpuesto = new System.Windows.Forms.TextBox();
			this.lblDescImpuesto = new System.Windows.Forms.Label();
			this.txtDescDescuento = new System.Windows.Forms.TextBox();
			this.lblDescDescuento = new System.Windows.Forms.Label();
			this.nupImpuesto = new System.Windows.Forms.NumericUpDown();
			this.lblImpuesto = new System.Windows.Forms.Label();
			this.nupDescuento = new System.Windows.Forms.NumericUpDown();
			this.chkAceptado = new System.Windows.Forms.CheckBox();
			this.datFechaFactura = new System.Windows.Forms.DateTimePicker();
			this.lblFecha = new System.Windows.Forms.Label();
			this.cboCliente = new System.Windows.Forms.ComboBox();
			this.lblCliente = new System.Windows.Forms.Label();
			this.cboEmpresa = new System.Windows.Forms.ComboBox();
			this.lblEmpresa = new System.Windows.Forms.Label();
			this.lblTitFormPral = new System.Windows.Forms.Label();
			this.panButtonsPral = new System.Windows.Forms.Panel();
			this.btnImprimir = new System.Windows.Forms.Button();
			this.btnSalir = new System.Windows.Forms.Button();
			this.btnGuardar = new System.Windows.Forms.Button();
			this.panDetalle = new System.Windows.Forms.Panel();
			this.dgvDetalle = new System.Windows.Forms.DataGridView();
			this.panButtonsDetalle = new System.Windows.Forms.Panel();
			this.btnAddFactura = new System.Windows.Forms.Button();
			this.btnDeleteEntrada = new System.Windows.Forms.Button();
			this.btnEditEntrada = new System.Windows.Forms.Button();
			this.btnNewEntrada = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.picTrueLogo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nupPlazo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nupImpuesto)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nupDescuento)).BeginInit();
			this.panFormPral.SuspendLayout();
			this.panButtonsPral.SuspendLayout();
			this.panDetalle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvDetalle)).BeginInit();
			this.panButtonsDetalle.SuspendLayout();
			this.SuspendLayout();
			// 
			// panFormPral
			// 
			this.panFormPral.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.panFormPral.Controls.Add(this.picTrueLogo);
			this.panFormPral.Controls.Add(this.picLogo);
			this.panFormPral.Controls.Add(this.cboPago);
			this.panFormPral.Controls.Add(this.lblPago);
			this.panFormPral.Controls.Add(this.lblTotal);
			this.panFormPral.Controls.Add(this.lblImporteImpuesto);
			this.panFormPral.Controls.Add(this.lblImporteDescuento);
			this.panFormPral.Controls.Add(this.lblBaseImponible);
			this.panFormPral.Controls.Add(this.nupPlazo);
			this.panFormPral.Controls.Add(this.lblPlazo);
			this.panFormPral.Controls.Add(this.lblDescuento);
			this.panFormPral.Controls.Add(this.txtDescImpuesto);
			this.panFormPral.Controls.Add(this.lblDescImpuesto);
			this.panFormPral.Controls.Add(this.txtDescDescuento);
			this.panFormPral.Controls.Add(this.lblDescDescuento);
			this.panFormPral.Controls.Add(this.nupImpuesto);
			this.panFormPral.Controls.Add(this.lblImpuesto);
			this.panFormPral.Controls.Add(this.nupDescuento);
			this.panFormPral.Controls.Add(this.chkAceptado);
			this.panFormPral.Controls.Add(this.datFechaFactura);
			this.panFormPral.Controls.Add(this.lblFecha);
			this.panFormPral.Controls.Add(this.cboCliente);
			this.panFormPral.Controls.Add(this.lblCliente);
			this.panFormPral.Controls.Add(this.cboEmpresa);
			this.panFormPral.Controls.Add(this.lblEmpresa);
			this.panFormPral.Controls.Add(this.lblTitFormPral);
			this.panFormPral.Dock = System.Windows.Forms.DockStyle.Top;
			this.panFormPral.Location = new System.Drawing.Point(0, 0);
			this.panFormPral.Name = "panFormPral";
			this.panFormPral.Size = new System.Drawing.Size(644, 184);
			this.panFormPral.TabIndex = 0;
			// 
			// picTrueLogo
			// 
			this.picTrueLogo.Location = new System.Drawing.Point(293, 4);
			this.picTrueLogo.Name = "picTrueLogo";
			this.picTrueLogo.Size = new System.Drawing.Size(100, 50);
			this.picTrueLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picTrueLogo.TabIndex = 25;
			this.picTrueLogo.TabStop = false;
			this.picTrueLogo.Visible = false;
			// 
			// picLogo
			// 
			this.picLogo.Location = new System.Drawing.Point(574, 8);
			this.picLogo.Name = "picLogo";
			this.picLogo.Size = new System.Drawing.Size(54, 29);
			this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picLogo.TabIndex = 24;
			this.picLogo.TabStop = false;
			// 
			// cboPago
			// 
			this.cboPago.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.cboPago.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPago.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboPago.FormattingEnabled = true;
			this.cboPago.Location = new System.Drawing.Point(405, 77);
			this.cboPago.Name = "cboPago";
			this.cboPago.Size = new System.Drawing.Size(147, 24);
			this.cboPago.TabIndex = 10;
			// 
			// lblPago
			// 
			this.lblPago.AutoSize = true;
			this.lblPago.Location = new System.Drawing.Point(350, 80);
			this.lblPago.Name = "lblPago";
			this.lblPago.Size = new System.Drawing.Size(44, 16);
			this.lblPago.TabIndex = 9;
			this.lblPago.Text = "Pago";
			// 
			// lblTotal
			// 
			this.lblTotal.AutoSize = true;
			this.lblTotal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTotal.Location = new System.Drawing.Point(483, 159);
			this.lblTotal.Name = "lblTotal";
			this.lblTotal.Size = new System.Drawing.Size(40, 13);
			this.lblTotal.TabIndex = 23;
			this.lblTotal.Text = "Total:";
			// 
			// lblImporteImpuesto
			// 
			this.lblImporteImpuesto.AutoSize = true;
			this.lblImporteImpuesto.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblImporteImpuesto.Location = new System.Drawing.Point(343, 159);
			this.lblImporteImpuesto.Name = "lblImporteImpuesto";
			this.lblImporteImpuesto.Size = new System.Drawing.Size(66, 13);
			this.lblImporteImpuesto.TabIndex = 22;
			this.lblImporteImpuesto.Text = "Impuesto:";
			// 
			// lblImporteDescuento
			// 
			this.lblImporteDescuento.AutoSize = true;
			this.lblImporteDescuento.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblImporteDescuento.Location = new System.Drawing.Point(197, 159);
			this.lblImporteDescuento.Name = "lblImporteDescuento";
			this.lblImporteDescuento.Size = new System.Drawing.Size(72, 13);
			this.lblImporteDescuento.TabIndex = 21;
			this.lblImporteDescuento.Text = "Descuento:";
			// 
			// lblBaseImponible
			// 
			this.lblBaseImponible.AutoSize = true;
			this.lblBaseImponible.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblBaseImponible.Location = new System.Drawing.Point(12, 159);
			this.lblBaseImponible.Name = "lblBaseImponible";
			this.lblBaseImponible.Size = new System.Drawing.Size(99, 13);
			this.lblBaseImponible.TabIndex = 20;
			this.lblBaseImponible.Text = "Base imponible:";
			// 
			// nupPlazo
			// 
			this.nupPlazo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.nupPlazo.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nupPlazo.Location = new System.Drawing.Point(261, 80);
			this.nupPlazo.Maximum = new decimal(new int[] {
									365,
									0,
									0,
									0});
			this.nupPlazo.Name = "nupPlazo";
			this.nupPlazo.Size = new System.Drawing.Size(67, 19);
			this.nupPlazo.TabIndex = 8;
			this.nupPlazo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblPlazo
			// 
			this.lblPlazo.AutoSize = true;
			this.lblPlazo.Location = new System.Drawing.Point(212, 81);
			this.lblPlazo.Name = "lblPlazo";
			this.lblPlazo.Size = new System.Drawing.Size(47, 16);
			this.lblPlazo.TabIndex = 7;
			this.lblPlazo.Text = "Plazo";
			// 
			// lblDescuento
			// 
			this.lblDescuento.AutoSize = true;
			this.lblDescuento.Location = new System.Drawing.Point(13, 111);
			this.lblDescuento.Name = "lblDescuento";
			this.lblDescuento.Size = new System.Drawing.Size(106, 16);
			this.lblDescuento.TabIndex = 12;
			this.lblDescuento.Text = "Descuento %";
			// 
			// txtDescImpuesto
			// 
			this.txtDescImpuesto.AcceptsReturn = true;
			this.txtDescImpuesto.AcceptsTab = true;
			this.txtDescImpuesto.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtDescImpuesto.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtDescImpuesto.Location = new System.Drawing.Point(310, 135);
			this.txtDescImpuesto.MaxLength = 50;
			this.txtDescImpuesto.Name = "txtDescImpuesto";
			this.txtDescImpuesto.Size = new System.Drawing.Size(322, 16);
			this.txtDescImpuesto.TabIndex = 19;
			// 
			// lblDescImpuesto
			// 
			this.lblDescImpuesto.AutoSize = true;
			this.lblDescImpuesto.Location = new System.Drawing.Point(210, 134);
			this.lblDescImpuesto.Name = "lblDescImpuesto";
			this.lblDescImpuesto.Size = new System.Drawing.Size(92, 16);
			this.lblDescImpuesto.TabIndex = 18;
			this.lblDescImpuesto.Text = "Descripción";
			// 
			// txtDescDescuento
			// 
			this.txtDescDescuento.AcceptsReturn = true;
			this.txtDescDescuento.AcceptsTab = true;
			this.txtDescDescuento.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtDescDescuento.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtDescDescuento.Location = new System.Drawing.Point(310, 113);
			this.txtDescDescuento.MaxLength = 50;
			this.txtDescDescuento.Name = "txtDescDescuento";
			this.txtDescDescuento.Size = new System.Drawing.Size(322, 16);
			this.txtDescDescuento.TabIndex = 15;
			// 
			// lblDescDescuento
			// 
			this.lblDescDescuento.AutoSize = true;
			this.lblDescDescuento.Location = new System.Drawing.Point(210, 112);
			this.lblDescDescuento.Name = "lblDescDescuento";
			this.lblDescDescuento.Size = new System.Drawing.Size(92, 16);
			this.lblDescDescuento.TabIndex = 14;
			this.lblDescDescuento.Text = "Descripción";
			// 
			// nupImpuesto
			// 
			this.nupImpuesto.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.nupImpuesto.DecimalPlaces = 2;
			this.nupImpuesto.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nupImpuesto.Increment = new decimal(new int[] {
									1,
									0,
									0,
									131072});
			this.nupImpuesto.Location = new System.Drawing.Point(120, 133);
			this.nupImpuesto.Name = "nupImpuesto";
			this.nupImpuesto.Size = new System.Drawing.Size(62, 19);
			this.nupImpuesto.TabIndex = 17;
			this.nupImpuesto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblImpuesto
			// 
			this.lblImpuesto.AutoSize = true;
			this.lblImpuesto.Location = new System.Drawing.Point(12, 135);
			this.lblImpuesto.Name = "lblImpuesto";
			this.lblImpuesto.Size = new System.Drawing.Size(99, 16);
			this.lblImpuesto.TabIndex = 16;
			this.lblImpuesto.Text = "Impuesto %";
			// 
			// nupDescuento
			// 
			this.nupDescuento.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.nupDescuento.DecimalPlaces = 2;
			this.nupDescuento.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nupDescuento.Increment = new decimal(new int[] {
									1,
									0,
									0,
									131072});
			this.nupDescuento.Location = new System.Drawing.Point(120, 109);
			this.nupDescuento.Name = "nupDescuento";
			this.nupDescuento.Size = new System.Drawing.Size(62, 19);
			this.nupDescuento.TabIndex = 13;
			this.nupDescuento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// chkAceptado
			// 
			this.chkAceptado.AutoSize = true;
			this.chkAceptado.Location = new System.Drawing.Point(558, 81);
			this.chkAceptado.Name = "chkAceptado";
			this.chkAceptado.Size = new System.Drawing.Size(81, 20);
			this.chkAceptado.TabIndex = 11;
			this.chkAceptado.Text = "Pagado";
			this.chkAceptado.UseVisualStyleBackColor = true;
			this.chkAceptado.CheckedChanged += new System.EventHandler(this.chkAceptado_CheckedChanged);
			// 
			// datFechaFactura
			// 
			this.datFechaFactura.CalendarFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.datFechaFactura.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.datFechaFactura.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datFechaFactura.Location = new System.Drawing.Point(90, 76);
			this.datFechaFactura.Name = "datFechaFactura";
			this.datFechaFactura.Size = new System.Drawing.Size(118, 23);
			this.datFechaFactura.TabIndex = 6;
			// 
			// lblFecha
			// 
			this.lblFecha.AutoSize = true;
			this.lblFecha.Location = new System.Drawing.Point(12, 81);
			this.lblFecha.Name = "lblFecha";
			this.lblFecha.Size = new System.Drawing.Size(52, 16);
			this.lblFecha.TabIndex = 5;
			this.lblFecha.Text = "Fecha";
			// 
			// cboCliente
			// 
			this.cboCliente.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.cboCliente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCliente.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboCliente.FormattingEnabled = true;
			this.cboCliente.Location = new System.Drawing.Point(405, 45);
			this.cboCliente.Name = "cboCliente";
			this.cboCliente.Size = new System.Drawing.Size(227, 24);
			this.cboCliente.TabIndex = 5;
			// 
			// lblCliente
			// 
			this.lblCliente.AutoSize = true;
			this.lblCliente.Location = new System.Drawing.Point(336, 48);
			this.lblCliente.Name = "lblCliente";
			this.lblCliente.Size = new System.Drawing.Size(59, 16);
			this.lblCliente.TabIndex = 4;
			this.lblCliente.Text = "Cliente";
			// 
			// cboEmpresa
			// 
			this.cboEmpresa.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.cboEmpresa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboEmpresa.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboEmpresa.FormattingEnabled = true;
			this.cboEmpresa.Location = new System.Drawing.Point(90, 45);
			this.cboEmpresa.Name = "cboEmpresa";
			this.cboEmpresa.Size = new System.Drawing.Size(227, 24);
			this.cboEmpresa.TabIndex = 3;
			this.cboEmpresa.SelectedIndexChanged += new System.EventHandler(this.cboEmpresa_SelectedIndexChanged);
			// 
			// lblEmpresa
			// 
			this.lblEmpresa.AutoSize = true;
			this.lblEmpresa.Location = new System.Drawing.Point(12, 48);
			this.lblEmpresa.Name = "lblEmpresa";
			this.lblEmpresa.Size = new System.Drawing.Size(72, 16);
			this.lblEmpresa.TabIndex = 2;
			this.lblEmpresa.Text = "Empresa";
			// 
			// lblTitFormPral
			// 
			this.lblTitFormPral.AutoSize = true;
			this.lblTitFormPral.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitFormPral.Font = new System.Drawing.Font("Verdana", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitFormPral.Location = new System.Drawing.Point(0, 0);
			this.lblTitFormPral.Name = "lblTitFormPral";
			this.lblTitFormPral.Size = new System.Drawing.Size(153, 38);
			this.lblTitFormPral.TabIndex = 0;
			this.lblTitFormPral.Text = "Factura";
			// 
			// panButtonsPral
			// 
			this.panButtonsPral.BackColor = System.Drawing.Color.White;
			this.panButtonsPral.Controls.Add(this.btnImprimir);
			this.panButtonsPral.Controls.Add(this.btnSalir);
			this.panButtonsPral.Controls.Add(this.btnGuardar);
			this.panButtonsPral.Dock = System.Windows.Forms.DockStyle.Top;
			this.panButtonsPral.Location = new System.Drawing.Point(0, 184);
			this.panButtonsPral.Name = "panButtonsPral";
			this.panButtonsPral.Size = new System.Drawing.Size(644, 48);
			this.panButtonsPral.TabIndex = 24;
			// 
			// btnImprimir
			// 
			this.btnImprimir.Image = global::LanriZo.Properties.Resources.icon_print;
			this.btnImprimir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnImprimir.Location = new System.Drawing.Point(524, 5);
			this.btnImprimir.Name = "btnImprimir";
			this.btnImprimir.Size = new System.Drawing.Size(108, 37);
			this.btnImprimir.TabIndex = 27;
			this.btnImprimir.Text = "Imprimir";
			this.btnImprimir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnImprimir.UseVisualStyleBackColor = true;
			this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
			// 
			// btnSalir
			// 
			this.btnSalir.Image = global::LanriZo.Properties.Resources.Cancel;
			this.btnSalir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSalir.Location = new System.Drawing.Point(230, 4);
			this.btnSalir.Name = "btnSalir";
			this.btnSalir.Size = new System.Drawing.Size(87, 37);
			this.btnSalir.TabIndex = 26;
			this.btnSalir.Text = "Salir";
			this.btnSalir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnSalir.UseVisualStyleBackColor = true;
			this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
			// 
			// btnGuardar
			// 
			this.btnGuardar.Image = global::LanriZo.Properties.Resources.Ok;
			this.btnGuardar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnGuardar.Location = new System.Drawing.Point(90, 4);
			this.btnGuardar.Name = "btnGuardar";
			this.btnGuardar.Size = new System.Drawing.Size(109, 37);
			this.btnGuardar.TabIndex = 25;
			this.btnGuardar.Text = "Guardar";
			this.btnGuardar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnGuardar.UseVisualStyleBackColor = true;
			this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
			// 
			// panDetalle
			// 
			this.panDetalle.Controls.Add(this.dgvDetalle);
			this.panDetalle.Dock = System.Windows.Forms.DockStyle.Top;
			this.panDetalle.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.panDetalle.Location = new System.Drawing.Point(0, 232);
			this.panDetalle.Name = "panDetalle";
			this.panDetalle.Size = new System.Drawing.Size(644, 169);
			this.panDetalle.TabIndex = 2;
			// 
			// dgvDetalle
			// 
			this.dgvDetalle.AllowUserToAddRows = false;
			this.dgvDetalle.AllowUserToDeleteRows = false;
			this.dgvDetalle.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.dgvDetalle.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvDetalle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvDetalle.Location = new System.Drawing.Point(0, 0);
			this.dgvDetalle.MultiSelect = false;
			this.dgvDetalle.Name = "dgvDetalle";
			this.dgvDetalle.ReadOnly = true;
			this.dgvDetalle.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvDetalle.Size = new System.Drawing.Size(644, 169);
			this.dgvDetalle.TabIndex = 28;
			// 
			// panButtonsDetalle
			// 
			this.panButtonsDetalle.Controls.Add(this.btnAddFactura);
			this.panButtonsDetalle.Controls.Add(this.btnDeleteEntrada);
			this.panButtonsDetalle.Controls.Add(this.btnEditEntrada);
			this.panButtonsDetalle.Controls.Add(this.btnNewEntrada);
			this.panButtonsDetalle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panButtonsDetalle.Location = new System.Drawing.Point(0, 401);
			this.panButtonsDetalle.Name = "panButtonsDetalle";
			this.panButtonsDetalle.Size = new System.Drawing.Size(644, 53);
			this.panButtonsDetalle.TabIndex = 29;
			// 
			// btnAddFactura
			// 
			this.btnAddFactura.Image = global::LanriZo.Properties.Resources.Plus;
			this.btnAddFactura.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnAddFactura.Location = new System.Drawing.Point(177, 6);
			this.btnAddFactura.Name = "btnAddFactura";
			this.btnAddFactura.Size = new System.Drawing.Size(116, 37);
			this.btnAddFactura.TabIndex = 31;
			this.btnAddFactura.Text = "Factura";
			this.btnAddFactura.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnAddFactura.UseVisualStyleBackColor = true;
			this.btnAddFactura.Click += new System.EventHandler(this.btnAddFactura_Click);
			// 
			// btnDeleteEntrada
			// 
			this.btnDeleteEntrada.Image = global::LanriZo.Properties.Resources.Minus;
			this.btnDeleteEntrada.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnDeleteEntrada.Location = new System.Drawing.Point(469, 6);
			this.btnDeleteEntrada.Name = "btnDeleteEntrada";
			this.btnDeleteEntrada.Size = new System.Drawing.Size(162, 37);
			this.btnDeleteEntrada.TabIndex = 33;
			this.btnDeleteEntrada.Text = "Borrar concepto";
			this.btnDeleteEntrada.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnDeleteEntrada.UseVisualStyleBackColor = true;
			this.btnDeleteEntrada.Click += new System.EventHandler(this.btnDeleteEntrada_Click);
			// 
			// btnEditEntrada
			// 
			this.btnEditEntrada.Image = global::LanriZo.Properties.Resources.Write;
			this.btnEditEntrada.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnEditEntrada.Location = new System.Drawing.Point(301, 6);
			this.btnEditEntrada.Name = "btnEditEntrada";
			this.btnEditEntrada.Size = new System.Drawing.Size(162, 37);
			this.btnEditEntrada.TabIndex = 32;
			this.btnEditEntrada.Text = "Editar concepto";
			this.btnEditEntrada.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnEditEntrada.UseVisualStyleBackColor = true;
			this.btnEditEntrada.Click += new System.EventHandler(this.btnEditEntrada_Click);
			// 
			// btnNewEntrada
			// 
			this.btnNewEntrada.Image = global::LanriZo.Properties.Resources.Plus;
			this.btnNewEntrada.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnNewEntrada.Location = new System.Drawing.Point(9, 6);
			this.btnNewEntrada.Name = "btnNewEntrada";
			this.btnNewEntrada.Size = new System.Drawing.Size(162, 37);
			this.btnNewEntrada.TabIndex = 30;
			this.btnNewEntrada.Text = "Nuevo concepto";
			this.btnNewEntrada.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnNewEntrada.UseVisualStyleBackColor = true;
			this.btnNewEntrada.Click += new System.EventHandler(this.btnNewEntrada_Click);
			// 
			// frmFactura
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(644, 454);
			this.ControlBox = false;
			this.Controls.Add(this.panButtonsDetalle);
			this.Controls.Add(this.panDetalle);
			this.Controls.Add(this.panButtonsPral);
			this.Controls.Add(this.panFormPral);
			this.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmFactura";
			this.Opacity = 0.9;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			((System.ComponentModel.ISupportInitialize)(this.picTrueLogo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nupPlazo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nupImpuesto)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nupDescuento)).EndInit();
			this.panFormPral.ResumeLayout(false);
			this.panFormPral.PerformLayout();
			this.panButtonsPral.ResumeLayout(false);
			this.panDetalle.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvDetalle)).EndInit();
			this.panButtonsDetalle.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		
		/// <summary>
		/// Creation mode: no invoice number exists yet, so everything that depends on id_factura
		/// stays hidden until the invoice is saved and reopened.
		/// </summary>
		public frmFactura()
	    {
			modo = Constants.MODO_CREACION;
	        //iniciamos los componentes del formulario
	        InitializeComponent();
	        
			// The combos must be filled before loadDescuentoImpuesto, which reads the selected
			// company from cboEmpresa.SelectedValue.
			DatosManager dm = new DatosManager();
			dm.loadCombo(cboEmpresa, "select id_empresa, nombre from EMPRESAS order by nombre");
			dm.loadCombo(cboCliente, "select id_cliente, nombre from CLIENTES order by nombre");
			dm.loadCombo(cboPago, "select id_pago, descripcion from PAGOS order by descripcion");
			dm.dispose();
			
			//cargamos el valor de descuento e impuestos por defecto de la empresa seleccionada
			loadDescuentoImpuesto();
			
			// A new invoice defaults to today's date.
			datFechaFactura.Value = DateTime.Today;
			// Shrinks the form so only the header panel and the main buttons show.
			this.Height = 235;
			
			cboEmpresa.Enabled = true;
			cboCliente.Enabled = true;
			cboPago.Enabled = true;
			
			// Line items are keyed by id_factura and id_empresa, and both are still null here, so
			// the item grid cannot be used.
			panDetalle.Visible = false;
			
			// There are no totals to show yet, because calculoImportes sums ENTRADAS_FACTURA rows
			// for an invoice that does not exist.
			lblBaseImponible.Visible = false;
			lblImporteImpuesto.Visible = false;
			lblImporteDescuento.Visible = false;
			lblTotal.Visible = false;
			
			panButtonsDetalle.Visible = false;
			// Printing reads the invoice back from the database, so it stays disabled until the
			// invoice has been saved.
			btnImprimir.Enabled = false;
		}
		
		/// <summary>
		/// Edit mode. All five values come from the caller as strings and are later concatenated
		/// into SQL and parsed, so they must be valid ids, a parseable date and a boolean text.
		/// </summary>
		public frmFactura(string id_factura, string id_empresa, string id_cliente, string fecha, string pagado)
		{
			modo = Constants.MODO_EDICION;
			
			this.id_factura = id_factura;
			this.id_empresa = id_empresa;
			this.id_cliente = id_cliente;
			this.fecha = fecha;
			this.pagado = pagado;
			
			//iniciamos los componentes del formulario
	        InitializeComponent();
	        
			// The combos are filled before loadForm, because loadForm selects entries in them by
			// text.
			DatosManager dm = new DatosManager();
			dm.loadCombo(cboEmpresa, "select id_empresa, nombre from EMPRESAS order by nombre");
			dm.loadCombo(cboCliente, "select id_cliente, nombre from CLIENTES order by nombre");
			dm.loadCombo(cboPago, "select id_pago, descripcion from PAGOS order by descripcion");
			dm.dispose();
			
			btnImprimir.Enabled = true;
			
			// The order matters: loadForm sets nupImpuesto and nupDescuento from the stored
			// invoice, and calculoImportes multiplies the item sum by those two values.
			loadForm();
			loadDetalle();
			calculoImportes();
		}

		/// <summary>
		/// Fills the header from the database for an existing invoice, shows the item section and
		/// locks the company. A paid invoice is made read-only.
		/// </summary>
		private void loadForm()
		{
			datFechaFactura.Value = DateTime.Parse(fecha);
			// When this changes Checked to true, CheckedChanged fires and
			// chkAceptado_CheckedChanged disables the item panels and most of the inputs.
			chkAceptado.Checked = bool.Parse(pagado);
			
			lblTitFormPral.Text = "Factura nº " + id_factura;
			
			// A paid invoice also locks the checkbox itself and Guardar, so it cannot be unpaid or
			// saved again from here.
			if(chkAceptado.Checked)
			{
				datFechaFactura.Enabled = false;
				chkAceptado.Enabled = false;
				
				btnGuardar.Enabled = false;
			}
			
			DatosManager dm = new DatosManager();
			string s = dm.getNombreEmpresa(id_empresa);
			// FindString returns the first item whose text starts with s, or -1, which leaves the
			// combo with no selection. A change of selection on cboEmpresa also runs
			// loadDescuentoImpuesto and loads the company's defaults.
			cboEmpresa.SelectedIndex = cboEmpresa.FindString(s);
			
			s = dm.getNombreCliente(id_cliente);
			cboCliente.SelectedIndex = cboCliente.FindString(s);
			
			// The logo path is loaded into both pictures. If it fails, the error is only written
			// to the console, and the pictures stay empty.
			s = dm.getLogoEmpresa(id_empresa);
			try
			{
				picLogo.Load(s);
				picTrueLogo.Load(s);
			}
	        catch (Exception exc)
			{
				Console.WriteLine("Exception message: " + exc.Message);
			}
			
			// Only the first column, the description, is used to find the matching entry in
			// cboPago. The number alone is not unique: each company numbers its own invoices.
			s = dm.getUniqueValue("select b.descripcion, a.id_pago from FACTURAS as a, PAGOS as b where a.id_pago = b.id_pago and id_factura=" + id_factura + " and a.id_empresa=" + id_empresa);
			// A description that is not found gives -1 and leaves the payment combo unselected.
			cboPago.SelectedIndex = cboPago.FindString(s);
						
			// Enlarges the form so the item grid and its buttons, hidden in creation mode, become
			// visible.
			this.Height = 460;
			
			panDetalle.Visible = true;
			panButtonsDetalle.Visible = true;
			
			// The invoice number and its line items are keyed by company, so the company cannot
			// change once the invoice exists.
			cboEmpresa.Enabled = false;
			
			// This read runs after the company combo has been set. Any defaults that
			// loadDescuentoImpuesto loaded from the company are then replaced by the values stored
			// on the invoice itself.
			SQLiteDataReader reader = null;
			try
			{
				string sSql = "select plazo, descuento, desc_descuento, impuesto, desc_impuesto "
							  + " from FACTURAS where id_factura=" + id_factura
							  + " and id_empresa=" + id_empresa
							  + " and id_cliente=" + id_cliente;
				
				// The result of Read is not checked. If no row matches, the first indexer access
				// throws and ends up in the catch below.
				reader = dm.executeReader(sSql);
				
				reader.Read();
				// These casts need the exact stored types: integer for the term, float for the
				// discount and tax. Any other type throws, and that is shown here with Guardar
				// disabled, so the remaining unset fields are not saved over the invoice.
				long l = (long) reader[0];
				nupPlazo.Value = (decimal) l;
				float f = (float) reader[1];
				nupDescuento.Value = (decimal) f;
				f = (float) reader[3];
				nupImpuesto.Value = (decimal) f;
				string ss = (string) reader[2];
				txtDescDescuento.Text = ss;
				ss = (string) reader[4];
				txtDescImpuesto.Text = ss;
			}
	        catch (Exception exc)
			{
				Console.WriteLine("Exception message: " + exc.Message);
				MessageBox.Show("No se han podido cargar los datos de la factura: " + exc.Message,
					"Error de carga", MessageBoxButtons.OK, MessageBoxIcon.Error);
				btnGuardar.Enabled = false;
			}
			
			// The reader is closed and disposed whether the load succeeded or not; it is still
			// null if executeReader itself threw.
			if (reader != null)
			{
				reader.Close();
				reader.Dispose();
				GC.SuppressFinalize(reader);
			}
			
			dm.dispose();
		}
		
		/// <summary>
		/// Copies the selected company's default discount and tax, and their descriptions, into the
		/// inputs. It runs at creation time and whenever the company selection changes.
		/// </summary>
		private void loadDescuentoImpuesto()
		{
			DatosManager dm = new DatosManager();
			SQLiteDataReader reader = null;
			try
			{
				// SelectedValue must be a string, or the cast throws. With no selection, id is
				// null and the query ends at "id_empresa=". Either way the failure is only logged
				// and the inputs keep their previous values.
				string id = (string)cboEmpresa.SelectedValue;
				string sSql = "select descuento, desc_descuento, impuesto, desc_impuesto from EMPRESAS where id_empresa=" + id;
				
				reader = dm.executeReader(sSql);
				
				reader.Read();
				// The casts expect the stored discount and tax to come back as float and the
				// descriptions as string. Any other type throws partway through, and the fields
				// set before that point keep their new values.
				float f = (float) reader[0];
				nupDescuento.Value = (decimal) f;
				txtDescDescuento.Text = (string) reader[1];
				f = (float) reader[2];
				nupImpuesto.Value = (decimal) f;
				txtDescImpuesto.Text = (string) reader[3];
			}
	        catch (Exception exc)
			{
				Console.WriteLine("Exception message: " + exc.Message);
			}
			
			if (reader != null)
			{
				reader.Close();
				reader.Dispose();
				GC.SuppressFinalize(reader);
			}
			
			dm.dispose();
		}
		
		/// <summary>
		/// Reloads the item grid. Column 0 is id_entrada and column 3 is the concept text; the edit
		/// and delete handlers read those cells by index, so the column order must stay as it is.
		/// </summary>
		private void loadDetalle()
		{
			string sSql = "select a.id_entrada as 'Nº', a.unidades as 'Cantidad', " +
							"b.descripcion 'Unidad', concepto as 'Concepto', " +
							"precio as 'Precio', total as 'total' " +
							"from ENTRADAS_FACTURA as a, TIPO_UNIDAD as b " +
							"where a.id_unidad=b.id_unidad and a.id_factura=" + id_factura +
							" and a.id_empresa=" + id_empresa +
							" order by id_entrada";
			// The grid content is replaced by loadGrid. Callers follow this with Refresh and
			// calculoImportes so the totals match the grid.
			DatosManager dm = new DatosManager();
			
			dm.loadGrid(this.dgvDetalle, sSql);
			
			dm.dispose();
		}
		
		/// <summary>
		/// Recomputes the summary labels from the stored item totals and the current percentage
		/// inputs. Both percentages apply to the same base; neither is applied to the other.
		/// Example: base 200, tax 21 and discount 10 give a tax of 42.00, a discount of 20.00 and a
		/// total of 200 + 42 - 20 = 222.00.
		/// </summary>
		private void calculoImportes()
		{
			DatosManager dm = new DatosManager();
			
			try
			{
				string sSql = "select sum(total) from ENTRADAS_FACTURA where id_factura=" + id_factura +
								" and id_empresa=" + id_empresa;
				
				string s = dm.getUniqueValue(sSql);
				double dBase;
				// An invoice with no entries makes sum() come back empty, which is treated as a
				// base of 0.
				if (s == "")
					dBase = 0;
				else
					dBase = double.Parse(s);
				
				lblBaseImponible.Text = "Base imponible: " + String.Format("{0:0.00}", dBase);
				// This reads the live control values, not the stored ones, so editing the
				// percentages on screen changes these figures only the next time this method runs.
				double dImpuesto = dBase * (double)nupImpuesto.Value / 100;
				double dDescuento = dBase * (double)nupDescuento.Value / 100;
				double dTotal = dBase + dImpuesto - dDescuento;
				
				lblImporteDescuento.Text = "Descuento: " + String.Format("{0:0.00}", dDescuento);
				lblImporteImpuesto.Text = "Impuesto: " + String.Format("{0:0.00}", dImpuesto);
				lblTotal.Text = "TOTAL: " + String.Format("{0:0.00}", dTotal);
			}
	        catch (Exception exc)
			{
				// On any failure, such as a sum that double.Parse rejects, the labels keep their
				// previous text.
				Console.WriteLine("Exception message: " + exc.Message);
			}
			
			dm.dispose();
		}

		/// <summary>
		/// Closes without saving; any edits made in the header fields are discarded.
		/// </summary>
		void btnSalir_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		
		/// <summary>
		/// Stores id as the company's latest used invoice number, so the next creation reads id +
		/// 1. It returns the text from executeNonQuery, which callers treat as an error message
		/// when it is not empty.
		/// </summary>
		string actualizarContador(Int64 id)
		{
			string ret = "";
			
			string sSql = "update EMPRESAS set num_factura=" + id + " where id_empresa=" + cboEmpresa.SelectedValue;
			
			DatosManager dm = new DatosManager();
			
			ret = dm.executeNonQuery(sSql);
			
			dm.dispose();
			
			return ret;
		}
		
		/// <summary>
		/// Saves the header fields, then closes the form, but only if no step failed. Text fields
		/// are escaped by doubling single quotes, and the date is written with the "s" format
		/// (yyyy-MM-ddTHH:mm:ss).
		/// </summary>
		void btnGuardar_Click(object sender, System.EventArgs e)
		{
			int iPagado = 0;
			string sRet = "";
			DatosManager dm = new DatosManager();
			bool guardado = true;
			
			if (chkAceptado.Checked)
				iPagado = 1;
			
			// Creation path: take the next number, insert the row, then advance the company
			// counter.
			if (modo == Constants.MODO_CREACION)
			{
				int id_factura = 0;
				try
				{
					// Example: a company whose num_factura is 41 gets invoice 42. An empty result,
					// such as a NULL counter, starts numbering at 1.
					string sSql = "select num_factura+1 from EMPRESAS where id_empresa=" + cboEmpresa.SelectedValue;
					
					sRet = dm.getUniqueValue(sSql);
					
					if (sRet == null || sRet == "")
						id_factura = 1;
					else
						id_factura = (int)new Int32Converter().ConvertFromString(sRet);
					
					sSql = "insert into FACTURAS (id_factura, id_empresa, id_cliente, id_pago, plazo, descuento, desc_descuento, impuesto, desc_impuesto, fecha, pagado) values ("
						+ id_factura + ", " + cboEmpresa.SelectedValue + ", " + cboCliente.SelectedValue + ", " + cboPago.SelectedValue + ", "
						+ Tools.convertDecimalValue(nupPlazo.Value.ToString()) + ", "
						+ Tools.convertDecimalValue(nupDescuento.Value.ToString()) + ", '" + txtDescDescuento.Text.Replace("'", "''") + "', "
						+ Tools.convertDecimalValue(nupImpuesto.Value.ToString()) + ", '" + txtDescImpuesto.Text.Replace("'", "''") + "', '"
						+ String.Format("{0:s}", datFechaFactura.Value) + "', " + iPagado + ")";
					
					// A non-empty return means the insert failed, and the counter is left
					// untouched.
					sRet = dm.executeNonQuery(sSql);
					
					if (sRet.Length > 0)
					{
						MessageBox.Show("No se ha podido crear la factura: " + sRet,
							"Error de creación",
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
						
						guardado = false;
					}
					else
					{
						// This runs only after a successful insert. If the counter update fails,
						// the inserted invoice remains, and the counter still holds the old
						// number.
						sRet = actualizarContador(id_factura);
						if (sRet.Length > 0)
						{
							MessageBox.Show("No se ha podido actualizar el contador de facturas: " + sRet,
								"Error de creación",
								MessageBoxButtons.OK,
								MessageBoxIcon.Error);
							
							guardado = false;
						}
						else
						{
							MessageBox.Show("Se ha creado con éxito la factura nº " + id_factura,
								"Creación de factura",
								MessageBoxButtons.OK,
								MessageBoxIcon.Information);
						}
					}
				}
				catch (Exception exc)
				{
					MessageBox.Show("Error al crear la factura: " + exc.Message,
						"Error de creación",
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
					
					guardado = false;
				}
			}
			else
			{
				// MODIFICACION DE ENTRADA EN TABLA FACTURAS
				try
				{
					// Update path: rewrites every editable field of the row. It is matched on the
					// keys the form was opened with, including the original id_cliente, even if
					// the client combo now shows a different client.
					string sSql = "update FACTURAS set id_cliente=" + cboCliente.SelectedValue
						+ ", id_pago=" + cboPago.SelectedValue
						+ ", fecha='" + String.Format("{0:s}", datFechaFactura.Value) + "'"
						+ ", plazo=" + Tools.convertDecimalValue(nupPlazo.Value.ToString())
						+ ", descuento=" + Tools.convertDecimalValue(nupDescuento.Value.ToString())
						+ ", desc_descuento='" + txtDescDescuento.Text.Replace("'", "''") + "'"
						+ ", impuesto=" + Tools.convertDecimalValue(nupImpuesto.Value.ToString())
						+ ", desc_impuesto='" + txtDescImpuesto.Text.Replace("'", "''") + "'"
						+ ", pagado=" + iPagado
						+ " where id_factura=" + id_factura + " and id_empresa=" + id_empresa + " and id_cliente=" + id_cliente;
					
					// Zero matched rows is not reported as an error here; only a non-empty return
					// from executeNonQuery marks the save as failed.
					sRet = dm.executeNonQuery(sSql);
					
					if (sRet.Length > 0)
					{
						MessageBox.Show("No se ha podido modificar la factura: " + sRet,
							"Error de creación",
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
						
						guardado = false;
					}
				}
				catch (Exception exc)
				{
					MessageBox.Show("Error al modificar la factura: " + exc.Message,
						"Error de creación",
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
					
					guardado = false;
				}
			}
			
			dm.dispose();
			// On any failure the form stays open, so the user can correct the data and try again.
			if (guardado)
				Close();
		}

		/// <summary>
		/// Marking the invoice as paid disables the item section and every editable header field;
		/// clearing it enables them again. Neither cboEmpresa nor btnGuardar is touched here, so
		/// the paid state itself can still be saved.
		/// </summary>
		void chkAceptado_CheckedChanged(object sender, EventArgs e)
		{
			panDetalle.Enabled = ! chkAceptado.Checked;
			panButtonsDetalle.Enabled = ! chkAceptado.Checked;
			datFechaFactura.Enabled = ! chkAceptado.Checked;
			nupPlazo.Enabled = ! chkAceptado.Checked;
			nupDescuento.Enabled = ! chkAceptado.Checked;
			nupImpuesto.Enabled = ! chkAceptado.Checked;
			txtDescDescuento.Enabled = ! chkAceptado.Checked;
			txtDescImpuesto.Enabled = ! chkAceptado.Checked;
			cboCliente.Enabled = ! chkAceptado.Checked;
			cboPago.Enabled = ! chkAceptado.Checked;
		}
		/// <summary>
		/// Opens the item dialog for a new entry of this invoice. When it closes, the grid and
		/// totals are reloaded, whether or not anything was saved.
		/// </summary>
		void btnNewEntrada_Click(object sender, EventArgs e)
		{
			// Constants.FACTURA together with the two keys tells frmDetalle which document the
			// entry belongs to.
			frmDetalle dlg = new frmDetalle(Constants.FACTURA, id_factura, id_empresa);
			dlg.ShowDialog();
			dlg.Dispose();
			loadDetalle();
			dgvDetalle.Refresh();
			calculoImportes();
		}
		/// <summary>
		/// Edits the selected entry, passing its id_entrada from column 0 as text, and then reloads
		/// the grid and totals.
		/// </summary>
		void btnEditEntrada_Click(object sender, EventArgs e)
		{
			// With no rows in the grid there can be no selection, so this one check covers both an
			// empty invoice and no selection.
			if (dgvDetalle.SelectedRows.Count < 1)
			{
				MessageBox.Show("Debe existir o tener seleccionado un concepto",
				                "Modificar concepto");
				return;
			}
			
			frmDetalle dlg = new frmDetalle(Constants.FACTURA, id_factura, id_empresa, "" + dgvDetalle.SelectedRows[0].Cells[0].Value);
			dlg.ShowDialog();
			dlg.Dispose();
			loadDetalle();
			dgvDetalle.Refresh();
			calculoImportes();
		}
		
		/// <summary>
		/// Each selection change replaces the discount and tax inputs with the new company's
		/// defaults.
		/// </summary>
		void cboEmpresa_SelectedIndexChanged(object sender, EventArgs e)
		{
			loadDescuentoImpuesto();
		}
		/// <summary>
		/// Deletes the selected entry after a Yes/No confirmation that names its concept from
		/// column 3. The row is matched by invoice, company and the id_entrada in column 0.
		/// </summary>
		void btnDeleteEntrada_Click(object sender, EventArgs e)
		{
			if (dgvDetalle.SelectedRows.Count < 1)
			{
				MessageBox.Show("Debe existir o tener seleccionado un concepto",
				                "Eliminar concepto");
				return;
			}
			
			DialogResult dr = MessageBox.Show("¿Está seguro de querer eliminar el concepto '" + dgvDetalle.SelectedRows[0].Cells[3].Value.ToString() + "'?",
				                "Eliminar concepto",
				                MessageBoxButtons.YesNo,
				                MessageBoxIcon.Exclamation);
			if (dr == DialogResult.Yes)
			{
				DatosManager dm = new DatosManager();
				
				try
				{
					string sSql = "delete from ENTRADAS_FACTURA where id_factura=" + id_factura +
								" and id_empresa=" + id_empresa +
								" and id_entrada=" + dgvDetalle.SelectedRows[0].Cells[0].Value;
					
					string sRet = dm.executeNonQuery(sSql);
					
					if (sRet.Length > 0)
					{
						MessageBox.Show("No se ha podido borrar el concepto: " + sRet,
						                "Error de eliminación",
						                MessageBoxButtons.OK,
						                MessageBoxIcon.Error);
					}
					else
					{
						// The grid is reloaded only after a successful delete. On failure it still
						// shows the entry.
						loadDetalle();
						dgvDetalle.Refresh();
					}
				}
				catch (Exception exc)
				{
					MessageBox.Show("Error al borrar el concepto: " + exc.Message,
							"Error de eliminación",
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
				}
				
				dm.dispose();
			}
			
			// Totals are recomputed on every path, including when the user answers No or the
			// delete fails.
			calculoImportes();
		}
		
		/**** Código relacionado con el informe de la factura***/
		/// <summary>
		/// Prints one page per call. cur_detalle and num_pag live on the form, so each call resumes
		/// at the first line item not yet printed. When the next item would pass 255 mm, the page
		/// ends and HasMorePages asks for another call. 255 is also where printTotal draws its box,
		/// so items never overlap the totals.
		/// </summary>
		void printFactura_PrintPage(System.Object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// Y position in millimetres for the next item row; each page restarts it below the
			// column headers.
			double yPos = 0; //Initial Ypos position
			string sCant = "";
			string sUni = "";
			string sDet = "";
			string sPrec = "";
			string sTot = "";
			
			int n = lineasDetalle.Count;
	        // Company block, invoice header and column headers are redrawn on every page; the page
	        // header shows the current num_pag.
	        printEmpresa(e);
	        printCabeceraFactura(e);
	        e.Graphics.PageUnit = GraphicsUnit.Millimeter;
	        printCabeceraDetalle(e);
	        // Items start 7 mm below the column header row that printCabeceraDetalle draws at 90
	        // mm.
	        yPos = 97;

			// Only used to measure line height for the fit check. It matches the font
			// printLineaDetalle draws with, so the check agrees with the space actually used.
			Font fDetalle = new Font("Courier New", 8, FontStyle.Regular);
			
			try
			{
				while(cur_detalle < n)
				{
					Detalle det = (Detalle)lineasDetalle[cur_detalle];
					sCant = det.Cantidad;
					sUni = det.Unidad;
					sDet = det.Concepto;
					sPrec = det.Precio;
					sTot = det.Total;
					// The concept is split into lines; their count sets how much height this item
					// needs.
					string[] lineas = Tools.getLineas(sDet, 60);
					int num_det = lineas.Length;

					// Fit check: the line height in mm times the number of lines, added to the
					// current position, must stay below 255. printLineaDetalle advances by the
					// truncated line height, so it uses at most the space checked here.
					if((yPos + fDetalle.Height*Constants.CONVERT_PT_MM*num_det) < 255)
					{
						yPos = printLineaDetalle(e, sCant, sUni, lineas, sPrec, sTot,yPos);
						
						cur_detalle ++;
					}
					else
					{
						// The item that did not fit stays at cur_detalle, and is printed first on
						// the next page, whose header shows the incremented number.
						num_pag += 1;
						e.HasMorePages = true;
						return;
					}
				}
	        	// Totals are drawn only once every item has been placed, so only the last page
	        	// carries them.
	        	printTotal(e);
	        	e.HasMorePages = false;
			}
	        catch (Exception exc)
			{
				// After an exception HasMorePages remains false, which ends the print job at this
				// page.
				Console.WriteLine("Exception message: " + exc.Message);
			}
		}
		
		/// <summary>
		/// Reads the current invoice's items from the database into Detalle objects for printing,
		/// with numeric fields already formatted as text.
		/// </summary>
		ArrayList loadDatosDetalle()
		{
			ArrayList l = new ArrayList();
			string s = "";
			string sCant = "";
			string sUni = "";
			string sDet = "";
			string sPrec = "";
			string sTot = "";
			
			DatosManager dm = new DatosManager();
			SQLiteDataReader reader = null;
			try
			{
				string sSql = "select a.unidades, b.descripcion, a.concepto, a.precio, a.total, a.id_entrada"
					+ " from ENTRADAS_FACTURA as a, TIPO_UNIDAD as b where a.id_unidad = b.id_unidad"
					+ " and a.id_factura = " + id_factura + " and a.id_empresa=" + id_empresa +
								" order by a.id_entrada";
				
				reader = dm.executeReader(sSql);
				
				while(reader.Read())
				{
					// A NULL column converts to an empty string, which stays empty here instead of
					// being parsed. Any other value is printed with two decimals through the "f"
					// format.
					s = reader[0].ToString();
					if(s != null && s != "")
					{
						sCant = String.Format("{0:f}", float.Parse(s));
					}
					else
					{
						sCant = "";
					}
					// Unit and concept are cast directly. A NULL in either throws, and the list is
					// returned holding only the items read before it.
					sUni = (string) reader[1];
					sDet = (string) reader[2];
					s = reader[3].ToString();
					if(s != null && s != "")
					{
						sPrec = String.Format("{0:f}", float.Parse(s));
					}
					else
					{
						sPrec = "";
					}
					s = reader[4].ToString();
					if(s != null && s != "")
					{
						sTot = String.Format("{0:f}", float.Parse(s));
					}
					else
					{
						sTot = "";
					}
					Detalle det = new Detalle();
					det.Cantidad = sCant;
					det.Unidad = sUni;
					det.Concepto = sDet;
					det.Precio = sPrec;
					det.Total = sTot;
					
					l.Add(det);
				}
			}
	        catch (Exception exc)
			{
				Console.WriteLine("Exception message: " + exc.Message);
			}
			
			if (reader != null)
			{
				reader.Close();
				reader.Dispose();
				GC.SuppressFinalize(reader);
			}
			dm.dispose();
			
			return l;
		}
		
		/// <summary>
		/// Draws the company box at 110 to 200 mm across and 15 to 60 mm down, with ten centred
		/// lines, and the logo at the top left. Each line advances by the font height converted to
		/// mm and truncated to whole millimetres.
		/// </summary>
		void printEmpresa(System.Drawing.Printing.PrintPageEventArgs e)
		{
			string sField;
			double yPos = 15;
			
			e.Graphics.PageUnit = GraphicsUnit.Millimeter;
			e.Graphics.DrawRectangle(Pens.Black, 110, 15, 90, 45);
			Font arialBold = new Font("Verdana", 8, FontStyle.Regular);
			DatosManager dm = new DatosManager();
			SQLiteDataReader reader = null;
			try
			{
				string sSql = "select a.nombre, a.cif, a.direccion, a.poblacion, a.cp, a.telefono, a.movil, a.fax, a.email, a.web, b.provincia, c.pais from EMPRESAS as a, PROVINCIAS as b, PAISES as c where a.id_provincia = b.id_provincia and a.id_pais = c.id_pais and id_empresa=" + id_empresa;
				
				reader = dm.executeReader(sSql);
				
				reader.Read();
				
				// Fields are read by column index in the order of the select: name, tax id,
				// address, town, postcode, phones, fax, email, web, then province at 10 and
				// country at 11.
				sField = (string) reader[0];
				
				// Establecemos como formato para este texto, justificación centrada
		        StringFormat format1 = new StringFormat();
		        format1.Alignment = StringAlignment.Center;
		        format1.LineAlignment = StringAlignment.Center;
		        
		        e.Graphics.DrawString(sField, arialBold, Brushes.Black, new Rectangle(110, (int)yPos, 90, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
		        yPos += (int)(arialBold.Height*Constants.CONVERT_PT_MM);
		        sField = (string) reader[1];
		        e.Graphics.DrawString(sField, arialBold, Brushes.Black, new Rectangle(110, (int)yPos, 90, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
		        yPos += (int)(arialBold.Height*Constants.CONVERT_PT_MM);
		        sField = (string) reader[2];
		        e.Graphics.DrawString(sField, arialBold, Brushes.Black, new Rectangle(110, (int)yPos, 90, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
		        yPos += (int)(arialBold.Height*Constants.CONVERT_PT_MM);
		        sField = (string) reader[3];
		        // The postcode goes through ToString, so a numeric column prints as is.
		        sField += " - " + reader[4].ToString();
		        e.Graphics.DrawString(sField, arialBold, Brushes.Black, new Rectangle(110, (int)yPos, 90, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
		        yPos += (int)(arialBold.Height*Constants.CONVERT_PT_MM);
		        sField = (string) reader[10];
		        sField += " (" + (string) reader[11] + ")";
		        e.Graphics.DrawString(sField, arialBold, Brushes.Black, new Rectangle(110, (int)yPos, 90, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
		        yPos += (int)(arialBold.Height*Constants.CONVERT_PT_MM);
		        sField = "Tlf: " + (string) reader[5];
		        e.Graphics.DrawString(sField, arialBold, Brushes.Black, new Rectangle(110, (int)yPos, 90, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
		        yPos += (int)(arialBold.Height*Constants.CONVERT_PT_MM);
		        sField = "Móvil: " + (string) reader[6];
		        e.Graphics.DrawString(sField, arialBold, Brushes.Black, new Rectangle(110, (int)yPos, 90, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
		        yPos += (int)(arialBold.Height*Constants.CONVERT_PT_MM);
		        sField = "Fax: " + (string) reader[7];
		        e.Graphics.DrawString(sField, arialBold, Brushes.Black, new Rectangle(110, (int)yPos, 90, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
		        yPos += (int)(arialBold.Height*Constants.CONVERT_PT_MM);
		        sField = "email: " + (string) reader[8];
		        e.Graphics.DrawString(sField, arialBold, Brushes.Black, new Rectangle(110, (int)yPos, 90, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
		        yPos += (int)(arialBold.Height*Constants.CONVERT_PT_MM);
		        sField = "Web: " + (string) reader[9];
		        e.Graphics.DrawString(sField, arialBold, Brushes.Black, new Rectangle(110, (int)yPos, 90, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
		        
		        if(picTrueLogo.Image != null)
		        	e.Graphics.DrawImage(picTrueLogo.Image, 10, 15);
			}
	        catch (Exception exc)
			{
				// A failure partway through leaves the lines already drawn on the page, and the
				// rest of the block is missing.
				Console.WriteLine("Exception message: " + exc.Message);
			}
			
			if (reader != null)
			{
				reader.Close();
				reader.Dispose();
				GC.SuppressFinalize(reader);
			}
			dm.dispose();
		}
		
		/// <summary>
		/// Draws the row of three boxes at 62 mm for invoice number, date and page number. Below it
		/// goes a 190 by 20 mm box holding the client's name, tax id, address, location and phones.
		/// </summary>
		void printCabeceraFactura(System.Drawing.Printing.PrintPageEventArgs e)
		{
			double yPos = 62;
			string field;
			
			e.Graphics.PageUnit = GraphicsUnit.Millimeter;
	        Font arialBold = new Font("Verdana", 9, FontStyle.Bold);
	        
	        // Each box is 4 points taller than the font before conversion, which leaves space
	        // around the centred text.
	        e.Graphics.DrawRectangle(Pens.Black, 10, (int)yPos, 70, (int)((arialBold.Height+4)*Constants.CONVERT_PT_MM));
	        e.Graphics.DrawRectangle(Pens.Black, 80, (int)yPos, 70, (int)((arialBold.Height+4)*Constants.CONVERT_PT_MM));
	        e.Graphics.DrawRectangle(Pens.Black, 150, (int)yPos, 50, (int)((arialBold.Height+4)*Constants.CONVERT_PT_MM));
	        
	        field = "FACTURA Nº " + id_factura;
	        StringFormat format1 = new StringFormat();
	        format1.Alignment = StringAlignment.Center;
	        format1.LineAlignment = StringAlignment.Center;
	        e.Graphics.DrawString(field, arialBold, Brushes.Black, new Rectangle(10, (int)yPos + 1, 70, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
	        
	        field = "FECHA: " + datFechaFactura.Value.ToShortDateString();
	        format1.Alignment = StringAlignment.Center;
	        format1.LineAlignment = StringAlignment.Center;
	        e.Graphics.DrawString(field, arialBold, Brushes.Black, new Rectangle(80, (int)yPos + 1, 70, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);

	        // num_pag is kept by printFactura_PrintPage, so each printed page shows its own
	        // number.
	        field = "PAGINA Nº: " + num_pag;
	        format1.Alignment = StringAlignment.Center;
	        format1.LineAlignment = StringAlignment.Center;
	        e.Graphics.DrawString(field, arialBold, Brushes.Black, new Rectangle(150, (int)yPos + 1, 50, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
	        
	        // The client box starts right under the header row, and its lines begin 1 mm inside
	        // it.
	        yPos += (int)((arialBold.Height+4)*Constants.CONVERT_PT_MM);
	        
	        e.Graphics.DrawRectangle(Pens.Black, 10, (int)yPos, 190, 20);
	        
	        yPos += 1;
	        
	        arialBold = new Font("Verdana", 8, FontStyle.Regular);
	        
			DatosManager dm = new DatosManager();
			
			SQLiteDataReader reader = null;
			try
			{
				string sSql = "select a.nombre, a.cif, a.direccion, a.poblacion, a.cp, a.telefono, a.movil, b.provincia, c.pais from CLIENTES as a, PROVINCIAS as b, PAISES as c where a.id_provincia = b.id_provincia and a.id_pais = c.id_pais and id_cliente=" + id_cliente;				
				reader = dm.executeReader(sSql);
				
				reader.Read();
				
				field = (string) reader[0];
				
				format1 = new StringFormat();
		        format1.Alignment = StringAlignment.Near;
		        format1.LineAlignment = StringAlignment.Near;
				e.Graphics.DrawString("NOMBRE:", arialBold, Brushes.Black, new Rectangle(10, (int)yPos, 60, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
				e.Graphics.DrawString(field, arialBold, Brushes.Black, new Rectangle(30, (int)yPos, 160, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
		        
		        field = (string) reader[1];
		        
				e.Graphics.DrawString("C.I.F/N.I.F:", arialBold, Brushes.Black, new Rectangle(150, (int)yPos, 30, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
				e.Graphics.DrawString(field, arialBold, Brushes.Black, new Rectangle(170, (int)yPos, 60, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);

		        yPos += (int)(arialBold.Height*Constants.CONVERT_PT_MM);
		        field = (string) reader[2];
				e.Graphics.DrawString("DIRECCION:", arialBold, Brushes.Black, new Rectangle(10, (int)yPos, 60, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
				e.Graphics.DrawString(field, arialBold, Brushes.Black, new Rectangle(30, (int)yPos, 160, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
		        
		        yPos += (int)(arialBold.Height*Constants.CONVERT_PT_MM);
		        field = (string) reader[3];
		        field += " - " + reader[4].ToString();
		        // Columns 7 and 8 are province and country, joined after the town and postcode as
		        // "town - postcode - province (country)".
		        field += " - " + (string) reader[7];
		        field += " (" + (string) reader[8] + ")";
				e.Graphics.DrawString(field, arialBold, Brushes.Black, new Rectangle(30, (int)yPos, 160, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
		        
		        yPos += (int)(arialBold.Height*Constants.CONVERT_PT_MM);
		        field = (string) reader[5];
		        field += " - " + (string) reader[6];
				e.Graphics.DrawString("TELEFONO", arialBold, Brushes.Black, new Rectangle(10, (int)yPos, 60, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
				e.Graphics.DrawString(field, arialBold, Brushes.Black, new Rectangle(30, (int)yPos, 160, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
			}
	        catch (Exception exc)
			{
				Console.WriteLine("Exception message: " + exc.Message);
			}
			
			if (reader != null)
			{
				reader.Close();
				reader.Dispose();
				GC.SuppressFinalize(reader);
			}
			dm.dispose();
		}
		
		/// <summary>
		/// Draws the five column headers at 90 mm. Their left edges are 10, 30, 50, 160 and 180 mm,
		/// ending at 200. Under them it draws five 160 mm tall boxes that frame the item rows.
		/// </summary>
		void printCabeceraDetalle(System.Drawing.Printing.PrintPageEventArgs e)
		{
			double yPos = 90;
			string field;
			
			e.Graphics.PageUnit = GraphicsUnit.Millimeter;
	        Font arialBold = new Font("Verdana", 8, FontStyle.Bold);
	        
	        e.Graphics.DrawRectangle(Pens.Black, 10, (int)yPos, 20, (int)((arialBold.Height+4)*Constants.CONVERT_PT_MM));
	        e.Graphics.DrawRectangle(Pens.Black, 30, (int)yPos, 20, (int)((arialBold.Height+4)*Constants.CONVERT_PT_MM));
	        e.Graphics.DrawRectangle(Pens.Black, 50, (int)yPos, 110, (int)((arialBold.Height+4)*Constants.CONVERT_PT_MM));
	        e.Graphics.DrawRectangle(Pens.Black, 160, (int)yPos, 20, (int)((arialBold.Height+4)*Constants.CONVERT_PT_MM));
	        e.Graphics.DrawRectangle(Pens.Black, 180, (int)yPos, 20, (int)((arialBold.Height+4)*Constants.CONVERT_PT_MM));
	        
	        field = "CANTIDAD";
	        StringFormat format1 = new StringFormat();
	        format1.Alignment = StringAlignment.Center;
	        format1.LineAlignment = StringAlignment.Center;
	        e.Graphics.DrawString(field, arialBold, Brushes.Black, new Rectangle(10, (int)yPos + 1, 20, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
	        
	        field = "UNIDAD";
	        format1.Alignment = StringAlignment.Center;
	        format1.LineAlignment = StringAlignment.Center;
	        e.Graphics.DrawString(field, arialBold, Brushes.Black, new Rectangle(30, (int)yPos + 1, 20, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);

	        field = "CONCEPTO";
	        format1.Alignment = StringAlignment.Center;
	        format1.LineAlignment = StringAlignment.Center;
	        e.Graphics.DrawString(field, arialBold, Brushes.Black, new Rectangle(50, (int)yPos + 1, 110, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);

	        field = "PRECIO";
	        format1.Alignment = StringAlignment.Center;
	        format1.LineAlignment = StringAlignment.Center;
	        e.Graphics.DrawString(field, arialBold, Brushes.Black, new Rectangle(160, (int)yPos + 1, 20, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);

	        field = "TOTAL";
	        format1.Alignment = StringAlignment.Center;
	        format1.LineAlignment = StringAlignment.Center;
	        e.Graphics.DrawString(field, arialBold, Brushes.Black, new Rectangle(180, (int)yPos + 1, 20, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);

	        // Unlike the other advances, this one is not truncated, so the column boxes start
	        // exactly 1 mm below the header text height.
	        yPos += arialBold.Height*Constants.CONVERT_PT_MM + 1;
	        
	        e.Graphics.DrawRectangle(Pens.Black, 10, (int)yPos, 20, 160);
	        e.Graphics.DrawRectangle(Pens.Black, 30, (int)yPos, 20, 160);
	        e.Graphics.DrawRectangle(Pens.Black, 50, (int)yPos, 110, 160);
	        e.Graphics.DrawRectangle(Pens.Black, 160, (int)yPos, 20, 160);
	        e.Graphics.DrawRectangle(Pens.Black, 180, (int)yPos, 20, 160);
		}
		
		//Adding an Extra Method for Printing Line by Line
		double printLineaDetalle(System.Drawing.Printing.PrintPageEventArgs e, string sCant, string sUni, string[] detalle, string sPrec, string sTot, double yPos)
		{
			// It must stay the same font as fDetalle in printFactura_PrintPage, or the fit check
			// there stops matching the space used here.
			Font arialBold = new Font("Courier New", 8, FontStyle.Regular);
			int num_det = detalle.Length;
			
			StringFormat format1 = new StringFormat();
	        format1.Alignment = StringAlignment.Far;
	        format1.LineAlignment = StringAlignment.Far;
			// Each rectangle is 19 mm wide inside a 20 mm column, so right-aligned numbers keep a
			// 1 mm gap from the column line.
			e.Graphics.DrawString(sCant, arialBold, Brushes.Black, new Rectangle(10, (int)yPos, 19, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
			
			format1.Alignment = StringAlignment.Center;
	        format1.LineAlignment = StringAlignment.Center;
			e.Graphics.DrawString(sUni, arialBold, Brushes.Black, new Rectangle(30, (int)yPos, 19, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
			
			format1.Alignment = StringAlignment.Near;
	        format1.LineAlignment = StringAlignment.Near;
			// The first concept line shares the row with the numbers, starting 1 mm inside the 110
			// mm concept column.
			e.Graphics.DrawString(detalle[0], arialBold, Brushes.Black, new Rectangle(51, (int)yPos, 108, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
			
			format1.Alignment = StringAlignment.Far;
	        format1.LineAlignment = StringAlignment.Far;
			e.Graphics.DrawString(sPrec, arialBold, Brushes.Black, new Rectangle(160, (int)yPos, 19, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
			
			format1.Alignment = StringAlignment.Far;
	        format1.LineAlignment = StringAlignment.Far;
			e.Graphics.DrawString(sTot, arialBold, Brushes.Black, new Rectangle(180, (int)yPos, 19, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
			
			yPos += (int)(arialBold.Height*Constants.CONVERT_PT_MM);

			// Any remaining concept lines are drawn under the first, each on its own row, and the
			// numeric columns stay blank on those rows.
			if(num_det > 1)
			{
				for(int i = 1; i < num_det; i ++)
				{
					format1.Alignment = StringAlignment.Near;
	        		format1.LineAlignment = StringAlignment.Near;
					e.Graphics.DrawString(detalle[i], arialBold, Brushes.Black, new Rectangle(51, (int)yPos, 108, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
					yPos += (int)(arialBold.Height*Constants.CONVERT_PT_MM);
				}
			}
			
			arialBold.Dispose();
			// Returns the position of the next free row, which printFactura_PrintPage uses for the
			// next item.
			return yPos;
		}
		
		void printTotal(System.Drawing.Printing.PrintPageEventArgs e)
		{
			// The totals box always starts at 255 mm. This is the same limit
			// printFactura_PrintPage uses to stop placing items, so items and totals never
			// overlap.
			double yPos = 255;
			double dTotal = 0;
			double dDescuento = 0;
			double dImpuesto = 0;
			
			e.Graphics.PageUnit = GraphicsUnit.Millimeter;
			
	        e.Graphics.DrawRectangle(Pens.Black, 10, (int)yPos, 190, 20);
	        
	        DatosManager dm = new DatosManager();
			SQLiteDataReader reader = null;
			try
			{
				Font arialBold = new Font("Verdana", 10, FontStyle.Bold);
		        string field;
		        field = "BASE IMPONIBLE";
		        
		        StringFormat format1 = new StringFormat();
		        format1.Alignment = StringAlignment.Far;
		        format1.LineAlignment = StringAlignment.Far;
				e.Graphics.DrawString("BASE IMPONIBLE", arialBold, Brushes.Black, new Rectangle(100, (int)yPos + 1, 59, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
				
				// The base is summed again from the stored items, and the percentages are read
				// from the stored invoice row. Unsaved changes to the percentage inputs on screen
				// therefore do not appear on the printout.
				string sSql = "select sum(total) from ENTRADAS_FACTURA where id_factura = " + id_factura +
								" and id_empresa=" + id_empresa;
				field = dm.getUniqueValue(sSql);
				// No entries gives an empty sum(), which is treated as 0.
				if(field == "")
				{
					dTotal = 0;
				}
				else
				{
					dTotal = double.Parse(field);
				}
				field = String.Format("{0:0.00}", dTotal);
				format1.Alignment = StringAlignment.Far;
				format1.LineAlignment = StringAlignment.Far;
				e.Graphics.DrawString(field, arialBold, Brushes.Black, new Rectangle(150, (int)yPos + 1, 49, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
		        
		        yPos += (int)(arialBold.Height*Constants.CONVERT_PT_MM);
		        
		        arialBold = new Font("Verdana", 8, FontStyle.Bold);
		        sSql = "select a.descuento, a.desc_descuento, a.impuesto, a.desc_impuesto, a.id_pago, b.descripcion, a.plazo from FACTURAS as a, pagos as b where a.id_pago=b.id_pago " +
								" and id_factura=" + id_factura +
								" and id_empresa=" + id_empresa;
		        reader = dm.executeReader(sSql);
				reader.Read();
		        
		        // The payment description is read as a string, and the term through ToString and
		        // long.Parse. A NULL term throws here, and the rest of the totals box is not
		        // drawn.
		        string s = (string)reader[5];
		        long l = long.Parse(reader[6].ToString());
				
		        if(s.Length > 0)
		        {
			        format1.Alignment = StringAlignment.Near;
					format1.LineAlignment = StringAlignment.Near;
					e.Graphics.DrawString("FORMA DE PAGO: " + s, arialBold, Brushes.Black, new Rectangle(15, (int)yPos + 1, 80, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
		        }
		        
		        // A NULL discount counts as zero, and a zero discount gets no row at all.
		        if(reader[0].GetType().ToString() == "System.DBNull")
		        {
		        	dDescuento = 0;
		        }
		        else
		        {
		        	dDescuento = double.Parse(reader[0].ToString());
		        }
		        
		        // Example: with a base of 100 and a discount of 5, the row shows "5.00%" and an
		        // amount of 5.00.
		        if(dDescuento != 0)
		        {
		        	field = String.Format("{0:0.00}", dDescuento);
			        format1.Alignment = StringAlignment.Far;
					format1.LineAlignment = StringAlignment.Far;
					e.Graphics.DrawString(reader[1].ToString() + " " + field + "%", arialBold, Brushes.Black, new Rectangle(100, (int)yPos + 1, 59, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
					
					dDescuento = (dDescuento * dTotal / 100);
					field = String.Format("{0:0.00}", dDescuento);
					e.Graphics.DrawString(field, arialBold, Brushes.Black, new Rectangle(150, (int)yPos + 1, 49, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
		        	
					yPos += (int)(arialBold.Height*Constants.CONVERT_PT_MM);
		        }
		        else if(s.Length > 0)
					yPos += (int)(arialBold.Height*Constants.CONVERT_PT_MM);
		        
		        if(l > 0)
		        {
			        format1.Alignment = StringAlignment.Near;
					format1.LineAlignment = StringAlignment.Near;
					e.Graphics.DrawString("PLAZO: " + l + " días", arialBold, Brushes.Black, new Rectangle(15, (int)yPos + 1, 49, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
		        }
		        
		        // A NULL tax counts as zero, the same way as the discount.
		        if(reader[2].GetType().ToString() == "System.DBNull")
		        {
		        	dImpuesto = 0;
		        }
		        else
		        {
		        	dImpuesto = double.Parse(reader[2].ToString());
		        }
		        
		        if(dImpuesto != 0)
		        {
		        	field = String.Format("{0:0.00}", dImpuesto);
			        format1.Alignment = StringAlignment.Far;
					format1.LineAlignment = StringAlignment.Far;
					e.Graphics.DrawString(reader[3].ToString() + " " + field + "%", arialBold, Brushes.Black, new Rectangle(100, (int)yPos + 1, 59, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
					
					// Continuing the example, a tax of 21 on a base of 100 gives 21.00, and the
					// total printed below is 100 + 21 - 5 = 116.00.
					dImpuesto = (dImpuesto * dTotal / 100);
					field = String.Format("{0:0.00}", dImpuesto);
					e.Graphics.DrawString(field, arialBold, Brushes.Black, new Rectangle(150, (int)yPos + 1, 49, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
					
					yPos += (int)(arialBold.Height*Constants.CONVERT_PT_MM);
		        }
		        else if(l > 0)
					yPos += (int)(arialBold.Height*Constants.CONVERT_PT_MM);
		        
		        format1.Alignment = StringAlignment.Far;
				format1.LineAlignment = StringAlignment.Far;
		        
		        arialBold = new Font("Verdana", 10, FontStyle.Bold);
		        e.Graphics.DrawString("TOTAL A PAGAR", arialBold, Brushes.Black, new Rectangle(100, (int)yPos + 1, 59, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
		        
		        field = String.Format("{0:0.00}", (dTotal + dImpuesto - dDescuento));
				e.Graphics.DrawString(field, arialBold, Brushes.Black, new Rectangle(150, (int)yPos + 1, 49, (int)(arialBold.Height*Constants.CONVERT_PT_MM)), format1);
			}
	        catch (Exception exc)
			{
				Console.WriteLine("Exception message: " + exc.Message);
			}
			
			if (reader != null)
			{
				reader.Close();
				reader.Dispose();
				GC.SuppressFinalize(reader);
			}
			dm.dispose();
		}
		
		/// <summary>
		/// Prepares the print state, shows a preview, then offers a print dialog. The same
		/// PrintDocument and the same item list serve both runs.
		/// </summary>
		void btnImprimir_Click(object sender, EventArgs e)
		{
			// preparamos para la impresion
			num_pag = 1;
			// Both counters must start at the beginning, because printFactura_PrintPage resumes
			// from them on every call.
			cur_detalle = 0;
			lineasDetalle = loadDatosDetalle();
			
			// Configure the printer.
			System.Drawing.Printing.PrintDocument printFactura = new System.Drawing.Printing.PrintDocument();

			/** Definimos el tamaño del papel, en este caso A4 **/
			System.Drawing.Printing.PaperSize psize = new System.Drawing.Printing.PaperSize("DinA4", 826, 1169);
			// PaperSize is given in hundredths of an inch, so 826 by 1169 is about 8.26 by 11.69
			// inches, which is A4. The drawing code switches to millimetre units on its own.
			printFactura.DefaultPageSettings.PaperSize = psize;
			printFactura.DefaultPageSettings.PaperSize.Width = 826;
			printFactura.DefaultPageSettings.PaperSize.Height = 1169;
			printFactura.DefaultPageSettings.Margins.Bottom = 10;
			printFactura.DefaultPageSettings.Margins.Top = 10;
			printFactura.DefaultPageSettings.Margins.Left = 10;
			printFactura.DefaultPageSettings.Margins.Right = 10;
			/*** Fin de definicion del papel ***/

			/*** Definimos el evento de la impresion ***/
			printFactura.PrintPage += new PrintPageEventHandler(printFactura_PrintPage);

			/***Preview ***/
			PrintPreviewDialog ppd = new PrintPreviewDialog();
			ppd.Document = printFactura;
			ppd.Document.DefaultPageSettings = printFactura.DefaultPageSettings;
			// The preview runs the whole PrintPage sequence, leaving cur_detalle at the end of the
			// list and num_pag at the last page.
			ppd.ShowDialog();
			//Fin de la declaracion del Preview
			
			PrintDialog pd = new PrintDialog();

			// Only whole-document printing is offered; page ranges, selection and print-to-file
			// are turned off.
			pd.AllowCurrentPage = false;
			pd.AllowSelection = false;
			pd.AllowSomePages = false;
			pd.PrintToFile = false;
			pd.Document = printFactura;
			// Open Print dialog
			if (pd.ShowDialog() == DialogResult.OK)
			{
				// Printing invoked if Ok pressed
				num_pag = 1;
				// The preview left the counters at the end. Without resetting them here, Print
				// would start straight at the totals page and show the wrong page numbers.
				cur_detalle = 0;
				printFactura.Print();
			}
		}

		/// <summary>
		/// Opens frmAddFactura with this invoice's keys. When it closes, the grid and totals are
		/// reloaded, whatever the dialog did.
		/// </summary>
		void btnAddFactura_Click(object sender, EventArgs e)
		{
			frmAddFactura dlg = new frmAddFactura(id_factura, id_empresa, id_cliente);
			dlg.ShowDialog();
			dlg.Dispose();
			loadDetalle();
			dgvDetalle.Refresh();
			calculoImportes();
		}
	}
}
