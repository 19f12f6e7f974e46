/*
 * Edits one quote for a company and client stored in SQLite. The parameterless constructor opens a
 * short form that shows only the header, for creating a quote. The five-argument constructor loads
 * an existing quote and shows its line items in a grid. Saving, copying and invoicing each read
 * the next number from the company's counter in EMPRESAS, insert a header row, write the number
 * back through actualizarContador, and, when copying or invoicing, duplicate the line items
 * through copiarDetalle. Printing loads the items once into lineasDetalle; the PrintPage handler
 * then lays out A4 pages in millimetres and keeps its position and page number in fields between
 * calls.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace LanriZo
{
	public class frmPresupuesto : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel panFormPral;
		private System.Windows.Forms.ComboBox cboEmpresa;
		private System.Windows.Forms.Label lblEmpresa;
		private System.Windows.Forms.Label lblTitFormPral;
		private System.Windows.Forms.ComboBox cboCliente;
		private System.Windows.Forms.Label lblCliente;
		private System.Windows.Forms.DateTimePicker datFechaPresupuesto;
		private System.Windows.Forms.Label lblFecha;
		private System.Windows.Forms.CheckBox chkAceptado;
		private System.Windows.Forms.Panel panButtonsPral;
		private System.Windows.Forms.Button btnSalir;
		private System.Windows.Forms.Button btnGuardar;
		private System.Windows.Forms.Panel panDetalle;
		private System.Windows.Forms.DataGridView dgvDetalle;
		private System.Windows.Forms.Button btnGenerarFactura;
		private System.Windows.Forms.Panel panButtonsDetalle;
		private System.Windows.Forms.Button btnEditEntrada;
		private System.Windows.Forms.Button btnNewEntrada;
		private System.Windows.Forms.Button btnDeleteEntrada;
		private System.Windows.Forms.Button btnCopiar;
		private System.Windows.Forms.Button btnImprimir;
		private System.Windows.Forms.PictureBox picLogo;
		private System.Windows.Forms.PictureBox picTrueLogo;

		/// <summary>
		/// Key of the quote being edited; it stays null in creation mode. This field, id_empresa
		/// and id_cliente are pasted as text into every query, so each must hold the plain numeric
		/// key value.
		/// </summary>
		private string id_presupuesto;
		private string id_empresa;
		private string id_cliente;
		/// <summary>
		/// fecha and aceptado arrive as text and are parsed only in the edit constructor.
		/// Boolean.Parse accepts only "True" or "False", in any case and with surrounding spaces
		/// allowed. It throws on anything else, such as "1".
		/// </summary>
		private string fecha;
		private string aceptado;

		/// <summary>
		/// Print state shared across PrintPage calls. num_pag is the page number drawn in the
		/// header, lineasDetalle holds the Detalle items, and cur_detalle is the index of the next
		/// item to draw. btnImprimir_Click resets all three before each run.
		/// </summary>
		private int num_pag;
		private ArrayList lineasDetalle;
		private int cur_detalle;
		/// <summary>
		/// Set by the constructor in use. It decides whether Guardar inserts or updates, and
		/// whether ticking Aceptado can enable invoice generation.
		/// </summary>
		private char modo;

		/// <summary>
		/// Disposes the designer container when called from Dispose(). Base Form.Dispose then
		/// releases the child controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panFormPral = new System.Windows.Forms.Panel();
			this.picTrueLogo = new System.Windows.Forms.PictureBox();
			this.picLogo = new System.Windows.Forms.PictureBox();
			this.chkAceptado = new System.Windows.Forms.CheckBox();
			this.datFechaPresupuesto = new System.Windows.Forms.DateTimePicker();
			this.lblFecha = new System.Windows.Forms.Label();
			this.cboCliente = new System.Windows.Forms.ComboBox();
			this.lblCliente = new System.Windows.Forms.Label();
			this.cboEmpresa = new System.Windows.Forms.ComboBox();
			this.lblEmpresa = new System.Windows.Forms.Label();
			this.lblTitFormPral = new System.Windows.Forms.Label();
			this.panButtonsPral = new System.Windows.Forms.Panel();
			this.btnImprimir = new System.Windows.Forms.Button();
			this.btnCopiar = new System.Windows.Forms.Button();
			this.btnGenerarFactura = new System.Windows.Forms.Button();
			this.btnSalir = new System.Windows.Forms.Button();
			this.btnGuardar = new System.Windows.Forms.Button();
			this.panDetalle = new System.Windows.Forms.Panel();
			this.dgvDetalle = new System.Windows.Forms.DataGridView();
			this.panButtonsDetalle = new System.Windows.Forms.Panel();
			this.btnDeleteEntrada = new System.Windows.Forms.Button();
			this.btnEditEntrada = new System.Windows.Forms.Button();
			this.btnNewEntrada = new System.Windows.Forms.Button();
			this.panFormPral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picTrueLogo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
			this.panButtonsPral.SuspendLayout();
			this.panDetalle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvDetalle)).BeginInit();
			this.panButtonsDetalle.SuspendLayout();
			this.SuspendLayout();
			// 
			// panFormPral
			// 
			this.panFormPral.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.panFormPral.Controls.Add(this.picTrueLogo);
			this.panFormPral.Controls.Add(this.picLogo);
			this.panFormPral.Controls.Add(this.chkAceptado);
			this.panFormPral.Controls.Add(this.datFechaPresupuesto);
			this.panFormPral.Controls.Add(this.lblFecha);
			this.panFormPral.Controls.Add(this.cboCliente);
			this.panFormPral.Controls.Add(this.lblCliente);
			this.panFormPral.Controls.Add(this.cboEmpresa);
			this.panFormPral.Controls.Add(this.lblEmpresa);
			this.panFormPral.Controls.Add(this.lblTitFormPral);
			this.panFormPral.Dock = System.Windows.Forms.DockStyle.Top;
			this.panFormPral.Location = new System.Drawing.Point(0, 0);
			this.panFormPral.Name = "panFormPral";
			this.panFormPral.Size = new System.Drawing.Size(644, 113);
			this.panFormPral.TabIndex = 0;
			// 
			// picTrueLogo
			// 
			this.picTrueLogo.Location = new System.Drawing.Point(437, 12);
			this.picTrueLogo.Name = "picTrueLogo";
			this.picTrueLogo.Size = new System.Drawing.Size(64, 29);
			this.picTrueLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picTrueLogo.TabIndex = 9;
			this.picTrueLogo.TabStop = false;
			this.picTrueLogo.Visible = false;
			// 
			// picLogo
			// 
			this.picLogo.Location = new System.Drawing.Point(572, 6);
			this.picLogo.Name = "picLogo";
			this.picLogo.Size = new System.Drawing.Size(57, 35);
			this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picLogo.TabIndex = 8;
			this.picLogo.TabStop = false;
			// 
			// chkAceptado
			// 
			this.chkAceptado.AutoSize = true;
			this.chkAceptado.Location = new System.Drawing.Point(405, 81);
			this.chkAceptado.Name = "chkAceptado";
			this.chkAceptado.Size = new System.Drawing.Size(96, 20);
			this.chkAceptado.TabIndex = 7;
			this.chkAceptado.Text = "Aceptado";
			this.chkAceptado.UseVisualStyleBackColor = true;
			this.chkAceptado.CheckedChanged += new System.EventHandler(this.chkAceptado_CheckedChanged);
			// 
			// datFechaPresupuesto
			// 
			this.datFechaPresupuesto.CalendarFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.datFechaPresupuesto.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.datFechaPresupuesto.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datFechaPresupuesto.Location = new System.Drawing.Point(90, 76);
			this.datFechaPresupuesto.Name = "datFechaPresupuesto";
			this.datFechaPresupuesto.Size = new System.Drawing.Size(118, 23);
			this.datFechaPresupuesto.TabIndex = 6;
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
			this.cboCliente.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.cboCliente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCliente.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cboCliente.FormattingEnabled = true;
			this.cboCliente.Location = new System.Drawing.Point(405, 45);
			this.cboCliente.Name = "cboCliente";
			this.cboCliente.Size = new System.Drawing.Size(227, 24);
			this.cboCliente.TabIndex = 5;
			// 
			// lblCliente
			// 
			this.lblCliente.AutoSize = true;
			this.lblCliente.Location = new System.Drawing.Point(327, 48);
			this.lblCliente.Name = "lblCliente";
			this.lblCliente.Size = new System.Drawing.Size(59, 16);
			this.lblCliente.TabIndex = 4;
			this.lblCliente.Text = "Cliente";
			// 
			// cboEmpresa
			// 
			this.cboEmpresa.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.cboEmpresa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboEmpresa.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cboEmpresa.FormattingEnabled = true;
			this.cboEmpresa.Location = new System.Drawing.Point(90, 45);
			this.cboEmpresa.Name = "cboEmpresa";
			this.cboEmpresa.Size = new System.Drawing.Size(227, 24);
			this.cboEmpresa.TabIndex = 3;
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
			this.lblTitFormPral.Font = new System.Drawing.Font("Verdana", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitFormPral.Location = new System.Drawing.Point(0, 0);
			this.lblTitFormPral.Name = "lblTitFormPral";
			this.lblTitFormPral.Size = new System.Drawing.Size(241, 38);
			this.lblTitFormPral.TabIndex = 0;
			this.lblTitFormPral.Text = "Presupuesto";
			// 
			// panButtonsPral
			// 
			this.panButtonsPral.BackColor = System.Drawing.Color.White;
			this.panButtonsPral.Controls.Add(this.btnImprimir);
			this.panButtonsPral.Controls.Add(this.btnCopiar);
			this.panButtonsPral.Controls.Add(this.btnGenerarFactura);
			this.panButtonsPral.Controls.Add(this.btnSalir);
			this.panButtonsPral.Controls.Add(this.btnGuardar);
			this.panButtonsPral.Dock = System.Windows.Forms.DockStyle.Top;
			this.panButtonsPral.Location = new System.Drawing.Point(0, 113);
			this.panButtonsPral.Name = "panButtonsPral";
			this.panButtonsPral.Size = new System.Drawing.Size(644, 48);
			this.panButtonsPral.TabIndex = 1;
			// 
			// btnImprimir
			// 
			this.btnImprimir.Image = global::LanriZo.Properties.Resources.icon_print;
			this.btnImprimir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnImprimir.Location = new System.Drawing.Point(247, 4);
			this.btnImprimir.Name = "btnImprimir";
			this.btnImprimir.Size = new System.Drawing.Size(108, 37);
			this.btnImprimir.TabIndex = 9;
			this.btnImprimir.Text = "Imprimir";
			this.btnImprimir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnImprimir.UseVisualStyleBackColor = true;
			this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
			// 
			// btnCopiar
			// 
			this.btnCopiar.Image = global::LanriZo.Properties.Resources.icon_copy;
			this.btnCopiar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnCopiar.Location = new System.Drawing.Point(530, 4);
			this.btnCopiar.Name = "btnCopiar";
			this.btnCopiar.Size = new System.Drawing.Size(100, 37);
			this.btnCopiar.TabIndex = 8;
			this.btnCopiar.Text = "Copiar";
			this.btnCopiar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnCopiar.UseVisualStyleBackColor = true;
			this.btnCopiar.Click += new System.EventHandler(this.btnCopiar_Click);
			// 
			// btnGenerarFactura
			// 
			this.btnGenerarFactura.Enabled = false;
			this.btnGenerarFactura.Image = global::LanriZo.Properties.Resources.icon_factura;
			this.btnGenerarFactura.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnGenerarFactura.Location = new System.Drawing.Point(358, 4);
			this.btnGenerarFactura.Name = "btnGenerarFactura";
			this.btnGenerarFactura.Size = new System.Drawing.Size(168, 37);
			this.btnGenerarFactura.TabIndex = 7;
			this.btnGenerarFactura.Text = "Generar Factura";
			this.btnGenerarFactura.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnGenerarFactura.UseVisualStyleBackColor = true;
			this.btnGenerarFactura.Click += new System.EventHandler(this.btnGenerarFactura_Click);
			// 
			// btnSalir
			// 
			this.btnSalir.Image = global::LanriZo.Properties.Resources.Cancel;
			this.btnSalir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSalir.Location = new System.Drawing.Point(128, 4);
			this.btnSalir.Name = "btnSalir";
			this.btnSalir.Size = new System.Drawing.Size(87, 37);
			this.btnSalir.TabIndex = 6;
			this.btnSalir.Text = "Salir";
			this.btnSalir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnSalir.UseVisualStyleBackColor = true;
			this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
			// 
			// btnGuardar
			// 
			this.btnGuardar.Image = global::LanriZo.Properties.Resources.Ok;
			this.btnGuardar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnGuardar.Location = new System.Drawing.Point(13, 4);
			this.btnGuardar.Name = "btnGuardar";
			this.btnGuardar.Size = new System.Drawing.Size(109, 37);
			this.btnGuardar.TabIndex = 5;
			this.btnGuardar.Text = "Guardar";
			this.btnGuardar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnGuardar.UseVisualStyleBackColor = true;
			this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
			// 
			// panDetalle
			// 
			this.panDetalle.Controls.Add(this.dgvDetalle);
			this.panDetalle.Dock = System.Windows.Forms.DockStyle.Top;
			this.panDetalle.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.panDetalle.Location = new System.Drawing.Point(0, 161);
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
			this.dgvDetalle.TabIndex = 0;
			// 
			// panButtonsDetalle
			// 
			this.panButtonsDetalle.Controls.Add(this.btnDeleteEntrada);
			this.panButtonsDetalle.Controls.Add(this.btnEditEntrada);
			this.panButtonsDetalle.Controls.Add(this.btnNewEntrada);
			this.panButtonsDetalle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panButtonsDetalle.Location = new System.Drawing.Point(0, 330);
			this.panButtonsDetalle.Name = "panButtonsDetalle";
			this.panButtonsDetalle.Size = new System.Drawing.Size(644, 52);
			this.panButtonsDetalle.TabIndex = 3;
			// 
			// btnDeleteEntrada
			// 
			this.btnDeleteEntrada.Image = global::LanriZo.Properties.Resources.Minus;
			this.btnDeleteEntrada.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnDeleteEntrada.Location = new System.Drawing.Point(426, 6);
			this.btnDeleteEntrada.Name = "btnDeleteEntrada";
			this.btnDeleteEntrada.Size = new System.Drawing.Size(162, 37);
			this.btnDeleteEntrada.TabIndex = 8;
			this.btnDeleteEntrada.Text = "Borrar concepto";
			this.btnDeleteEntrada.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnDeleteEntrada.UseVisualStyleBackColor = true;
			this.btnDeleteEntrada.Click += new System.EventHandler(this.btnDeleteEntrada_Click);
			// 
			// btnEditEntrada
			// 
			this.btnEditEntrada.Image = global::LanriZo.Properties.Resources.Write;
			this.btnEditEntrada.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnEditEntrada.Location = new System.Drawing.Point(258, 6);
			this.btnEditEntrada.Name = "btnEditEntrada";
			this.btnEditEntrada.Size = new System.Drawing.Size(162, 37);
			this.btnEditEntrada.TabIndex = 7;
			this.btnEditEntrada.Text = "Editar concepto";
			this.btnEditEntrada.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnEditEntrada.UseVisualStyleBackColor = true;
			this.btnEditEntrada.Click += new System.EventHandler(this.btnEditEntrada_Click);
			// 
			// btnNewEntrada
			// 
			this.btnNewEntrada.Image = global::LanriZo.Properties.Resources.Plus;
			this.btnNewEntrada.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnNewEntrada.Location = new System.Drawing.Point(90, 6);
			this.btnNewEntrada.Name = "btnNewEntrada";
			this.btnNewEntrada.Size = new System.Drawing.Size(162, 37);
			this.btnNewEntrada.TabIndex = 6;
			this.btnNewEntrada.Text = "Nuevo concepto";
			this.btnNewEntrada.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnNewEntrada.UseVisualStyleBackColor = true;
			this.btnNewEntrada.Click += new System.EventHandler(this.btnNewEntrada_Click);
			// 
			// frmPresupuesto
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(644, 382);
			this.ControlBox = false;
			this.Controls.Add(this.panButtonsDetalle);
			this.Controls.Add(this.panDetalle);
			this.Controls.Add(this.panButtonsPral);
			this.Controls.Add(this.panFormPral);
			this.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPresupuesto";
			this.Opacity = 0.9;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.panFormPral.ResumeLayout(false);
			this.panFormPral.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picTrueLogo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
			this.panButtonsPral.ResumeLayout(false);
			this.panDetalle.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvDetalle)).EndInit();
			this.panButtonsDetalle.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Creation mode. The form is cut to 170 pixels high, so only the header fields and the
		/// main buttons show. Copy, print and the line-item panels stay off because a quote number
		/// is only assigned on save, and the item queries and frmDetalle are keyed by that number.
		/// </summary>
		public frmPresupuesto()
		{
			this.modo = Constants.MODO_CREACION;

			InitializeComponent();

			DatosManager datos = new DatosManager();

			// SelectedValue of these combos is later pasted into SQL as the company and client id
			// by the save, copy and invoice paths.
			datos.loadCombo(this.cboEmpresa, "select id_empresa, nombre from EMPRESAS order by nombre");
			datos.loadCombo(this.cboCliente, "select id_cliente, nombre from CLIENTES order by nombre");
			datos.dispose();

			datFechaPresupuesto.Value = DateTime.Today;
			this.Height = 170;
			cboEmpresa.Enabled = true;
			cboCliente.Enabled = true;

			panDetalle.Visible = false;
			panButtonsDetalle.Visible = false;
			btnCopiar.Enabled = false;
			btnImprimir.Enabled = false;
		}

		/// <summary>
		/// Edit mode for an existing quote. The combos are selected by looking up names, and the
		/// company logo is loaded. The form grows to 400 pixels so the item grid and its buttons
		/// show. The company combo is disabled; the client stays editable unless the quote is
		/// accepted.
		/// </summary>
		public frmPresupuesto(string id_presupuesto, string id_empresa, string id_cliente, string fecha, string aceptado)
		{
			// modo must be set before the Checked assignment further down, because that assignment
			// raises chkAceptado_CheckedChanged, which reads modo.
			this.modo = Constants.MODO_EDICION;

			this.id_presupuesto = id_presupuesto;
			this.id_empresa = id_empresa;
			this.id_cliente = id_cliente;
			this.fecha = fecha;
			this.aceptado = aceptado;

			InitializeComponent();

			DatosManager datos = new DatosManager();
			string sValor;

			datos.loadCombo(this.cboEmpresa, "select id_empresa, nombre from EMPRESAS order by nombre");
			datos.loadCombo(this.cboCliente, "select id_cliente, nombre from CLIENTES order by nombre");

			sValor = datos.getNombreEmpresa(this.id_empresa);
			// FindString returns the first item whose text starts with the name, or -1, which
			// leaves the combo with no selection. Because the list is ordered by name, two
			// companies whose names share a prefix resolve to the first one.
			this.cboEmpresa.SelectedIndex = cboEmpresa.FindString(sValor);

			sValor = datos.getLogoEmpresa(this.id_empresa);
			// The logo path comes from the company record. If the file is missing or unreadable,
			// the error only goes to the console and both picture boxes stay empty. picLogo
			// stretches the image into the small on-screen box. The hidden picTrueLogo keeps the
			// native size, which printEmpresa uses.
			try
			{
				this.picLogo.Load(sValor);
				this.picTrueLogo.Load(sValor);
			}
			catch(Exception e)
			{
				Console.WriteLine("Exception message: " + e.Message);
			}

			sValor = datos.getNombreCliente(this.id_cliente);
			// Same prefix lookup as for the company, here by client name.
			this.cboCliente.SelectedIndex = cboCliente.FindString(sValor);

			this.Height = 400;
			this.panDetalle.Visible = true;
			this.panButtonsDetalle.Visible = true;
			this.cboEmpresa.Enabled = false;
			this.cboCliente.Enabled = true;

			this.datFechaPresupuesto.Value = DateTime.Parse(this.fecha);
			// Setting Checked to true raises chkAceptado_CheckedChanged. That handler locks the
			// client, date and items, and it would enable Generar Factura. The block below then
			// also disables the checkbox, Guardar and Generar Factura, so a quote that was
			// accepted when opened is read-only here. Assigning false raises no event because the
			// box starts unchecked.
			this.chkAceptado.Checked = Boolean.Parse(this.aceptado);

			this.lblTitFormPral.Text = "Presupuesto nº " + this.id_presupuesto;
			if(this.chkAceptado.Checked)
			{
				datFechaPresupuesto.Enabled = false;
				this.chkAceptado.Enabled = false;
				this.btnGuardar.Enabled = false;
				btnGenerarFactura.Enabled = false;
			}

			// Runs after the keys are assigned, since the item query filters on id_presupuesto and
			// id_empresa.
			loadDetalle();
			this.btnCopiar.Enabled = true;
			this.btnImprimir.Enabled = true;

			// One DatosManager serves all the name and logo lookups above and is released only at
			// the end.
			datos.dispose();
		}

		/// <summary>
		/// Fills the grid with this quote's items, ordered by id_entrada. The column order is
		/// relied on elsewhere: the edit and delete handlers read the item number from cell 0 and
		/// the concept text from cell 3 of the selected row.
		/// </summary>
		private void loadDetalle()
		{
			string query;
			DatosManager datos;

			query = "select a.id_entrada as 'Nº', a.unidades as 'Cantidad', b.descripcion 'Unidad', " +
					"concepto as 'Concepto', precio as 'Precio', total as 'total' " +
					"from ENTRADAS_PRESUPUESTO as a, TIPO_UNIDAD as b " +
					"where a.id_unidad=b.id_unidad and a.id_presupuesto=" + id_presupuesto + " and a.id_empresa=" + id_empresa + " " +
					"order by id_entrada";
			datos = new DatosManager();
			datos.loadGrid(this.dgvDetalle, query);

			datos.dispose();
		}

		private void btnSalir_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// In creation mode, inserts a new quote and advances the company counter. In edit mode,
		/// updates the client, date and accepted flag. The form closes only when every step
		/// succeeded, so after an error the entered values stay on screen for another try.
		/// </summary>
		private void btnGuardar_Click(object sender, System.EventArgs e)
		{
			// The accepted flag is stored as 0 or 1.
			int iAceptado = 0;
			if(this.chkAceptado.Checked)
			{
				iAceptado = 1;
			}
			string mensaje = "";
			bool bResult = true;
			DatosManager datos = new DatosManager();

			if(this.modo == Constants.MODO_CREACION)
			{
				int new_id_pres = 0;

				try
				{
					// The next number is the selected company's num_presupuesto plus 1; for
					// example, a counter of 41 gives 42. An empty result, such as from a null
					// counter, falls back to 1. Non-numeric text makes Int32Converter throw, and
					// the catch below reports it.
					string query2 = "select num_presupuesto+1 from EMPRESAS where id_empresa=" + this.cboEmpresa.SelectedValue;
					mensaje = datos.getUniqueValue(query2);
					if(mensaje == null || mensaje == "")
					{
						new_id_pres = 1;
					}
					else
					{
						new_id_pres = (int)new Int32Converter().ConvertFromString(mensaje);
					}

					// "{0:s}" writes the date in the sortable yyyy-MM-ddTHH:mm:ss pattern, which
					// does not vary with the current culture.
					query2 = "insert into PRESUPUESTOS (id_presupuesto, id_empresa, id_cliente, fecha, aceptado) values (" +
							new_id_pres + ", " +
							this.cboEmpresa.SelectedValue + ", " +
							this.cboCliente.SelectedValue + ", '" +
							String.Format("{0:s}", this.datFechaPresupuesto.Value) + "', " +
							iAceptado + ")";

					// executeNonQuery's result is treated as an error message whenever it is
					// non-empty.
					mensaje = datos.executeNonQuery(query2);
					if(mensaje.Length > 0)
					{
						MessageBox.Show("No se ha podido crear el presupuesto.\n" + mensaje, "Error de creación",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
						bResult = false;
					}
					else
					{
						// The counter is written only after the insert succeeded, so a failed
						// insert leaves the numbering as it was. actualizarContador stores the new
						// number itself rather than adding one.
						mensaje = actualizarContador(Constants.PRESUPUESTO, new_id_pres);
						if(mensaje.Length > 0)
						{
							MessageBox.Show("No se ha podido crear el presupuesto.\n" + mensaje, "Error de creación",
									MessageBoxButtons.OK, MessageBoxIcon.Warning);
							bResult = false;
						}
						else
						{
							MessageBox.Show("Se ha creado con éxito el presupuesto nº " + new_id_pres, "Creación de presupuesto",
									MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
				}
				catch(Exception exp)
				{
					MessageBox.Show("No se ha podido crear el presupuesto: " + exp.Message, "Error de creación",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
					bResult = false;
				}
			}
			else
			{
				try
				{
					// The WHERE clause matches the client the form was opened with, held in the
					// id_cliente field, not the combo's current choice. That lets a changed client
					// rewrite the existing row.
					string query = "update PRESUPUESTOS set id_cliente=" + this.cboCliente.SelectedValue + ", " +
									"fecha='" + String.Format("{0:s}", this.datFechaPresupuesto.Value) + "', " +
									"aceptado=" + iAceptado + " where " +
									 "id_presupuesto=" + this.id_presupuesto +
									 " and id_empresa=" + this.id_empresa +
									 " and id_cliente=" + this.id_cliente;

					mensaje = datos.executeNonQuery(query);
					if(mensaje.Length > 0)
					{
						MessageBox.Show("No se han modificado los datos del presupuesto.\n" + mensaje, "Error de modificación",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
						bResult = false;
					}
				}
				catch(Exception exp)
				{
					MessageBox.Show("No se ha podido modificar el presupuesto: " + exp.Message, "Error de creación",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
					bResult = false;
				}
			}

			datos.dispose();

			// On failure the form stays open; every error path above has already shown its own
			// message.
			if(bResult)
			{
				this.Close();
			}
		}

		/// <summary>
		/// Accepting a saved quote is the only thing that enables invoice generation, and it
		/// locks client, date and line items at the same time.
		/// </summary>
		private void chkAceptado_CheckedChanged(object sender, System.EventArgs e)
		{
			// Unchecking reverses every lock. The edit constructor, however, disables the checkbox
			// itself for quotes loaded as accepted, so there this can only run once, from that
			// constructor.
			btnGenerarFactura.Enabled = this.chkAceptado.Checked && this.modo == Constants.MODO_EDICION;
			this.cboCliente.Enabled = !this.chkAceptado.Checked;
			panDetalle.Enabled = !this.chkAceptado.Checked;
			this.datFechaPresupuesto.Enabled = !this.chkAceptado.Checked;
			this.panButtonsDetalle.Enabled = !this.chkAceptado.Checked;
		}

		/// <summary>
		/// frmDetalle is modal. Its dialog result is not checked, so the grid is reloaded from the
		/// database after every close.
		/// </summary>
		private void btnNewEntrada_Click(object sender, System.EventArgs e)
		{
			frmDetalle detalle = new frmDetalle(Constants.PRESUPUESTO, this.id_presupuesto, this.id_empresa);
			detalle.ShowDialog();
			detalle.Dispose();
			loadDetalle();
			dgvDetalle.Refresh();
		}

		private void btnEditEntrada_Click(object sender, System.EventArgs e)
		{
			// Editing needs a selected row. Cell 0 of that row holds the id_entrada passed to
			// frmDetalle.
			if(dgvDetalle.SelectedRows.Count < 1)
			{
				MessageBox.Show("Debe existir o tener seleccionado un concepto",
						"Modificar concepto", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			frmDetalle detalle = new frmDetalle(Constants.PRESUPUESTO, this.id_presupuesto, this.id_empresa,
					Convert.ToString(dgvDetalle.SelectedRows[0].Cells[0].Value));
			detalle.ShowDialog();
			detalle.Dispose();
			loadDetalle();
			dgvDetalle.Refresh();
		}

		/// <summary>
		/// Copies this quote's line items under header id in the quote or invoice item table
		/// selected by destino, renumbering id_entrada from 1 in the source order. Empty numeric
		/// values are written as SQL null, and quotes in the concept text are doubled for the
		/// string literal. Returns false if any line could not be copied.
		/// </summary>
		private bool copiarDetalle(char destino, long id)
		{
			bool copiado = true;
			DatosManager datos = new DatosManager();
			string sTabla = "", sCampoCab = "", nomObjeto = "", sInsertar = "";
			ArrayList lineas = new ArrayList();

			if(destino == Constants.PRESUPUESTO)
			{
				sTabla = "ENTRADAS_PRESUPUESTO";
				sCampoCab = "id_presupuesto";
				nomObjeto = "presupuesto";
			}
			else if(destino == Constants.FACTURA)
			{
				sTabla = "ENTRADAS_FACTURA";
				sCampoCab = "id_factura";
				nomObjeto = "factura";
			}

			// Declared outside the try so the release code after the catch can close whichever of
			// them were opened before an exception.
			SQLiteConnection conn = null;
			SQLiteCommand cmd = null;
			SQLiteDataReader sqlDatReader = null;
			try
			{
				string query = "select unidades, id_unidad, concepto, precio, total from ENTRADAS_PRESUPUESTO " +
								"where id_presupuesto=" + this.id_presupuesto + " and id_empresa=" + this.id_empresa +
								" order by id_entrada";
				string unidades, precio, total;
				// Opens its own connection to lanrizo.db, a path relative to the working
				// directory, instead of going through DatosManager.
				conn = new SQLiteConnection("Data Source=lanrizo.db;Version=3;New=False;Compress=True;");
				conn.Open();
				cmd = new SQLiteCommand(query, conn);
				sqlDatReader = cmd.ExecuteReader();
				int iLinea = 1;
				unidades = "";
				precio = "";
				total = "";

				// Every source row is read into the list, and the reader and connection are
				// closed, before any insert runs. The inserts through datos therefore run with no
				// reader still open on the same database file.
				while(sqlDatReader.Read())
				{
					unidades = sqlDatReader["unidades"].ToString();
					precio = sqlDatReader["precio"].ToString();
					total = sqlDatReader["total"].ToString();
					// A null column reads back as an empty string through ToString and is written
					// as SQL null. Other values pass through Tools.convertDecimalValue before
					// being placed in the statement.
					if(unidades == null || unidades == "")
					{
						unidades = "null";
					}
					else
					{
						unidades = Tools.convertDecimalValue(unidades);
					}
					if(precio == null || precio == "")
					{
						precio = "null";
					}
					else
					{
						precio = Tools.convertDecimalValue(precio);
					}
					if(total == null || total == "")
					{
						total = "null";
					}
					else
					{
						total = Tools.convertDecimalValue(total);
					}

					Concepto item = new Concepto();
					item.id = id.ToString();
					item.id_empresa = this.id_empresa;
					// Items are renumbered in source order. For example, source ids 2, 5 and 9
					// become 1, 2 and 3 in the copy.
					item.id_entrada = iLinea.ToString();
					item.unidades = unidades;
					item.id_unidad = (string)sqlDatReader["id_unidad"].ToString();
					item.concepto = (string)sqlDatReader["concepto"].ToString();
					item.precio = precio;
					item.total = total;

					lineas.Add(item);
					iLinea++;
				}
				sqlDatReader.Close();
				sqlDatReader.Dispose();
				cmd.Dispose();
				conn.Close();
				conn.Dispose();

				System.GC.SuppressFinalize(sqlDatReader);
				System.GC.SuppressFinalize(cmd);
				System.GC.SuppressFinalize(conn);
				// Already released: the clean-up after the try must not close them again
				sqlDatReader = null;
				cmd = null;
				conn = null;

				// A failed insert shows a message and clears copiado, but the loop carries on with
				// the remaining lines.
				foreach (Concepto entrada in lineas)
				{
					query = "insert into " + sTabla + " (" + sCampoCab + ", id_empresa, id_entrada, " +
							"unidades, id_unidad, concepto, precio, total) values (" +
							entrada.id + ", " +
							entrada.id_empresa + ", " +
							entrada.id_entrada + ", " +
							entrada.unidades + ", " +
							entrada.id_unidad + ", '" +
							entrada.concepto.Replace("'", "''") + "', " +
							entrada.precio + ", " +
							entrada.total + ")";

					sInsertar = datos.executeNonQuery(query);
					if(sInsertar.Length > 0)
					{
						MessageBox.Show("Hubo un problema al copiar conceptos para " + nomObjeto + " nº " + id + ": " + sInsertar, "Error de copia",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
						copiado = false;
					}

					iLinea++;
				}
			}
			catch(Exception exp)
			{
				MessageBox.Show("Error al copiar conceptos para " + nomObjeto + ": " + exp.Message, "Error de copia",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				copiado = false;
			}

			// Only reached non-null after an exception, because the normal path released these
			// objects and set them to null.
			if(sqlDatReader != null)
			{
				sqlDatReader.Close();
				sqlDatReader.Dispose();
				System.GC.SuppressFinalize(sqlDatReader);
			}
			if(cmd != null)
			{
				cmd.Dispose();
				System.GC.SuppressFinalize(cmd);
			}
			if(conn != null)
			{
				conn.Close();
				conn.Dispose();
				System.GC.SuppressFinalize(conn);
			}

			datos.dispose();
			return copiado;
		}

		/// <summary>
		/// Writes id as the new counter value for the company selected in cboEmpresa. The column is
		/// num_presupuesto or num_factura, chosen by destino. Returns executeNonQuery's text, which
		/// callers treat as empty on success. Callers pass the number they just inserted, so the
		/// next counter+1 read yields the following number.
		/// </summary>
		private string actualizarContador(char destino, long id)
		{
			string campo = "";
			string error = "";

			if(destino == Constants.PRESUPUESTO)
			{
				campo = "num_presupuesto";
			}
			else if(destino == Constants.FACTURA)
			{
				campo = "num_factura";
			}

			string query2 = "update EMPRESAS set " + campo + "=" + id +
							" where id_empresa=" + this.cboEmpresa.SelectedValue;

			DatosManager datos = new DatosManager();
			error = datos.executeNonQuery(query2);
			datos.dispose();

			return error;
		}

		/// <summary>
		/// Creates an invoice from this accepted quote in three steps: the header with the
		/// company's default discount and tax, then the counter update, then the copied line items.
		/// Each step runs only if the previous one succeeded. Only then is the quote marked
		/// accepted and the button locked.
		/// </summary>
		private void btnGenerarFactura_Click(object sender, System.EventArgs e)
		{
			bool bResult = true;

			DatosManager datos = new DatosManager();

			try
			{
				int new_id_fac = 0;
				string sValor = "";
				float descuento, impuesto;
				string dsc_descuento;
				string dsc_impuesto;

				// Reads the next invoice number and the company's default discount and tax, each
				// with its description, in one query.
				string query2 = "select num_factura+1, descuento, desc_descuento, impuesto, desc_impuesto " +
								"from EMPRESAS where id_empresa=" + this.cboEmpresa.SelectedValue;

				SQLiteDataReader dr1;
				dr1 = datos.executeReader(query2);
				// Read's result is not checked. With no matching company row, the index access
				// below throws, and the outer catch reports it.
				dr1.Read();

				sValor = dr1[0].ToString();
				if(sValor == null || sValor == "")
				{
					new_id_fac = 1;
				}
				else
				{
					// Same fallback as for quote numbers: an empty counter gives invoice 1.
					new_id_fac = (int)new Int32Converter().ConvertFromString(sValor);
				}
				// Unboxing casts. They need the columns to come back as float and string exactly;
				// a null or a value of another type throws InvalidCastException, which the outer
				// catch reports.
				descuento = (float)dr1[1];
				dsc_descuento = (string)dr1[2];
				impuesto = (float)dr1[3];
				dsc_impuesto = (string)dr1[4];

				dr1.Close();
				dr1.Dispose();
				System.GC.SuppressFinalize(dr1);

				// Payment id, term and paid flag start at 0, and the invoice is dated today.
				// InvariantCulture keeps a '.' decimal separator, so 21.5 is not written as 21,5
				// under a Spanish culture, which would split into two values in the list.
				query2 = "insert into FACTURAS (id_factura, id_empresa, id_cliente, id_pago, plazo, " +
						"descuento, desc_descuento, impuesto, desc_impuesto, " +
						"fecha, pagado) " +
						"values (" + 
						new_id_fac + ", " +
						this.cboEmpresa.SelectedValue + ", " +
						this.cboCliente.SelectedValue + ", 0, 0, " +
						descuento.ToString(CultureInfo.InvariantCulture) + ", '" + dsc_descuento.Replace("'", "''") + "', " +
						impuesto.ToString(CultureInfo.InvariantCulture) + ", '" + dsc_impuesto.Replace("'", "''") + "', '" + 
						String.Format("{0:s}", System.DateTime.Today) + "', 0)";

				sValor = datos.executeNonQuery(query2);
				if(sValor.Length > 0)
				{
					MessageBox.Show("No se ha podido crear la factura: " + sValor, "Error de creación",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
					bResult = false;
				}
				else
				{
					sValor = actualizarContador(Constants.FACTURA, new_id_fac);
					if(sValor.Length > 0)
					{
						MessageBox.Show("Hubo un problema al actualizar la numeración de la factura nº " + new_id_fac + " :" + sValor, "Error de actualización",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
						bResult = false;
					}
					else
					{
						bResult = copiarDetalle(Constants.FACTURA, new_id_fac);
					}
				}

				if(bResult)
				{			
					MessageBox.Show("Se ha creado con éxito la factura nº " + new_id_fac, "Creación de factura",
							MessageBoxButtons.OK, MessageBoxIcon.Information);

					// Marks the quote accepted and saves the picker's date. A failure here is only
					// reported; the invoice already exists and the buttons are still locked below.
					query2 = "update PRESUPUESTOS set aceptado=1, fecha='" + String.Format("{0:s}", this.datFechaPresupuesto.Value) + "' " +
							"where id_presupuesto=" + this.id_presupuesto + 
							" and id_empresa=" + this.id_empresa +
							" and id_cliente=" + this.id_cliente;
					sValor = datos.executeNonQuery(query2);
					if(sValor.Length > 0)
					{
						MessageBox.Show("No se pudo cerrar el presupuesto nº " + this.id_presupuesto + " :" + sValor, "Error de cierre",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					// The checkbox is already ticked, since that is the only way the button was
					// enabled. No CheckedChanged fires here, so the locks are applied directly.
					this.chkAceptado.Enabled = false;
					this.datFechaPresupuesto.Enabled = false;
					this.btnGenerarFactura.Enabled = false;
				}
			}
			catch(Exception exp)
			{
				MessageBox.Show("Hay un problema al crear la factura: " + exp.Message, "Error de creación",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			datos.dispose();
		}

		private void btnDeleteEntrada_Click(object sender, System.EventArgs e)
		{
			// A selected row is required. Without one the user only gets a warning.
			if(dgvDetalle.SelectedRows.Count < 1)
			{
				MessageBox.Show("Debe existir o tener seleccionado un concepto",
						"Eliminar concepto");
				return;
			}

			// Cell 3 is the Concepto column of the grid query, shown so the user can confirm which
			// item goes.
			DialogResult res = MessageBox.Show("¿Está seguro de querer eliminar el concepto '" + dgvDetalle.SelectedRows[0].Cells[3].Value.ToString() + "'?",
					"Eliminar concepto", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			if(res == DialogResult.Yes)
			{
				DatosManager datos = new DatosManager();
				try
				{
					string query, rtdo;
					// The item is keyed by quote, company and the id_entrada from cell 0. The
					// remaining items keep their numbers, so gaps appear; only copiarDetalle
					// renumbers from 1.
					query = "delete from ENTRADAS_PRESUPUESTO where " +
							"id_presupuesto=" + this.id_presupuesto + " and " +
							"id_empresa=" + this.id_empresa + " and " +
							"id_entrada=" + dgvDetalle.SelectedRows[0].Cells[0].Value;
					rtdo = datos.executeNonQuery(query);
					if(rtdo.Length > 0)
					{
						MessageBox.Show("No se ha podido borrar el concepto: " + rtdo, "Error de creación",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						loadDetalle();
						dgvDetalle.Refresh();
					}
				}
				catch(Exception exp)
				{
					MessageBox.Show("Error al borrar el concepto: " + exp.Message, "Error de creación",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				datos.dispose();
			}
		}

		/// <summary>
		/// Creates a new unaccepted quote dated today, using the company and client currently shown
		/// in the combos, and copies this quote's items under the new number. The form stays on the
		/// original quote afterward.
		/// </summary>
		private void btnCopiar_Click(object sender, System.EventArgs e)
		{
			bool bResult = true;

			DatosManager datos = new DatosManager();

			try
			{
				int new_id_pres = 0;
				string sValor = "";

				// Same counter read and fallback to 1 as in Guardar.
				string query2 = "select num_presupuesto+1 from EMPRESAS where id_empresa=" + this.cboEmpresa.SelectedValue;
				sValor = datos.getUniqueValue(query2);
				if(sValor == null || sValor == "")
				{
					new_id_pres = 1;
				}
				else
				{
					new_id_pres = (int)new Int32Converter().ConvertFromString(sValor);
				}

				query2 = "insert into PRESUPUESTOS (id_presupuesto, id_empresa, id_cliente, fecha, aceptado) values (" +
						new_id_pres + ", " +
						this.cboEmpresa.SelectedValue + ", " +
						this.cboCliente.SelectedValue + ", '" +
						String.Format("{0:s}", System.DateTime.Today) + "', 0)";

				sValor = datos.executeNonQuery(query2);
				if(sValor.Length > 0)
				{
					MessageBox.Show("No se ha podido copiar el presupuesto :" + sValor, "Error de creación",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
					bResult = false;
				}
				else
				{
					// Counter update and item copy each run only if the step before succeeded,
					// matching the invoice path.
					sValor = actualizarContador(Constants.PRESUPUESTO, new_id_pres);
					if(sValor.Length > 0)
					{
						MessageBox.Show("Hubo un problema al actualizar la numeración del presupuesto nº " + new_id_pres + " :" + sValor, "Error de actualización",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
						bResult = false;
					}
					else
					{
						bResult = copiarDetalle(Constants.PRESUPUESTO, new_id_pres);
					}
				}

				if(bResult)
				{			
					MessageBox.Show("Se ha creado con éxito el presupuesto nº " + new_id_pres, "Copia de presupuesto",
							MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			catch(Exception exp)
			{
				MessageBox.Show("Error al copiar el presupuesto: " + exp.Message, "Error de copia",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			datos.dispose();
		}

		/// <summary>
		/// PrintDocument calls this once per page. Every page gets the company box, the quote
		/// header with the current num_pag, the notes footer and the column headings. Items are
		/// then drawn from cur_detalle downward, starting at 97 mm, just under the headings drawn
		/// at 90 mm.
		/// </summary>
		private void printPresupuesto_PrintPage(object sender, PrintPageEventArgs e)
		{
			double yPos = 0.0;
			string cantidad = "";
			string uni = "";
			string concepto = "";
			string precio = "";
			string total = "";
			int noLineasDetalle = lineasDetalle.Count;

			Application.DoEvents();
			Application.DoEvents();

			printEmpresa(e);
			printCabeceraPresupuesto(e);
			printPie(e);
			e.Graphics.PageUnit = GraphicsUnit.Millimeter;
			printCabeceraDetalle(e);

			yPos = 97.0;
			// Used only to measure. It must match the font printLineaDetalle draws with, or the
			// fit test would use a different height than the printed lines.
			Font fuenteDetalle = new Font("Courier New", 8, FontStyle.Regular);

			try
			{
				while(this.cur_detalle < noLineasDetalle)
				{
					Detalle otro = (Detalle)lineasDetalle[cur_detalle];
					cantidad = otro.Cantidad;
					uni = otro.Unidad;
					concepto = otro.Concepto;
					precio = otro.Precio;
					total = otro.Total;

					// Tools.getLineas splits the concept with a limit of 60; each piece takes one
					// printed line.
					string[] detalle = Tools.getLineas(concepto, 60);
					int numSubLineas = detalle.Length;

					// An item is drawn only if all its pieces end above 230 mm, where printTotal
					// writes. Otherwise num_pag is incremented, HasMorePages is set and the method
					// returns without advancing cur_detalle, so the same item opens the next page.
					if((yPos + (fuenteDetalle.Height * Constants.CONVERT_PT_MM) * numSubLineas) < 230)
					{
						yPos = printLineaDetalle(e, cantidad, uni, detalle, precio, total, yPos);
						this.cur_detalle++;
					}
					else
					{
						this.num_pag++;
						e.HasMorePages = true;
						return;
					}
				}
				// Reached only on the page where the last item fits. With no items, the total
				// prints on page 1.
				printTotal(e);

                e.HasMorePages = false;
            }
			catch(Exception exp)
			{
				Console.WriteLine("Exception message: " + exp.Message);
			}
		}

		/// <summary>
		/// Reads this quote's items, with their unit descriptions, in id_entrada order into Detalle
		/// objects holding display strings. If an exception occurs, the rows read so far are still
		/// returned.
		/// </summary>
		private ArrayList loadDatosDetalle()
		{
			ArrayList lineas = new ArrayList();

			string sValor = "";
			string sCantidad = "";
			string sUnidad = "";
			string sConcepto = "";
			string sPrecio = "";
			string sTotal = "";

			DatosManager datos = new DatosManager();
			try
			{
				string query2 = "select a.unidades, b.descripcion, a.concepto, a.precio, a.total, a.id_entrada " +
								"from ENTRADAS_PRESUPUESTO as a, TIPO_UNIDAD as b " +
								"where a.id_unidad = b.id_unidad " +
								"and a.id_presupuesto = " + this.id_presupuesto +
								" and a.id_empresa=" + this.id_empresa + " order by a.id_entrada";

				SQLiteDataReader dr;

				dr = datos.executeReader(query2);

				while(dr.Read())
				{
					sValor = dr[0].ToString();
					if(sValor != null && sValor != "")
					{
						// "{0:f}" gives two decimals in the current culture. For example, a stored
						// 3.5 becomes "3.50", or "3,50" under a Spanish culture. Empty values stay
						// blank on the printout.
						sCantidad = String.Format("{0:f}", float.Parse(sValor));
					}
					else
					{
						sCantidad = "";
					}
					// Unboxing casts to string: a null unit description or concept throws here,
					// ending the read at that row.
					sUnidad = (string)dr[1];
					sConcepto = (string)dr[2];
					sValor = dr[3].ToString();
					if(sValor != null && sValor != "")
					{
						sPrecio = String.Format("{0:f}", float.Parse(sValor));
					}
					else
					{
						sPrecio = "";
					}
					sValor = dr[4].ToString();
					if(sValor != null && sValor != "")
					{
						sTotal = String.Format("{0:f}", float.Parse(sValor));
					}
					else
					{
						sTotal = "";
					}

					Detalle linea = new Detalle();
					linea.Cantidad = sCantidad;
					linea.Unidad = sUnidad;
					linea.Concepto = sConcepto;
					linea.Precio = sPrecio;
					linea.Total = sTotal;

					lineas.Add(linea);
				}
				dr.Close();
				dr.Dispose();
				System.GC.SuppressFinalize(dr);
			}
			catch(Exception exp)
			{
				Console.WriteLine("Exception message: " + exp.Message);
			}

			datos.dispose();

			return lineas;
		}

		/// <summary>
		/// Draws the company's details centred in a grey box and its logo at the left. Each present
		/// field takes one line, and empty fields are skipped so no blank lines appear.
		/// </summary>
		private void printEmpresa( PrintPageEventArgs e )
		{
			string sValor;
			double yPos = 15.0;
			DatosManager datos = new DatosManager();

			e.Graphics.PageUnit = GraphicsUnit.Millimeter;
			// The box spans 110 to 200 mm across and 15 to 60 mm down, in millimetres set by
			// PageUnit just above.
			e.Graphics.DrawRectangle(System.Drawing.Pens.Black, 110, 15, 90, 45);
			e.Graphics.FillRectangle(System.Drawing.Brushes.LightGray, 110, 15, 90, 45);

			Font fuenteCabDatos = new Font("Verdana", 8, FontStyle.Regular);

			try
			{
				string query2 = "select a.nombre, a.cif, a.direccion, a.poblacion, a.cp, a.telefono, a.movil, a.fax, a.email, a.web, "+
							 "b.provincia, c.pais from EMPRESAS as a, PROVINCIAS as b, PAISES as c where "+
							 "a.id_provincia = b.id_provincia and a.id_pais = c.id_pais and id_empresa=" + this.id_empresa;
				SQLiteDataReader dr;
				dr = datos.executeReader(query2);
				dr.Read();

				sValor = (string)dr[0];
				StringFormat format3 = new StringFormat();
				format3.Alignment = StringAlignment.Center;
				format3.LineAlignment = StringAlignment.Center;
				e.Graphics.DrawString(sValor, fuenteCabDatos, System.Drawing.Brushes.Black,
									new System.Drawing.Rectangle(110, (int)yPos, 90, (int)((fuenteCabDatos).Height * Constants.CONVERT_PT_MM)), format3);
				// Each line advances by one font line height, truncated to whole millimetres by
				// the int cast.
				yPos += (int)((fuenteCabDatos).Height * Constants.CONVERT_PT_MM);

				// CIF
				sValor = (string)dr[1];
				e.Graphics.DrawString(sValor, fuenteCabDatos, System.Drawing.Brushes.Black,
									new System.Drawing.Rectangle(110, (int)yPos, 90, (int)((fuenteCabDatos).Height * Constants.CONVERT_PT_MM)), format3);
				yPos += (int)((fuenteCabDatos).Height * Constants.CONVERT_PT_MM);

				// Direccion
				sValor = (string)dr[2];
				if(sValor != null && sValor.Length>0)
				{
					e.Graphics.DrawString(sValor, fuenteCabDatos, System.Drawing.Brushes.Black,
							new System.Drawing.Rectangle(110, (int)yPos, 90, (int)((fuenteCabDatos).Height * Constants.CONVERT_PT_MM)), format3);
					yPos += (int)((fuenteCabDatos).Height * Constants.CONVERT_PT_MM);
				}

				// Poblacion y cp.
				sValor = (string)dr[3];
				if(sValor != null && sValor.Length>0)
				{
					// A postal code of 0 is treated as absent, and only the town is printed.
					if(dr[4].ToString() != "0")
					{
						sValor = sValor + " - " + dr[4].ToString();
					}
					e.Graphics.DrawString(sValor, fuenteCabDatos, System.Drawing.Brushes.Black,
							new System.Drawing.Rectangle(110, (int)yPos, 90, (int)((fuenteCabDatos).Height * Constants.CONVERT_PT_MM)), format3);
					yPos += (int)((fuenteCabDatos).Height * Constants.CONVERT_PT_MM);
				}

				// Provincia y pais
				sValor = (string)dr[10];
				if(sValor != null && sValor.Length > 0)
				{
					if(dr[11].ToString().Length > 0)
					{
						sValor = sValor + " (" + (string)dr[11] + ")";
					}
					e.Graphics.DrawString(sValor, fuenteCabDatos, System.Drawing.Brushes.Black,
							new System.Drawing.Rectangle(110, (int)yPos, 90, (int)((fuenteCabDatos).Height * Constants.CONVERT_PT_MM)), format3);
					yPos += (int)((fuenteCabDatos).Height * Constants.CONVERT_PT_MM);
				}

				// telefonos
				if(dr[5].ToString().Length > 0)
				{
					sValor = "Tlf: " + (string)dr[5];
					e.Graphics.DrawString(sValor, fuenteCabDatos, System.Drawing.Brushes.Black,
							new System.Drawing.Rectangle(110, (int)yPos, 90, (int)((fuenteCabDatos).Height * Constants.CONVERT_PT_MM)), format3);
					yPos += (int)((fuenteCabDatos).Height * Constants.CONVERT_PT_MM);
				}
				if(dr[6].ToString().Length > 0)
				{
					sValor = "Móvil: " + (string)dr[6];
					e.Graphics.DrawString(sValor, fuenteCabDatos, System.Drawing.Brushes.Black,
							new System.Drawing.Rectangle(110, (int)yPos, 90, (int)((fuenteCabDatos).Height * Constants.CONVERT_PT_MM)), format3);
					yPos += (int)((fuenteCabDatos).Height * Constants.CONVERT_PT_MM);
				}

				// fax
				if(dr[7].ToString().Length > 0)
				{
					sValor = "Fax: " + (string)dr[7];
					e.Graphics.DrawString(sValor, fuenteCabDatos, System.Drawing.Brushes.Black,
							new System.Drawing.Rectangle(110, (int)yPos, 90, (int)((fuenteCabDatos).Height * Constants.CONVERT_PT_MM)), format3);
					yPos += (int)((fuenteCabDatos).Height * Constants.CONVERT_PT_MM);
				}

				// email
				if(dr[8].ToString().Length > 0)
				{
					sValor = "email: " + (string)dr[8];
					e.Graphics.DrawString(sValor, fuenteCabDatos, System.Drawing.Brushes.Black,
							new System.Drawing.Rectangle(110, (int)yPos, 90, (int)((fuenteCabDatos).Height * Constants.CONVERT_PT_MM)), format3);
					yPos += (int)((fuenteCabDatos).Height * Constants.CONVERT_PT_MM);
				}

				// web
				if(dr[9].ToString().Length > 0)
				{
					sValor = "Web: " + (string)dr[9];
					e.Graphics.DrawString(sValor, fuenteCabDatos, System.Drawing.Brushes.Black,
							new System.Drawing.Rectangle(110, (int)yPos, 90, (int)((fuenteCabDatos).Height * Constants.CONVERT_PT_MM)), format3);
				}

				// Drawn at 10,15 mm from picTrueLogo, whose image was loaded at its native size.
				// Nothing is drawn when the logo failed to load.
				if(this.picTrueLogo.Image != null)
				{
					e.Graphics.DrawImage(this.picTrueLogo.Image, 10, 15);
				}

				dr.Close();
				dr.Dispose();
				GC.SuppressFinalize(dr);
			}
			catch(Exception exp)
			{
				Console.WriteLine("Exception message: " + exp.Message);
			}
			datos.dispose();
		}

		/// <summary>
		/// Draws a row with the quote number, the picker's date (so unsaved changes print) and the
		/// page number. Below it goes a 20 mm box addressed to the client, filled from the
		/// CLIENTES, PROVINCIAS and PAISES rows.
		/// </summary>
		private void printCabeceraPresupuesto(PrintPageEventArgs e)
		{
			double yPos = 62.0;
			e.Graphics.PageUnit = GraphicsUnit.Millimeter;
			string sValor;

			Font fuenteCabTit = new Font("Verdana", 9, FontStyle.Bold);

			// The three cells run from 10 to 80, 80 to 150 and 150 to 200 mm, 190 mm in all,
			// matching the width of the other blocks.
			e.Graphics.FillRectangle(System.Drawing.Brushes.LightGray, 10, (int)yPos, 70,
								(int)(((fuenteCabTit).Height + 4) * Constants.CONVERT_PT_MM));
			e.Graphics.DrawRectangle(System.Drawing.Pens.Black, 10, (int)yPos, 70,
								(int)(((fuenteCabTit).Height + 4) * Constants.CONVERT_PT_MM));

			e.Graphics.FillRectangle(System.Drawing.Brushes.LightGray, 80, (int)yPos, 70,
								(int)(((fuenteCabTit).Height + 4) * Constants.CONVERT_PT_MM));
			e.Graphics.DrawRectangle(System.Drawing.Pens.Black, 80, (int)yPos, 70,
								(int)(((fuenteCabTit).Height + 4) * Constants.CONVERT_PT_MM));

			e.Graphics.FillRectangle(System.Drawing.Brushes.LightGray, 150, (int)yPos, 50,
								(int)(((fuenteCabTit).Height + 4) * Constants.CONVERT_PT_MM));
			e.Graphics.DrawRectangle(System.Drawing.Pens.Black, 150, (int)yPos, 50,
								(int)(((fuenteCabTit).Height + 4) * Constants.CONVERT_PT_MM));

			sValor = "PRESUPUESTO Nº " + this.id_presupuesto;
			StringFormat format3 = new StringFormat();
			format3.Alignment = StringAlignment.Center;
			format3.LineAlignment = StringAlignment.Center;
			e.Graphics.DrawString(sValor, fuenteCabTit, System.Drawing.Brushes.Black, new System.Drawing.Rectangle(10, (int)yPos + 1,
								70, (int)((fuenteCabTit).Height * Constants.CONVERT_PT_MM)), format3);

			sValor = "FECHA: " + this.datFechaPresupuesto.Value.ToShortDateString();
			format3.Alignment = StringAlignment.Center;
			format3.LineAlignment = StringAlignment.Center;
			e.Graphics.DrawString(sValor, fuenteCabTit, System.Drawing.Brushes.Black, new System.Drawing.Rectangle(80, (int)yPos + 1,
								70, (int)((fuenteCabTit).Height * Constants.CONVERT_PT_MM)), format3);

			sValor = "PAGINA Nº: " + this.num_pag;
			format3.Alignment = StringAlignment.Center;
			format3.LineAlignment = StringAlignment.Center;
			e.Graphics.DrawString(sValor, fuenteCabTit, System.Drawing.Brushes.Black, new System.Drawing.Rectangle(150, (int)yPos + 1,
								50, (int)((fuenteCabTit).Height * Constants.CONVERT_PT_MM)), format3);

			yPos += (int)(((fuenteCabTit).Height + 4) * Constants.CONVERT_PT_MM);
			e.Graphics.DrawRectangle(System.Drawing.Pens.Black, 10, (int)yPos, 190, 20);

			sValor = "A LA ATENCION DE:";
			format3.Alignment = StringAlignment.Far;
			format3.LineAlignment = StringAlignment.Far;
			// The label is right-aligned to end at 75 mm, and the client data starts at 80 mm in a
			// 120 mm column.
			e.Graphics.DrawString(sValor, fuenteCabTit, System.Drawing.Brushes.Black, new System.Drawing.Rectangle(10, (int)yPos + 1,
								65, (int)((fuenteCabTit).Height * Constants.CONVERT_PT_MM)), format3);

			yPos += 1;
			Font fuenteCabDatos = new Font("Verdana", 8, FontStyle.Regular);

			DatosManager datos = new DatosManager();
			SQLiteDataReader dr = null;
			try
			{
				string query2 = "select a.nombre, a.direccion, a.poblacion, a.cp, a.telefono, a.movil, b.provincia, c.pais " +
							"from CLIENTES as a, PROVINCIAS as b, PAISES as c where " +
							"a.id_provincia = b.id_provincia and a.id_pais = c.id_pais and id_cliente=" + this.id_cliente;
				dr = datos.executeReader(query2);
				dr.Read();

				sValor = (string)dr[0];
				format3 = new StringFormat();
				format3.Alignment = StringAlignment.Near;
				format3.LineAlignment = StringAlignment.Near;
				e.Graphics.DrawString(sValor, fuenteCabDatos, System.Drawing.Brushes.Black, new System.Drawing.Rectangle(80, (int)yPos,
									120, (int)((fuenteCabDatos).Height * Constants.CONVERT_PT_MM)), format3);

				yPos += (int)((fuenteCabDatos).Height * Constants.CONVERT_PT_MM);
				sValor = (string)dr[1];
				e.Graphics.DrawString(sValor, fuenteCabDatos, System.Drawing.Brushes.Black, new System.Drawing.Rectangle(80, (int)yPos,
									120, (int)((fuenteCabDatos).Height * Constants.CONVERT_PT_MM)), format3);

				yPos += (int)((fuenteCabDatos).Height * Constants.CONVERT_PT_MM);
				sValor = (string)dr[2];
				// The postal code is concatenated as stored, unlike printEmpresa, which hides a
				// code of 0.
				sValor = sValor + " - " + (dr[3]).ToString();
				sValor = sValor + " - " + (string)dr[6];
				sValor = sValor + " (" + (string)dr[7] + ")";
				e.Graphics.DrawString(sValor, fuenteCabDatos, System.Drawing.Brushes.Black, new System.Drawing.Rectangle(80, (int)yPos,
									120, (int)((fuenteCabDatos).Height * Constants.CONVERT_PT_MM)), format3);

				yPos += (int)((fuenteCabDatos).Height * Constants.CONVERT_PT_MM);
				sValor = "Tlf: " + (string)dr[4];
				sValor = sValor + " - Móvil: " + (string)dr[5];
				e.Graphics.DrawString(sValor, fuenteCabDatos, System.Drawing.Brushes.Black, new System.Drawing.Rectangle(80, (int)yPos,
									120, (int)((fuenteCabDatos).Height * Constants.CONVERT_PT_MM)), format3);
			}
			catch(Exception exp)
			{
				Console.WriteLine("Exception message: " + exp.Message);
			}
			// The reader is closed outside the try block; if executeReader itself threw, dr is
			// still null here.
			if(dr != null)
			{
				dr.Close();
				dr.Dispose();
				GC.SuppressFinalize(dr);
			}
			datos.dispose();

		}

		/// <summary>
		/// Draws the grey column headings at 90 mm. The cells span 10 to 30, 30 to 50, 50 to 160,
		/// 160 to 180 and 180 to 200 mm; printLineaDetalle draws in the same columns.
		/// </summary>
		private void printCabeceraDetalle(PrintPageEventArgs e)
		{
			double yPos = 90.0;
			e.Graphics.PageUnit = GraphicsUnit.Millimeter;
			string sValor;

			Font fuenteCabTit = new Font("Verdana", 8, FontStyle.Bold);

			e.Graphics.FillRectangle(System.Drawing.Brushes.LightGray, 10, (int)yPos, 20,
								(int)(((fuenteCabTit).Height + 4) * Constants.CONVERT_PT_MM));
			e.Graphics.DrawRectangle(System.Drawing.Pens.Black, 10, (int)yPos, 20,
								(int)(((fuenteCabTit).Height + 4) * Constants.CONVERT_PT_MM));

			e.Graphics.FillRectangle(System.Drawing.Brushes.LightGray, 30, (int)yPos, 20,
								(int)(((fuenteCabTit).Height + 4) * Constants.CONVERT_PT_MM));
			e.Graphics.DrawRectangle(System.Drawing.Pens.Black, 30, (int)yPos, 20,
								(int)(((fuenteCabTit).Height + 4) * Constants.CONVERT_PT_MM));

			e.Graphics.FillRectangle(System.Drawing.Brushes.LightGray, 50, (int)yPos, 110,
								(int)(((fuenteCabTit).Height + 4) * Constants.CONVERT_PT_MM));
			e.Graphics.DrawRectangle(System.Drawing.Pens.Black, 50, (int)yPos, 110,
								(int)(((fuenteCabTit).Height + 4) * Constants.CONVERT_PT_MM));

			e.Graphics.FillRectangle(System.Drawing.Brushes.LightGray, 160, (int)yPos, 20,
								(int)(((fuenteCabTit).Height + 4) * Constants.CONVERT_PT_MM));
			e.Graphics.DrawRectangle(System.Drawing.Pens.Black, 160, (int)yPos, 20,
								(int)(((fuenteCabTit).Height + 4) * Constants.CONVERT_PT_MM));

			e.Graphics.FillRectangle(System.Drawing.Brushes.LightGray, 180, (int)yPos, 20,
								(int)(((fuenteCabTit).Height + 4) * Constants.CONVERT_PT_MM));
			e.Graphics.DrawRectangle(System.Drawing.Pens.Black, 180, (int)yPos, 20,
								(int)(((fuenteCabTit).Height + 4) * Constants.CONVERT_PT_MM));

			sValor = "CANTIDAD";
			StringFormat format3 = new StringFormat();
			format3.Alignment = StringAlignment.Center;
			format3.LineAlignment = StringAlignment.Center;
			e.Graphics.DrawString(sValor, fuenteCabTit, System.Drawing.Brushes.Black, new System.Drawing.Rectangle(10, (int)yPos + 1,
								20, (int)((fuenteCabTit).Height * Constants.CONVERT_PT_MM)), format3);

			sValor = "UNIDAD";
			format3.Alignment = StringAlignment.Center;
			format3.LineAlignment = StringAlignment.Center;
			e.Graphics.DrawString(sValor, fuenteCabTit, System.Drawing.Brushes.Black, new System.Drawing.Rectangle(30, (int)yPos + 1,
								20, (int)((fuenteCabTit).Height * Constants.CONVERT_PT_MM)), format3);

			sValor = "CONCEPTO";
			format3.Alignment = StringAlignment.Center;
			format3.LineAlignment = StringAlignment.Center;
			e.Graphics.DrawString(sValor, fuenteCabTit, System.Drawing.Brushes.Black, new System.Drawing.Rectangle(50, (int)yPos + 1,
								110, (int)((fuenteCabTit).Height * Constants.CONVERT_PT_MM)), format3);

			sValor = "PRECIO";
			format3.Alignment = StringAlignment.Center;
			format3.LineAlignment = StringAlignment.Center;
			e.Graphics.DrawString(sValor, fuenteCabTit, System.Drawing.Brushes.Black, new System.Drawing.Rectangle(160, (int)yPos + 1,
								20, (int)((fuenteCabTit).Height * Constants.CONVERT_PT_MM)), format3);

			sValor = "TOTAL";
			format3.Alignment = StringAlignment.Center;
			format3.LineAlignment = StringAlignment.Center;
			e.Graphics.DrawString(sValor, fuenteCabTit, System.Drawing.Brushes.Black, new System.Drawing.Rectangle(180, (int)yPos + 1,
								20, (int)((fuenteCabTit).Height * Constants.CONVERT_PT_MM)), format3);
		}

		/// <summary>
		/// Draws one item: the first concept piece on the same row as quantity, unit, price and
		/// total, then any further pieces below it in the concept column only. Returns the y just
		/// below the last piece. For example, an item with three pieces advances yPos by three line
		/// heights.
		/// </summary>
		private double printLineaDetalle(PrintPageEventArgs e, string sCant, string sUni, string[] detalle,
										string sPrec, string sTot, double yPos)
		{
			Font fuenteDetalle = new Font("Courier New", 8, FontStyle.Regular);
			int numLin = detalle.Length;

			StringFormat format3 = new StringFormat();
			format3.Alignment = StringAlignment.Far;
			format3.LineAlignment = StringAlignment.Far;
			// The numeric cells are 19 mm wide inside 20 mm columns and right-aligned, leaving a 1
			// mm gap before the next column.
			e.Graphics.DrawString(sCant, fuenteDetalle, System.Drawing.Brushes.Black, new System.Drawing.Rectangle(10, (int)yPos,
								19, (int)((fuenteDetalle).Height * Constants.CONVERT_PT_MM)), format3);

			format3.Alignment = StringAlignment.Center;
			format3.LineAlignment = StringAlignment.Center;
			e.Graphics.DrawString(sUni, fuenteDetalle, System.Drawing.Brushes.Black, new System.Drawing.Rectangle(30, (int)yPos,
								19, (int)((fuenteDetalle).Height * Constants.CONVERT_PT_MM)), format3);

			format3.Alignment = StringAlignment.Near;
			format3.LineAlignment = StringAlignment.Near;
			// 51 and 108 keep the concept text 1 mm inside both edges of the 50 to 160 mm column.
			e.Graphics.DrawString(detalle[0], fuenteDetalle, System.Drawing.Brushes.Black, new System.Drawing.Rectangle(51, (int)yPos,
								108, (int)((fuenteDetalle).Height * Constants.CONVERT_PT_MM)), format3);

			format3.Alignment = StringAlignment.Far;
			format3.LineAlignment = StringAlignment.Far;
			e.Graphics.DrawString(sPrec, fuenteDetalle, System.Drawing.Brushes.Black, new System.Drawing.Rectangle(160, (int)yPos,
								19, (int)((fuenteDetalle).Height * Constants.CONVERT_PT_MM)), format3);

			format3.Alignment = StringAlignment.Far;
			format3.LineAlignment = StringAlignment.Far;
			e.Graphics.DrawString(sTot, fuenteDetalle, System.Drawing.Brushes.Black, new System.Drawing.Rectangle(180, (int)yPos,
								19, (int)((fuenteDetalle).Height * Constants.CONVERT_PT_MM)), format3);
			yPos += (int)((fuenteDetalle).Height * Constants.CONVERT_PT_MM);

			if(numLin > 1)
			{
				for(int pos = 1; pos < numLin; pos++)
				{
					format3.Alignment = StringAlignment.Near;
					format3.LineAlignment = StringAlignment.Near;
					e.Graphics.DrawString(detalle[pos], fuenteDetalle, System.Drawing.Brushes.Black, new System.Drawing.Rectangle(51, (int)yPos,
									108, (int)((fuenteDetalle).Height * Constants.CONVERT_PT_MM)), format3);

					yPos += (int)((fuenteDetalle).Height * Constants.CONVERT_PT_MM);
				}
			}

			fuenteDetalle.Dispose();
			return yPos;
		}

		/// <summary>
		/// Prints the label and the sum of the item totals at 230 mm, the limit the page loop keeps
		/// items above.
		/// </summary>
		private void printTotal(PrintPageEventArgs e)
		{
			double yPos = 230.0;
			e.Graphics.PageUnit = GraphicsUnit.Millimeter;
			string sValor;

			Font fuenteCabTit = new Font("Verdana", 10, FontStyle.Bold);

			sValor = "TOTAL IMPONIBLE"; 
			StringFormat format3 = new StringFormat();
			format3.Alignment = StringAlignment.Far;
			format3.LineAlignment = StringAlignment.Far;
			e.Graphics.DrawString(sValor, fuenteCabTit, System.Drawing.Brushes.Black, new System.Drawing.Rectangle(100, (int)yPos + 1,
								59, (int)((fuenteCabTit).Height * Constants.CONVERT_PT_MM)), format3);

			DatosManager datos = new DatosManager();
			try
			{
				// The sum is taken from the database, not from lineasDetalle. A quote with no
				// items gives a null sum, which prints as blank.
				string query2 = "select sum(total) from ENTRADAS_PRESUPUESTO where id_presupuesto = " + this.id_presupuesto + " and id_empresa=" + this.id_empresa;
				sValor = datos.getUniqueValue(query2);
				if(sValor != null && sValor != "")
				{
					sValor = String.Format("{0:f}", float.Parse(sValor));
				}
				else
				{
					sValor = "";
				}

				format3.Alignment = StringAlignment.Far;
				format3.LineAlignment = StringAlignment.Far;
				e.Graphics.DrawString(sValor, fuenteCabTit, System.Drawing.Brushes.Black, new System.Drawing.Rectangle(150, (int)yPos + 1,
									49, (int)((fuenteCabTit).Height * Constants.CONVERT_PT_MM)), format3);
			}
			catch(Exception exp)
			{
				Console.WriteLine("Exception message: " + exp.Message);
			}

			datos.dispose();
		}

		/// <summary>
		/// Prints a grey OBSERVACIONES heading and a 40 mm box at 240 mm, filled with the company's
		/// quote notes.
		/// </summary>
		private void printPie(PrintPageEventArgs e)
		{
			double yPos = 240.0;
			e.Graphics.PageUnit = GraphicsUnit.Millimeter;
			string sValor;

			Font fuenteCabTit = new Font("Verdana", 9, FontStyle.Bold);

			e.Graphics.FillRectangle(System.Drawing.Brushes.LightGray, 10, (int)yPos, 190,
								(int)(((fuenteCabTit).Height + 4) * Constants.CONVERT_PT_MM));
			e.Graphics.DrawRectangle(System.Drawing.Pens.Black, 10, (int)yPos, 190,
								(int)(((fuenteCabTit).Height + 4) * Constants.CONVERT_PT_MM));

			e.Graphics.DrawRectangle(System.Drawing.Pens.Black, 10, (int)yPos, 190, 40);

			sValor = "OBSERVACIONES";
			StringFormat format3 = new StringFormat();
			format3.Alignment = StringAlignment.Center;
			format3.LineAlignment = StringAlignment.Center;
			e.Graphics.DrawString(sValor, fuenteCabTit, System.Drawing.Brushes.Black, new System.Drawing.Rectangle(10, (int)yPos + 1,
								190, (int)((fuenteCabTit).Height * Constants.CONVERT_PT_MM)), format3);

			yPos += (int)((fuenteCabTit).Height * Constants.CONVERT_PT_MM) + 3;
			Font fuenteDatos = new Font("Courier New", 8, FontStyle.Regular);

			DatosManager datos = new DatosManager();
			try
			{
				string query2 = "select notas_presupuestos from EMPRESAS where id_empresa=" + this.id_empresa;
				sValor = datos.getUniqueValue(query2);
				// A null note becomes an empty string so Tools.getLineas gets text.
				if(sValor == null)
				{
					sValor = "";
				}
			}
			catch(Exception exp)
			{
				Console.WriteLine("Exception message: " + exp.Message);
			}

			datos.dispose();

			// Tools.getLineas splits the notes with a limit of 100; each piece takes one line.
			string[] detalle = Tools.getLineas(sValor, 100);
			int numLin = detalle.Length;

			// Lines after the seventh are not printed.
			for(int pos = 0; pos < numLin && pos < 7 ; pos = pos + 1)
			{
				sValor = detalle[pos];

				format3 = new StringFormat();
				format3.Alignment = StringAlignment.Near;
				format3.LineAlignment = StringAlignment.Near;
				e.Graphics.DrawString(sValor, fuenteDatos, System.Drawing.Brushes.Black, new System.Drawing.Rectangle(15, (int)yPos,
							180, (int)((fuenteDatos).Height * Constants.CONVERT_PT_MM)), format3);

				yPos += (int)((fuenteDatos).Height * Constants.CONVERT_PT_MM);
			}
		}

		/// <summary>
		/// Resets the print state, loads the items once, shows a preview and then offers the print
		/// dialog.
		/// </summary>
		private void btnImprimir_Click(object sender, System.EventArgs e)
		{
			this.num_pag = 1;
			this.cur_detalle = 0;
			this.lineasDetalle = loadDatosDetalle();

			PrintDocument doc = new PrintDocument();
			// PaperSize uses hundredths of an inch: 826 by 1169 is 8.26 by 11.69 inches, which is
			// A4. The margins of 10 are a tenth of an inch.
			PaperSize paper = new PaperSize("DinA4", 826, 1169);
			
			doc.DefaultPageSettings.PaperSize = paper;
			doc.DefaultPageSettings.PaperSize.Width = 826;
			doc.DefaultPageSettings.PaperSize.Height = 1169;
			doc.DefaultPageSettings.Margins.Bottom = 10;
			doc.DefaultPageSettings.Margins.Top = 10;
			doc.DefaultPageSettings.Margins.Left = 10;
			doc.DefaultPageSettings.Margins.Right = 10;
			doc.PrintPage+= new PrintPageEventHandler(this.printPresupuesto_PrintPage);

			PrintPreviewDialog vistpre = new PrintPreviewDialog();
			vistpre.Document = doc;
			vistpre.Document.DefaultPageSettings = doc.DefaultPageSettings;
			// The preview runs the PrintPage handler over the whole document, moving cur_detalle
			// to the end and advancing num_pag. The print dialog follows whenever the preview
			// closes.
			vistpre.ShowDialog();

			PrintDialog dlgPrint = new PrintDialog();
			dlgPrint.AllowCurrentPage = false;
			dlgPrint.AllowSelection = false;
			dlgPrint.AllowSomePages = false;
			dlgPrint.PrintToFile = false;
			dlgPrint.Document = doc;
			if(dlgPrint.ShowDialog() == DialogResult.OK)
			{
				// Reset again because the preview consumed the print state. The already-loaded
				// lineasDetalle is reused.
				this.num_pag = 1;
				this.cur_detalle = 0;
				doc.Print();
			}
		}

	}
}
