/*
 * Creates or edits one row of PRODUCTOS. Creation mode starts with empty fields; edit mode reads
 * the description and price for the given code, shows the code and locks it. Saving trims the code
 * and description and requires both, then runs an insert or an update with the same three
 * parameters. The form closes only when executeNonQuery reports no error, so a failed save leaves
 * the typed data in place.
 */
using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using LanriZo.Properties;

namespace LanriZo
{
	/// <summary>
	/// Ficha de producto: código, descripción y precio. El código lo escribe el usuario al crear
	/// el producto y no cambia al modificarlo.
	/// </summary>
	public class frmProductos : Form
	{
		private IContainer components;
		private Button btnGuardar;
		private Button btnSalir;
		private Label lblFichaProductos;
		private Label lblCodigo;
		private TextBox txtCodigo;
		private Label lblDescripcion;
		private TextBox txtDescripcion;
		private Label lblPrecio;
		private NumericUpDown nupPrecio;
		private char modo;
		private string id_producto;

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
			this.lblFichaProductos = new Label();
			this.lblCodigo = new Label();
			this.txtCodigo = new TextBox();
			this.lblDescripcion = new Label();
			this.txtDescripcion = new TextBox();
			this.lblPrecio = new Label();
			this.nupPrecio = new NumericUpDown();
			((ISupportInitialize)this.nupPrecio).BeginInit();
			this.SuspendLayout();
			this.btnGuardar.Image = Resources.Ok;
			this.btnGuardar.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnGuardar.Location = new Point(116, 160);
			this.btnGuardar.Name = "btnGuardar";
			this.btnGuardar.Size = new Size(109, 37);
			this.btnGuardar.TabIndex = 7;
			this.btnGuardar.Text = "Guardar";
			this.btnGuardar.TextAlign = ContentAlignment.MiddleRight;
			this.btnGuardar.UseVisualStyleBackColor = true;
			this.btnGuardar.Click += new EventHandler(this.btnGuardar_Click);
			this.btnSalir.Image = Resources.Cancel;
			this.btnSalir.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnSalir.Location = new Point(327, 160);
			this.btnSalir.Name = "btnSalir";
			this.btnSalir.Size = new Size(87, 37);
			this.btnSalir.TabIndex = 8;
			this.btnSalir.Text = "Salir";
			this.btnSalir.TextAlign = ContentAlignment.MiddleRight;
			this.btnSalir.UseVisualStyleBackColor = true;
			this.btnSalir.Click += new EventHandler(this.btnSalir_Click);
			this.lblFichaProductos.AutoSize = true;
			this.lblFichaProductos.Font = new Font("Verdana", 24f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblFichaProductos.Location = new Point(12, 9);
			this.lblFichaProductos.Name = "lblFichaProductos";
			this.lblFichaProductos.TabIndex = 0;
			this.lblFichaProductos.Text = "Ficha de producto";
			this.lblCodigo.AutoSize = true;
			this.lblCodigo.Location = new Point(9, 68);
			this.lblCodigo.Name = "lblCodigo";
			this.lblCodigo.TabIndex = 1;
			this.lblCodigo.Text = "Código";
			this.txtCodigo.BackColor = Color.FromArgb(255, 128, 128);
			this.txtCodigo.BorderStyle = BorderStyle.None;
			this.txtCodigo.Font = new Font("Verdana", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.txtCodigo.Location = new Point(116, 68);
			this.txtCodigo.MaxLength = 20;
			this.txtCodigo.Name = "txtCodigo";
			this.txtCodigo.Size = new Size(150, 16);
			this.txtCodigo.TabIndex = 2;
			this.lblDescripcion.AutoSize = true;
			this.lblDescripcion.Location = new Point(9, 91);
			this.lblDescripcion.Name = "lblDescripcion";
			this.lblDescripcion.TabIndex = 3;
			this.lblDescripcion.Text = "Descripción";
			this.txtDescripcion.BackColor = Color.FromArgb(255, 128, 128);
			this.txtDescripcion.BorderStyle = BorderStyle.None;
			this.txtDescripcion.Font = new Font("Verdana", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.txtDescripcion.Location = new Point(116, 91);
			this.txtDescripcion.MaxLength = 100;
			this.txtDescripcion.Name = "txtDescripcion";
			this.txtDescripcion.Size = new Size(298, 16);
			this.txtDescripcion.TabIndex = 4;
			this.lblPrecio.AutoSize = true;
			this.lblPrecio.Location = new Point(9, 116);
			this.lblPrecio.Name = "lblPrecio";
			this.lblPrecio.TabIndex = 5;
			this.lblPrecio.Text = "Precio";
			this.nupPrecio.DecimalPlaces = 2;
			this.nupPrecio.Font = new Font("Verdana", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.nupPrecio.Location = new Point(116, 114);
			this.nupPrecio.Maximum = new decimal(9999999);
			this.nupPrecio.Name = "nupPrecio";
			this.nupPrecio.Size = new Size(150, 23);
			this.nupPrecio.TabIndex = 6;
			this.nupPrecio.TextAlign = HorizontalAlignment.Right;
			this.AutoScaleDimensions = new SizeF(9f, 16f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(530, 210);
			this.ControlBox = false;
			this.Controls.Add(this.btnSalir);
			this.Controls.Add(this.btnGuardar);
			this.Controls.Add(this.nupPrecio);
			this.Controls.Add(this.lblPrecio);
			this.Controls.Add(this.txtDescripcion);
			this.Controls.Add(this.lblDescripcion);
			this.Controls.Add(this.txtCodigo);
			this.Controls.Add(this.lblCodigo);
			this.Controls.Add(this.lblFichaProductos);
			this.Font = new Font("Verdana", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmProductos";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			((ISupportInitialize)this.nupPrecio).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public frmProductos()
		{
			this.modo = Constants.MODO_CREACION;
			this.InitializeComponent();
		}

		public frmProductos(string id_producto)
		{
			this.modo = Constants.MODO_EDICION;
			this.id_producto = id_producto;
			this.InitializeComponent();
			this.loadForm();
		}

		private void loadForm()
		{
			DatosManager datosManager = new DatosManager();
			SQLiteDataReader sQLiteDataReader = null;
			try
			{
				// executeReader also registers the reader with the DatosManager, so the dispose
				// call below closes it too if it is still open.
				sQLiteDataReader = datosManager.executeReader("select descripcion, precio from PRODUCTOS where id_producto=@id", new SQLiteParameter("@id", this.id_producto));
				// With no matching row, Read returns false and indexing the reader throws. The
				// catch then prints the message to the console; the code box still shows the id
				// and the other fields stay empty.
				sQLiteDataReader.Read();
				this.txtCodigo.Text = this.id_producto;
				this.txtDescripcion.Text = Convert.ToString(sQLiteDataReader[0]);
				// A NULL price leaves the control at its starting value of 0.
				if (sQLiteDataReader[1] != DBNull.Value)
				{
					this.nupPrecio.Value = new decimal((float)sQLiteDataReader[1]);
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("Exception message: " + ex.Message);
			}
			if (sQLiteDataReader != null)
			{
				sQLiteDataReader.Close();
			}
			datosManager.dispose();
			// El código identifica al producto: sólo se escribe al crearlo
			this.txtCodigo.Enabled = false;
		}

		private void btnSalir_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private bool validate()
		{
			// Trimmed values are written back so that what is saved matches what the boxes show.
			// The code is checked first, so focus lands on the first empty field.
			this.txtCodigo.Text = this.txtCodigo.Text.Trim();
			this.txtDescripcion.Text = this.txtDescripcion.Text.Trim();
			if (this.txtCodigo.Text == "")
			{
				MessageBox.Show("El campo 'Código' no puede estar vacío", "Error de validación", MessageBoxButtons.OK);
				this.txtCodigo.Focus();
				return false;
			}
			if (this.txtDescripcion.Text == "")
			{
				MessageBox.Show("El campo 'Descripción' no puede estar vacío", "Error de validación", MessageBoxButtons.OK);
				this.txtDescripcion.Focus();
				return false;
			}
			return true;
		}

		private void btnGuardar_Click(object sender, EventArgs e)
		{
			if (!this.validate())
			{
				return;
			}
			DatosManager datosManager = new DatosManager();
			// One parameter set serves both statements. The update uses @id only in its where
			// clause, so the code never changes. The decimal price goes to SQLite as a double.
			SQLiteParameter[] parametros = new SQLiteParameter[]
			{
				new SQLiteParameter("@id", this.txtCodigo.Text),
				new SQLiteParameter("@descripcion", this.txtDescripcion.Text),
				new SQLiteParameter("@precio", (double)this.nupPrecio.Value)
			};
			string text;
			if (this.modo == Constants.MODO_CREACION)
			{
				text = datosManager.executeNonQuery("insert into PRODUCTOS (id_producto, descripcion, precio) values (@id, @descripcion, @precio)", parametros);
				if (text.Length > 0)
				{
					MessageBox.Show("No se ha podido crear el producto: " + text, "Error de creación", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			else
			{
				text = datosManager.executeNonQuery("update PRODUCTOS set descripcion=@descripcion, precio=@precio where id_producto=@id", parametros);
				if (text.Length > 0)
				{
					MessageBox.Show("No se ha podido modificar los datos del producto: " + text, "Error de modificación", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			datosManager.dispose();
			if (text.Length == 0)
			{
				this.Close();
			}
		}
	}
}
