/*
 * Creates or edits one TIPO_UNIDAD row, of which only the description is on screen. The
 * constructor that is called sets the mode. Without an id, saving inserts a row one above the
 * highest stored id. With an id, the stored description is loaded and saving updates that row.
 * Saving trims the text and requires it, runs the statement through its own DatosManager, shows
 * any error text it returns, and closes the form only on success.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SQLite;
using LanriZo.Properties;

namespace LanriZo
{
	/// <summary>
	/// Ficha de un tipo de unidad de medida (TIPO_UNIDAD): sólo la descripción.
	/// </summary>
	public class frmTipoUnidades : Form
	{
		private IContainer components;
		private Button btnGuardar;
		private Button btnSalir;
		private Label lblFichaTipoUnidad;
		private Label lblDescripcion;
		private TextBox txtDescripcion;
		/// <summary>
		/// Holds Constants.MODO_CREACION or MODO_EDICION, set by the constructor before the
		/// controls are built. btnGuardar_Click reads it to choose between insert and update.
		/// </summary>
		private char modo;
		/// <summary>
		/// Only set in edit mode. It is the key of the row that is loaded and later updated.
		/// </summary>
		private string id_unidad;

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
			this.lblFichaTipoUnidad = new Label();
			this.lblDescripcion = new Label();
			this.txtDescripcion = new TextBox();
			this.SuspendLayout();
			this.btnGuardar.Image = Resources.Ok;
			this.btnGuardar.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnGuardar.Location = new Point(116, 110);
			this.btnGuardar.Name = "btnGuardar";
			this.btnGuardar.Size = new Size(109, 37);
			this.btnGuardar.TabIndex = 3;
			this.btnGuardar.Text = "Guardar";
			this.btnGuardar.TextAlign = ContentAlignment.MiddleRight;
			this.btnGuardar.UseVisualStyleBackColor = true;
			this.btnGuardar.Click += new EventHandler(this.btnGuardar_Click);
			this.btnSalir.Image = Resources.Cancel;
			this.btnSalir.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnSalir.Location = new Point(327, 110);
			this.btnSalir.Name = "btnSalir";
			this.btnSalir.Size = new Size(87, 37);
			this.btnSalir.TabIndex = 4;
			this.btnSalir.Text = "Salir";
			this.btnSalir.TextAlign = ContentAlignment.MiddleRight;
			this.btnSalir.UseVisualStyleBackColor = true;
			this.btnSalir.Click += new EventHandler(this.btnSalir_Click);
			this.lblFichaTipoUnidad.AutoSize = true;
			this.lblFichaTipoUnidad.Font = new Font("Verdana", 24f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblFichaTipoUnidad.Location = new Point(12, 9);
			this.lblFichaTipoUnidad.Name = "lblFichaTipoUnidad";
			this.lblFichaTipoUnidad.TabIndex = 0;
			this.lblFichaTipoUnidad.Text = "Tipo de unidad";
			this.lblDescripcion.AutoSize = true;
			this.lblDescripcion.Location = new Point(9, 68);
			this.lblDescripcion.Name = "lblDescripcion";
			this.lblDescripcion.TabIndex = 1;
			this.lblDescripcion.Text = "Descripción";
			this.txtDescripcion.BackColor = Color.FromArgb(255, 128, 128);
			this.txtDescripcion.BorderStyle = BorderStyle.None;
			this.txtDescripcion.Font = new Font("Verdana", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.txtDescripcion.Location = new Point(116, 68);
			this.txtDescripcion.MaxLength = 50;
			this.txtDescripcion.Name = "txtDescripcion";
			this.txtDescripcion.Size = new Size(298, 16);
			this.txtDescripcion.TabIndex = 2;
			this.AutoScaleDimensions = new SizeF(9f, 16f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(530, 160);
			this.ControlBox = false;
			this.Controls.Add(this.btnSalir);
			this.Controls.Add(this.btnGuardar);
			this.Controls.Add(this.txtDescripcion);
			this.Controls.Add(this.lblDescripcion);
			this.Controls.Add(this.lblFichaTipoUnidad);
			this.Font = new Font("Verdana", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmTipoUnidades";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public frmTipoUnidades()
		{
			this.modo = Constants.MODO_CREACION;
			this.InitializeComponent();
		}

		public frmTipoUnidades(string id_unidad)
		{
			this.modo = Constants.MODO_EDICION;
			this.id_unidad = id_unidad;
			this.InitializeComponent();
			DatosManager datosManager = new DatosManager();
			this.txtDescripcion.Text = datosManager.getUniqueValue("select descripcion from TIPO_UNIDAD where id_unidad=@id", new SQLiteParameter("@id", this.id_unidad));
			datosManager.dispose();
		}

		private void btnSalir_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void btnGuardar_Click(object sender, EventArgs e)
		{
			// The trimmed text is written back to the box, so the saved and shown values match. A
			// description of only spaces counts as empty.
			this.txtDescripcion.Text = this.txtDescripcion.Text.Trim();
			if (this.txtDescripcion.Text == "")
			{
				MessageBox.Show("El campo 'Descripción' no puede estar vacío", "Error de validación", MessageBoxButtons.OK);
				this.txtDescripcion.Focus();
				return;
			}
			DatosManager datosManager = new DatosManager();
			string text;
			if (this.modo == Constants.MODO_CREACION)
			{
				// El nuevo código es el mayor más uno, como en el resto de tablas
				text = datosManager.getUniqueValue("select max(id_unidad)+1 from TIPO_UNIDAD");
				// getUniqueValue gives null when no row comes back, and an empty string when the
				// value is NULL, as max over an empty table is. Either case starts the ids at 1.
				// With ids 1, 2 and 5 stored, the new id is 6.
				if (text == null || text == "")
				{
					text = "1";
				}
				// executeNonQuery returns an empty string on success and the error text otherwise.
				// From here on, text holds that result instead of the id.
				text = datosManager.executeNonQuery("insert into TIPO_UNIDAD (id_unidad, descripcion) values (@id, @descripcion)", new SQLiteParameter("@id", long.Parse(text)), new SQLiteParameter("@descripcion", this.txtDescripcion.Text));
				if (text.Length > 0)
				{
					MessageBox.Show("No se ha podido crear el tipo de unidad: " + text, "Error de creación", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			else
			{
				text = datosManager.executeNonQuery("update TIPO_UNIDAD set descripcion=@descripcion where id_unidad=@id", new SQLiteParameter("@id", this.id_unidad), new SQLiteParameter("@descripcion", this.txtDescripcion.Text));
				if (text.Length > 0)
				{
					MessageBox.Show("No se ha podido modificar el tipo de unidad: " + text, "Error de modificación", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			datosManager.dispose();
			// After a failed save the form stays open, so the description can be corrected and
			// saved again.
			if (text.Length == 0)
			{
				this.Close();
			}
		}
	}
}
