/*
 * Creates or edits one row of PAGOS, whose only editable field is the description. The
 * parameterless constructor opens in creation mode; the one taking id_pago opens in edit mode and
 * loads that row's description. Saving trims and checks the text, then either inserts with the
 * next free number or updates by id. The form closes only when the statement succeeds, so after an
 * error the typed text stays for another try.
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
	/// Ficha de una forma de pago (PAGOS): sólo la descripción.
	/// </summary>
	public class frmFormaPago : Form
	{
		private IContainer components;
		private Button btnGuardar;
		private Button btnSalir;
		private Label lblFichaFormaPago;
		private Label lblDescripcion;
		private TextBox txtDescripcion;
		private char modo;
		private string id_pago;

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
			this.lblFichaFormaPago = new Label();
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
			this.lblFichaFormaPago.AutoSize = true;
			this.lblFichaFormaPago.Font = new Font("Verdana", 24f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblFichaFormaPago.Location = new Point(12, 9);
			this.lblFichaFormaPago.Name = "lblFichaFormaPago";
			this.lblFichaFormaPago.TabIndex = 0;
			this.lblFichaFormaPago.Text = "Forma de pago";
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
			this.Controls.Add(this.lblFichaFormaPago);
			this.Font = new Font("Verdana", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmFormaPago";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public frmFormaPago()
		{
			this.modo = Constants.MODO_CREACION;
			this.InitializeComponent();
		}

		public frmFormaPago(string id_pago)
		{
			this.modo = Constants.MODO_EDICION;
			this.id_pago = id_pago;
			this.InitializeComponent();
			DatosManager datosManager = new DatosManager();
			// With no matching row, getUniqueValue gives null and the box is left empty.
			this.txtDescripcion.Text = datosManager.getUniqueValue("select descripcion from PAGOS where id_pago=@id", new SQLiteParameter("@id", this.id_pago));
			datosManager.dispose();
		}

		private void btnSalir_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void btnGuardar_Click(object sender, EventArgs e)
		{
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
				text = datosManager.getUniqueValue("select max(id_pago)+1 from PAGOS");
				// On an empty table max() is NULL, which getUniqueValue turns into "", so
				// numbering starts at 1. With ids 1, 2 and 5 the next one is 6.
				if (text == null || text == "")
				{
					text = "1";
				}
				// text is reused: from here on it holds "" on success or the error message, and
				// that decides at the end whether the form closes.
				text = datosManager.executeNonQuery("insert into PAGOS (id_pago, descripcion) values (@id, @descripcion)", new SQLiteParameter("@id", long.Parse(text)), new SQLiteParameter("@descripcion", this.txtDescripcion.Text));
				if (text.Length > 0)
				{
					MessageBox.Show("No se ha podido crear la forma de pago: " + text, "Error de creación", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			else
			{
				text = datosManager.executeNonQuery("update PAGOS set descripcion=@descripcion where id_pago=@id", new SQLiteParameter("@id", this.id_pago), new SQLiteParameter("@descripcion", this.txtDescripcion.Text));
				if (text.Length > 0)
				{
					MessageBox.Show("No se ha podido modificar la forma de pago: " + text, "Error de modificación", MessageBoxButtons.OK, MessageBoxIcon.Hand);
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
