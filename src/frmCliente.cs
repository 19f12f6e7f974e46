/*
 * A Windows Forms dialog that creates or edits one client row in the CLIENTES table of a SQLite
 * database. The parameterless constructor picks creation mode. The string constructor picks edit
 * mode, keeps the client id, and, after building the controls and filling the province and country
 * combos, copies the stored row into the fields. Saving trims and validates the inputs, then runs
 * an insert whose id is max(id_cliente)+1, or an update for the kept id. The form closes only when
 * every step succeeded. Each database method creates its own DatosManager and calls dispose on it
 * before finishing normally.
 */
using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using LanriZo.Properties;

namespace LanriZo
{
	public class frmCliente : Form
	{
		private IContainer components;
		private Button btnGuardar;
		private Button btnSalir;
		private Label lblFichaClientes;
		private Label lblNombre;
		private TextBox txtNombre;
		private Label lblCif;
		private TextBox txtCif;
		private Label lblDireccion;
		private TextBox txtDireccion;
		private Label lblPoblacion;
		private TextBox txtPoblacion;
		private Label lblProvincia;
		private ComboBox cboProvincias;
		private Label lblPais;
		private ComboBox cboPaises;
		private Label lblCP;
		private TextBox txtCP;
		private Label lblTelefono;
		private TextBox txtTelefono;
		private Label lblMovil;
		private TextBox txtMovil;
		private Label lblFax;
		private TextBox txtFax;
		private Label lblEmail;
		private TextBox txtEmail;
		private Label lblWeb;
		private TextBox txtWeb;
		private Label lblObservaciones;
		private TextBox txtObservaciones;
		private Panel panFichaEmpresa;
		/// <summary>
		/// Set only by the constructors; btnGuardar_Click compares it with the two mode constants
		/// to choose insert or update, and runs neither if it matches neither.
		/// </summary>
		private char modo;
		/// <summary>
		/// Set only by the edit constructor; it is concatenated as text into the select in loadForm
		/// and into the where clause of the update.
		/// </summary>
		private string id_cliente;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.btnGuardar = new Button();
			this.btnSalir = new Button();
			this.lblFichaClientes = new Label();
			this.lblNombre = new Label();
			this.txtNombre = new TextBox();
			this.lblCif = new Label();
			this.txtCif = new TextBox();
			this.lblDireccion = new Label();
			this.txtDireccion = new TextBox();
			this.lblPoblacion = new Label();
			this.txtPoblacion = new TextBox();
			this.lblProvincia = new Label();
			this.cboProvincias = new ComboBox();
			this.lblPais = new Label();
			this.cboPaises = new ComboBox();
			this.lblCP = new Label();
			this.txtCP = new TextBox();
			this.lblTelefono = new Label();
			this.txtTelefono = new TextBox();
			this.lblMovil = new Label();
			this.txtMovil = new TextBox();
			this.lblFax = new Label();
			this.txtFax = new TextBox();
			this.lblEmail = new Label();
			this.txtEmail = new TextBox();
			this.lblWeb = new Label();
			this.txtWeb = new TextBox();
			this.lblObservaciones = new Label();
			this.txtObservaciones = new TextBox();
			this.panFichaEmpresa = new Panel();
			this.panFichaEmpresa.SuspendLayout();
			this.SuspendLayout();
			this.btnGuardar.Image = Resources.Ok;
			this.btnGuardar.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnGuardar.Location = new Point(156, 362);
			this.btnGuardar.Name = "btnGuardar";
			this.btnGuardar.Size = new Size(109, 37);
			this.btnGuardar.TabIndex = 1;
			this.btnGuardar.Text = "Guardar";
			this.btnGuardar.TextAlign = ContentAlignment.MiddleRight;
			this.btnGuardar.UseVisualStyleBackColor = true;
			this.btnGuardar.Click += new EventHandler(this.btnGuardar_Click);
			this.btnSalir.Image = Resources.Cancel;
			this.btnSalir.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnSalir.Location = new Point(568, 362);
			this.btnSalir.Name = "btnSalir";
			this.btnSalir.Size = new Size(87, 37);
			this.btnSalir.TabIndex = 2;
			this.btnSalir.Text = "Salir";
			this.btnSalir.TextAlign = ContentAlignment.MiddleRight;
			this.btnSalir.UseVisualStyleBackColor = true;
			this.btnSalir.Click += new EventHandler(this.btnSalir_Click);
			this.lblFichaClientes.AutoSize = true;
			this.lblFichaClientes.Font = new Font("Verdana", 24f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblFichaClientes.Location = new Point(12, 9);
			this.lblFichaClientes.Name = "lblFichaClientes";
			this.lblFichaClientes.Size = new Size(298, 38);
			this.lblFichaClientes.TabIndex = 0;
			this.lblFichaClientes.Text = "Ficha de cliente";
			this.lblNombre.AutoSize = true;
			this.lblNombre.Location = new Point(9, 68);
			this.lblNombre.Name = "lblNombre";
			this.lblNombre.Size = new Size(65, 16);
			this.lblNombre.TabIndex = 1;
			this.lblNombre.Text = "Nombre";
			this.txtNombre.AcceptsReturn = true;
			this.txtNombre.AcceptsTab = true;
			this.txtNombre.BackColor = Color.FromArgb(255, 128, 128);
			this.txtNombre.BorderStyle = BorderStyle.None;
			this.txtNombre.Font = new Font("Verdana", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.txtNombre.Location = new Point(116, 68);
			this.txtNombre.MaxLength = 100;
			this.txtNombre.Name = "txtNombre";
			this.txtNombre.Size = new Size(298, 16);
			this.txtNombre.TabIndex = 2;
			this.lblCif.AutoSize = true;
			this.lblCif.Location = new Point(9, 91);
			this.lblCif.Name = "lblCif";
			this.lblCif.Size = new Size(101, 16);
			this.lblCif.TabIndex = 3;
			this.lblCif.Text = "Identificador";
			this.txtCif.AcceptsReturn = true;
			this.txtCif.AcceptsTab = true;
			this.txtCif.BackColor = Color.FromArgb(255, 128, 128);
			this.txtCif.BorderStyle = BorderStyle.None;
			this.txtCif.Font = new Font("Verdana", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.txtCif.Location = new Point(116, 91);
			this.txtCif.MaxLength = 16;
			this.txtCif.Name = "txtCif";
			this.txtCif.Size = new Size(123, 16);
			this.txtCif.TabIndex = 4;
			this.lblDireccion.AutoSize = true;
			this.lblDireccion.Location = new Point(9, 114);
			this.lblDireccion.Name = "lblDireccion";
			this.lblDireccion.Size = new Size(75, 16);
			this.lblDireccion.TabIndex = 5;
			this.lblDireccion.Text = "Dirección";
			this.txtDireccion.AcceptsReturn = true;
			this.txtDireccion.AcceptsTab = true;
			this.txtDireccion.BorderStyle = BorderStyle.None;
			this.txtDireccion.Font = new Font("Verdana", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.txtDireccion.Location = new Point(116, 114);
			this.txtDireccion.MaxLength = 255;
			this.txtDireccion.Name = "txtDireccion";
			this.txtDireccion.Size = new Size(298, 16);
			this.txtDireccion.TabIndex = 6;
			this.lblPoblacion.AutoSize = true;
			this.lblPoblacion.Location = new Point(9, 137);
			this.lblPoblacion.Name = "lblPoblacion";
			this.lblPoblacion.Size = new Size(78, 16);
			this.lblPoblacion.TabIndex = 7;
			this.lblPoblacion.Text = "Población";
			this.txtPoblacion.AcceptsReturn = true;
			this.txtPoblacion.AcceptsTab = true;
			this.txtPoblacion.BorderStyle = BorderStyle.None;
			this.txtPoblacion.Font = new Font("Verdana", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.txtPoblacion.Location = new Point(116, 137);
			this.txtPoblacion.MaxLength = 75;
			this.txtPoblacion.Name = "txtPoblacion";
			this.txtPoblacion.Size = new Size(228, 16);
			this.txtPoblacion.TabIndex = 8;
			this.lblProvincia.AutoSize = true;
			this.lblProvincia.Location = new Point(9, 160);
			this.lblProvincia.Name = "lblProvincia";
			this.lblProvincia.Size = new Size(75, 16);
			this.lblProvincia.TabIndex = 9;
			this.lblProvincia.Text = "Provincia";
			this.cboProvincias.BackColor = Color.White;
			this.cboProvincias.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboProvincias.FlatStyle = FlatStyle.Flat;
			this.cboProvincias.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.cboProvincias.FormattingEnabled = true;
			this.cboProvincias.Location = new Point(116, 158);
			this.cboProvincias.Name = "cboProvincias";
			this.cboProvincias.Size = new Size(158, 21);
			this.cboProvincias.Sorted = true;
			this.cboProvincias.TabIndex = 11;
			this.lblPais.AutoSize = true;
			this.lblPais.Location = new Point(9, 184);
			this.lblPais.Name = "lblPais";
			this.lblPais.Size = new Size(38, 16);
			this.lblPais.TabIndex = 13;
			this.lblPais.Text = "País";
			this.cboPaises.BackColor = Color.White;
			this.cboPaises.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboPaises.FlatStyle = FlatStyle.Flat;
			this.cboPaises.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.cboPaises.FormattingEnabled = true;
			this.cboPaises.Location = new Point(116, 183);
			this.cboPaises.Name = "cboPaises";
			this.cboPaises.Size = new Size(158, 21);
			this.cboPaises.Sorted = true;
			this.cboPaises.TabIndex = 14;
			this.lblCP.AutoSize = true;
			this.lblCP.Location = new Point(9, 209);
			this.lblCP.Name = "lblCP";
			this.lblCP.Size = new Size(90, 16);
			this.lblCP.TabIndex = 15;
			this.lblCP.Text = "Cód. Postal";
			this.txtCP.AcceptsReturn = true;
			this.txtCP.AcceptsTab = true;
			this.txtCP.BorderStyle = BorderStyle.None;
			this.txtCP.Font = new Font("Verdana", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.txtCP.Location = new Point(116, 209);
			this.txtCP.MaxLength = 5;
			this.txtCP.Name = "txtCP";
			this.txtCP.Size = new Size(62, 16);
			this.txtCP.TabIndex = 16;
			this.lblTelefono.AutoSize = true;
			this.lblTelefono.Location = new Point(9, 230);
			this.lblTelefono.Name = "lblTelefono";
			this.lblTelefono.Size = new Size(70, 16);
			this.lblTelefono.TabIndex = 17;
			this.lblTelefono.Text = "Teléfono";
			this.txtTelefono.AcceptsReturn = true;
			this.txtTelefono.AcceptsTab = true;
			this.txtTelefono.BorderStyle = BorderStyle.None;
			this.txtTelefono.Font = new Font("Verdana", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.txtTelefono.Location = new Point(116, 230);
			this.txtTelefono.MaxLength = 16;
			this.txtTelefono.Name = "txtTelefono";
			this.txtTelefono.Size = new Size(133, 16);
			this.txtTelefono.TabIndex = 18;
			this.lblMovil.AutoSize = true;
			this.lblMovil.Location = new Point(9, 251);
			this.lblMovil.Name = "lblMovil";
			this.lblMovil.Size = new Size(46, 16);
			this.lblMovil.TabIndex = 19;
			this.lblMovil.Text = "Móvil";
			this.txtMovil.AcceptsReturn = true;
			this.txtMovil.AcceptsTab = true;
			this.txtMovil.BorderStyle = BorderStyle.None;
			this.txtMovil.Font = new Font("Verdana", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.txtMovil.Location = new Point(116, 251);
			this.txtMovil.MaxLength = 16;
			this.txtMovil.Name = "txtMovil";
			this.txtMovil.Size = new Size(133, 16);
			this.txtMovil.TabIndex = 20;
			this.lblFax.AutoSize = true;
			this.lblFax.Location = new Point(9, 272);
			this.lblFax.Name = "lblFax";
			this.lblFax.Size = new Size(35, 16);
			this.lblFax.TabIndex = 21;
			this.lblFax.Text = "Fax";
			this.txtFax.AcceptsReturn = true;
			this.txtFax.AcceptsTab = true;
			this.txtFax.BorderStyle = BorderStyle.None;
			this.txtFax.Font = new Font("Verdana", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.txtFax.Location = new Point(116, 272);
			this.txtFax.MaxLength = 16;
			this.txtFax.Name = "txtFax";
			this.txtFax.Size = new Size(133, 16);
			this.txtFax.TabIndex = 22;
			this.lblEmail.AutoSize = true;
			this.lblEmail.Location = new Point(9, 293);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new Size(48, 16);
			this.lblEmail.TabIndex = 23;
			this.lblEmail.Text = "Email";
			this.txtEmail.AcceptsReturn = true;
			this.txtEmail.AcceptsTab = true;
			this.txtEmail.BorderStyle = BorderStyle.None;
			this.txtEmail.Font = new Font("Verdana", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.txtEmail.Location = new Point(116, 293);
			this.txtEmail.MaxLength = 100;
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new Size(298, 16);
			this.txtEmail.TabIndex = 24;
			this.lblWeb.AutoSize = true;
			this.lblWeb.Location = new Point(9, 315);
			this.lblWeb.Name = "lblWeb";
			this.lblWeb.Size = new Size(40, 16);
			this.lblWeb.TabIndex = 25;
			this.lblWeb.Text = "Web";
			this.txtWeb.AcceptsReturn = true;
			this.txtWeb.AcceptsTab = true;
			this.txtWeb.BorderStyle = BorderStyle.None;
			this.txtWeb.Font = new Font("Verdana", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.txtWeb.Location = new Point(116, 315);
			this.txtWeb.MaxLength = 100;
			this.txtWeb.Name = "txtWeb";
			this.txtWeb.Size = new Size(298, 16);
			this.txtWeb.TabIndex = 26;
			this.lblObservaciones.AccessibleRole = AccessibleRole.None;
			this.lblObservaciones.AutoSize = true;
			this.lblObservaciones.Location = new Point(430, 68);
			this.lblObservaciones.Name = "lblObservaciones";
			this.lblObservaciones.Size = new Size(116, 16);
			this.lblObservaciones.TabIndex = 43;
			this.lblObservaciones.Text = "Observaciones";
			this.txtObservaciones.AcceptsTab = true;
			this.txtObservaciones.Font = new Font("Verdana", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.txtObservaciones.Location = new Point(433, 88);
			this.txtObservaciones.Multiline = true;
			this.txtObservaciones.Name = "txtObservaciones";
			this.txtObservaciones.ScrollBars = ScrollBars.Both;
			this.txtObservaciones.Size = new Size(341, 243);
			this.txtObservaciones.TabIndex = 44;
			this.panFichaEmpresa.AutoScroll = true;
			this.panFichaEmpresa.BackColor = Color.FromArgb(192, 192, 255);
			this.panFichaEmpresa.Controls.Add(this.txtObservaciones);
			this.panFichaEmpresa.Controls.Add(this.lblObservaciones);
			this.panFichaEmpresa.Controls.Add(this.txtWeb);
			this.panFichaEmpresa.Controls.Add(this.lblWeb);
			this.panFichaEmpresa.Controls.Add(this.txtEmail);
			this.panFichaEmpresa.Controls.Add(this.lblEmail);
			this.panFichaEmpresa.Controls.Add(this.txtFax);
			this.panFichaEmpresa.Controls.Add(this.lblFax);
			this.panFichaEmpresa.Controls.Add(this.txtMovil);
			this.panFichaEmpresa.Controls.Add(this.lblMovil);
			this.panFichaEmpresa.Controls.Add(this.txtTelefono);
			this.panFichaEmpresa.Controls.Add(this.lblTelefono);
			this.panFichaEmpresa.Controls.Add(this.txtCP);
			this.panFichaEmpresa.Controls.Add(this.lblCP);
			this.panFichaEmpresa.Controls.Add(this.cboPaises);
			this.panFichaEmpresa.Controls.Add(this.lblPais);
			this.panFichaEmpresa.Controls.Add(this.cboProvincias);
			this.panFichaEmpresa.Controls.Add(this.lblProvincia);
			this.panFichaEmpresa.Controls.Add(this.txtPoblacion);
			this.panFichaEmpresa.Controls.Add(this.lblPoblacion);
			this.panFichaEmpresa.Controls.Add(this.txtDireccion);
			this.panFichaEmpresa.Controls.Add(this.lblDireccion);
			this.panFichaEmpresa.Controls.Add(this.txtCif);
			this.panFichaEmpresa.Controls.Add(this.lblCif);
			this.panFichaEmpresa.Controls.Add(this.txtNombre);
			this.panFichaEmpresa.Controls.Add(this.lblNombre);
			this.panFichaEmpresa.Controls.Add(this.lblFichaClientes);
			this.panFichaEmpresa.Dock = DockStyle.Top;
			this.panFichaEmpresa.Location = new Point(0, 0);
			this.panFichaEmpresa.Margin = new Padding(4);
			this.panFichaEmpresa.Name = "panFichaEmpresa";
			this.panFichaEmpresa.Size = new Size(794, 353);
			this.panFichaEmpresa.TabIndex = 0;
			this.AutoScaleDimensions = new SizeF(9f, 16f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(794, 403);
			this.ControlBox = false;
			this.Controls.Add(this.btnSalir);
			this.Controls.Add(this.btnGuardar);
			this.Controls.Add(this.panFichaEmpresa);
			this.Font = new Font("Verdana", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Margin = new Padding(4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCliente";
			this.Opacity = 0.9;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.panFichaEmpresa.ResumeLayout(false);
			this.panFichaEmpresa.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Creation mode does not call loadForm, so the text boxes start empty and the combos keep
		/// whatever selection loadCombos leaves.
		/// </summary>
		public frmCliente()
		{
			this.modo = Constants.MODO_CREACION;
			this.InitializeComponent();
			this.loadCombos();
		}

		/// <summary>
		/// The order matters: the combos must exist before loadCombos fills them, and they must be
		/// filled before loadForm selects items in them by their text.
		/// </summary>
		public frmCliente(string id_cliente)
		{
			this.modo = Constants.MODO_EDICION;
			this.id_cliente = id_cliente;
			this.InitializeComponent();
			this.loadCombos();
			this.loadForm();
		}

		/// <summary>
		/// Both queries return the id first and the name second; on save, SelectedValue of each
		/// combo is written into id_provincia and id_pais.
		/// </summary>
		private void loadCombos()
		{
			DatosManager datosManager = new DatosManager();
			datosManager.loadCombo(this.cboProvincias, "select id_provincia, provincia from PROVINCIAS order by provincia");
			datosManager.loadCombo(this.cboPaises, "select id_pais, pais from PAISES order by pais");
			datosManager.dispose();
		}

		/// <summary>
		/// Turns a stored province id back into its name, so that loadForm can find the matching
		/// combo item by its text.
		/// </summary>
		private string getProvincia(long id_provincia)
		{
			DatosManager datosManager = new DatosManager();
			string result = datosManager.getUniqueValue("select provincia from PROVINCIAS where id_provincia=" + id_provincia);
			datosManager.dispose();
			return result;
		}

		/// <summary>
		/// Does the same as getProvincia for a stored country id.
		/// </summary>
		private string getPais(long id_pais)
		{
			DatosManager datosManager = new DatosManager();
			string result = datosManager.getUniqueValue("select pais from PAISES where id_pais=" + id_pais);
			datosManager.dispose();
			return result;
		}

		private void loadForm()
		{
			DatosManager datosManager = new DatosManager();
			SQLiteDataReader sQLiteDataReader = null;
			try
			{
				// The reader below is read by column position, so the casts must follow this
				// column order: index 5 and index 6 are ids, and index 7 is the numeric postal
				// code.
				string cmd_text = "select id_cliente, nombre, cif, direccion, poblacion, id_provincia, id_pais, cp, telefono, movil, fax, email, web, observaciones, borrado from CLIENTES where id_cliente=" + this.id_cliente;
				sQLiteDataReader = datosManager.executeReader(cmd_text);
				// The result of Read is not checked; if no row matches, reading a column fails and
				// the catch below runs.
				sQLiteDataReader.Read();
				// These direct casts need non-null text columns; a NULL value arrives as DBNull,
				// fails the cast and also ends in the catch.
				this.txtNombre.Text = (string)sQLiteDataReader[1];
				this.txtCif.Text = (string)sQLiteDataReader[2];
				this.txtDireccion.Text = (string)sQLiteDataReader[3];
				this.txtPoblacion.Text = (string)sQLiteDataReader[4];
				// FindString selects the first item that starts with the looked-up name, or clears
				// the selection with -1 if none does; the variable provincia is reused below for
				// the country and the postal code.
				string provincia = this.getProvincia((long)sQLiteDataReader[5]);
				this.cboProvincias.SelectedIndex = this.cboProvincias.FindString(provincia);
				provincia = this.getPais((long)sQLiteDataReader[6]);
				this.cboPaises.SelectedIndex = this.cboPaises.FindString(provincia);
				// The postal code is stored as an integer, so any leading zeros are lost here and
				// are restored below.
				this.txtCP.Text = string.Concat((long)sQLiteDataReader[7]);
				this.txtTelefono.Text = (string)sQLiteDataReader[8];
				this.txtMovil.Text = (string)sQLiteDataReader[9];
				this.txtFax.Text = (string)sQLiteDataReader[10];
				this.txtEmail.Text = (string)sQLiteDataReader[11];
				this.txtWeb.Text = (string)sQLiteDataReader[12];
				this.txtObservaciones.Text = (string)sQLiteDataReader[13];
				// Zero is how the save path stores an empty postal code, so it is shown as blank.
				if (this.txtCP.Text == "0")
				{
					this.txtCP.Text = "";
				}
				provincia = this.txtCP.Text;
				// Left-pads codes of two to four digits to five, for example 8001 becomes "08001".
				// A single digit is left as it is.
				if (provincia.Length > 1)
				{
					for (int i = provincia.Length; i < 5; i++)
					{
						provincia = "0" + provincia;
					}
				}
				this.txtCP.Text = provincia;
			}
			catch (Exception ex)
			{
				Console.WriteLine("Exception message: " + ex.Message);
				// Con la ficha a medias, guardar borraría los datos que no se cargaron
				MessageBox.Show("No se han podido cargar los datos del cliente: " + ex.Message, "Error de carga", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				this.btnGuardar.Enabled = false;
			}
			// This runs after the try whether or not the catch fired, so the reader is closed in
			// both cases.
			if (sQLiteDataReader != null)
			{
				sQLiteDataReader.Close();
				sQLiteDataReader.Dispose();
				GC.SuppressFinalize(sQLiteDataReader);
			}
			datosManager.dispose();
		}

		private void btnSalir_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Accepts only the digits 0 to 9 and spaces: "91 555 12" passes and "+34 91" fails. An
		/// empty string returns true, but every caller first checks for at least 6 characters.
		/// </summary>
		private bool isPhone(string data)
		{
			char[] array = data.ToCharArray();
			for (int i = 0; i < array.Length; i++)
			{
				if ((array[i] < '0' || array[i] > '9') && array[i] != ' ')
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// The fields are trimmed in place, so the trimmed text is what gets saved. The method
		/// stops at the first rule that fails, shows its message and puts focus on that field.
		/// Address, town, email, web and notes are only trimmed.
		/// </summary>
		private bool validate()
		{
			string text = "";
			this.txtNombre.Text = this.txtNombre.Text.Trim();
			this.txtCif.Text = this.txtCif.Text.Trim();
			this.txtDireccion.Text = this.txtDireccion.Text.Trim();
			this.txtPoblacion.Text = this.txtPoblacion.Text.Trim();
			this.txtCP.Text = this.txtCP.Text.Trim();
			this.txtTelefono.Text = this.txtTelefono.Text.Trim();
			this.txtMovil.Text = this.txtMovil.Text.Trim();
			this.txtFax.Text = this.txtFax.Text.Trim();
			this.txtEmail.Text = this.txtEmail.Text.Trim();
			this.txtWeb.Text = this.txtWeb.Text.Trim();
			this.txtObservaciones.Text = this.txtObservaciones.Text.Trim();
			text = this.txtNombre.Text;
			if (text.Length < 3)
			{
				MessageBox.Show("El campo 'Nombre' debe tener un mínimo de 3 caracteres", "Error de validación", MessageBoxButtons.OK);
				this.txtNombre.Focus();
				return false;
			}
			text = this.txtCif.Text;
			if (text.Length < 6)
			{
				MessageBox.Show("El campo 'Identificador' debe tener un mínimo de 6 caracteres", "Error de validación", MessageBoxButtons.OK);
				this.txtCif.Focus();
				return false;
			}
			text = this.txtCP.Text;
			// btnGuardar_Click has already turned an empty code into "0", and that "0" skips the
			// length check below.
			if (text != "")
			{
				if (text != "0" && text.Length < 5)
				{
					MessageBox.Show("El campo 'Cód. Postal' debe tener un mínimo de 5 dígitos numéricos", "Error de validación", MessageBoxButtons.OK);
					this.txtCP.Focus();
					return false;
				}
				if (!Tools.isNumeric(text))
				{
					MessageBox.Show("El campo 'Cód. Postal' debe ser numérico", "Error de validación", MessageBoxButtons.OK);
					this.txtCP.Focus();
					return false;
				}
			}
			text = this.txtTelefono.Text;
			if (text != "")
			{
				// The length is counted after trimming and includes inner spaces, so "12 345"
				// counts as 6.
				if (text.Length < 6)
				{
					MessageBox.Show("El campo 'Téléfono' debe tener un mínimo de 6 dígitos numéricos", "Error de validación", MessageBoxButtons.OK);
					this.txtTelefono.Focus();
					return false;
				}
				if (!this.isPhone(text))
				{
					MessageBox.Show("El campo 'Teléfono' debe ser válido (números/espacios)", "Error de validación", MessageBoxButtons.OK);
					this.txtTelefono.Focus();
					return false;
				}
			}
			text = this.txtMovil.Text;
			if (text != "")
			{
				if (text.Length < 6)
				{
					MessageBox.Show("El campo 'Móvil' debe tener un mínimo de 6 dígitos numéricos", "Error de validación", MessageBoxButtons.OK);
					this.txtMovil.Focus();
					return false;
				}
				if (!this.isPhone(text))
				{
					MessageBox.Show("El campo 'Móvil' debe ser válido (números/espacios)", "Error de validación", MessageBoxButtons.OK);
					this.txtMovil.Focus();
					return false;
				}
			}
			text = this.txtFax.Text;
			if (text != "")
			{
				if (text.Length < 6)
				{
					MessageBox.Show("El campo 'Fax' debe tener un mínimo de 6 dígitos numéricos", "Error de validación", MessageBoxButtons.OK);
					this.txtFax.Focus();
					return false;
				}
				if (!this.isPhone(text))
				{
					MessageBox.Show("El campo 'Fax' debe ser válido (números/espacios)", "Error de validación", MessageBoxButtons.OK);
					this.txtFax.Focus();
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Doubles each single quote so the value fits inside a quoted SQL literal, for example
		/// O'Brien becomes O''Brien.
		/// </summary>
		private string sqlText(string value)
		{
			return value.Replace("'", "''");
		}

		private void btnGuardar_Click(object sender, EventArgs e)
		{
			bool flag = true;
			DatosManager datosManager = new DatosManager();
			string text = "";
			// Done before validation, so the numeric cp column receives the literal 0; the field
			// keeps showing "0" even if validation then fails.
			if (this.txtCP.Text == "")
			{
				this.txtCP.Text = "0";
			}
			if (this.validate())
			{
				if (this.modo == Constants.MODO_CREACION)
				{
					int num = 0;
					try
					{
						// On an empty table max() yields NULL; the code treats a null or empty
						// result as that case and starts at 1.
						string cmd_text = "select max(id_cliente)+1 from CLIENTES";
						text = datosManager.getUniqueValue(cmd_text);
						if (text == null || text == "")
						{
							num = 1;
						}
						else
						{
							// Text that does not parse as an integer throws here, and the catch
							// below reports it.
							num = (int)new Int32Converter().ConvertFromString(text);
						}
						// The combo ids and the postal code are placed unquoted as numbers;
						// borrado starts at 0 for a new client.
						cmd_text = "insert into clientes (id_cliente, nombre, cif, direccion, poblacion, id_provincia, id_pais, cp, telefono, movil, fax, email, web, observaciones, borrado) values (" + num + ", '" + this.sqlText(this.txtNombre.Text) + "', '" + this.sqlText(this.txtCif.Text) + "', '" + this.sqlText(this.txtDireccion.Text) + "', '" + this.sqlText(this.txtPoblacion.Text) + "', " + this.cboProvincias.SelectedValue + ", " + this.cboPaises.SelectedValue + ", " + this.txtCP.Text + ", '" + this.sqlText(this.txtTelefono.Text) + "', '" + this.sqlText(this.txtMovil.Text) + "', '" + this.sqlText(this.txtFax.Text) + "', '" + this.sqlText(this.txtEmail.Text) + "', '" + this.sqlText(this.txtWeb.Text) + "', '" + this.sqlText(this.txtObservaciones.Text) + "', 0)";
						// executeNonQuery returns a string, and a non-empty result is handled as
						// an error message.
						text = datosManager.executeNonQuery(cmd_text);
						if (text.Length > 0)
						{
							MessageBox.Show("No se ha podido crear el cliente: " + text, "Error de creación", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							flag = false;
						}
					}
					catch (Exception ex)
					{
						MessageBox.Show("Error al crear el cliente: " + ex.Message, "Error de creación", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						flag = false;
					}
				}
				else if (this.modo == Constants.MODO_EDICION)
				{
					try
					{
						// The id and borrado are not in the set list, so the update leaves them as
						// they are.
						string cmd_text = "update clientes set nombre='" + this.sqlText(this.txtNombre.Text) + "', cif='" + this.sqlText(this.txtCif.Text) + "', direccion='" + this.sqlText(this.txtDireccion.Text) + "', poblacion='" + this.sqlText(this.txtPoblacion.Text) + "', id_provincia=" + this.cboProvincias.SelectedValue + ", id_pais=" + this.cboPaises.SelectedValue + ", cp=" + this.txtCP.Text + ", telefono='" + this.sqlText(this.txtTelefono.Text) + "', movil='" + this.sqlText(this.txtMovil.Text) + "', fax='" + this.sqlText(this.txtFax.Text) + "', email='" + this.sqlText(this.txtEmail.Text) + "', web='" + this.sqlText(this.txtWeb.Text) + "', observaciones='" + this.sqlText(this.txtObservaciones.Text) + "' where id_cliente=" + this.id_cliente;
						text = datosManager.executeNonQuery(cmd_text);
						if (text.Length > 0)
						{
							MessageBox.Show("No se ha podido modicar los datos del cliente: " + text, "Error de modificación", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							flag = false;
						}
					}
					catch (Exception ex)
					{
						MessageBox.Show("Error al modificar los datos del cliente: " + ex.Message, "Error de modificación", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						flag = false;
					}
				}
			}
			else
			{
				flag = false;
			}
			datosManager.dispose();
			// When any step failed the form stays open, so the user can correct the fields and
			// save again.
			if (flag)
			{
				this.Close();
			}
		}
	}
}
