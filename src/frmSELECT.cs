/*
 * Shows the rows returned by a SQL statement in a read-only grid, under the statement's text. If
 * loading fails, it reports the error in a message box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanriZo.Properties;

namespace LanriZo
{
	/// <summary>
	/// Resultado de una sentencia SELECT de la consola SQL: sus filas en un grid.
	/// </summary>
	public class frmSELECT : Form
	{
		private IContainer components;
		private Label lblSQL;
		private DataGridView dgvResultado;
		private Panel panButtons;
		private Button btnSalir;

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
			this.lblSQL = new Label();
			this.dgvResultado = new DataGridView();
			this.panButtons = new Panel();
			this.btnSalir = new Button();
			((ISupportInitialize)this.dgvResultado).BeginInit();
			this.panButtons.SuspendLayout();
			this.SuspendLayout();
			this.lblSQL.Dock = DockStyle.Top;
			this.lblSQL.Font = new Font("Courier New", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblSQL.Name = "lblSQL";
			this.lblSQL.Padding = new Padding(4);
			this.lblSQL.Size = new Size(700, 48);
			this.lblSQL.TabIndex = 0;
			this.dgvResultado.AllowUserToAddRows = false;
			this.dgvResultado.AllowUserToDeleteRows = false;
			this.dgvResultado.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvResultado.Dock = DockStyle.Fill;
			this.dgvResultado.Font = new Font("Verdana", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.dgvResultado.Name = "dgvResultado";
			this.dgvResultado.ReadOnly = true;
			this.dgvResultado.TabIndex = 1;
			this.btnSalir.Image = Resources.Cancel;
			this.btnSalir.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnSalir.Location = new Point(600, 6);
			this.btnSalir.Name = "btnSalir";
			this.btnSalir.Size = new Size(87, 37);
			this.btnSalir.TabIndex = 0;
			this.btnSalir.Text = "Salir";
			this.btnSalir.TextAlign = ContentAlignment.MiddleRight;
			this.btnSalir.UseVisualStyleBackColor = true;
			this.btnSalir.Click += new EventHandler(this.btnSalir_Click);
			this.panButtons.Controls.Add(this.btnSalir);
			this.panButtons.Dock = DockStyle.Bottom;
			this.panButtons.Name = "panButtons";
			this.panButtons.Size = new Size(700, 50);
			this.panButtons.TabIndex = 2;
			this.AutoScaleDimensions = new SizeF(9f, 16f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(700, 400);
			this.Controls.Add(this.dgvResultado);
			this.Controls.Add(this.panButtons);
			this.Controls.Add(this.lblSQL);
			this.Font = new Font("Verdana", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.MinimizeBox = false;
			this.Name = "frmSELECT";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Consola SQL";
			((ISupportInitialize)this.dgvResultado).EndInit();
			this.panButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public frmSELECT(string sql)
		{
			this.InitializeComponent();
			this.lblSQL.Text = sql;
			DatosManager datosManager = new DatosManager();
			try
			{
				datosManager.loadGrid(this.dgvResultado, sql);
			}
			catch (Exception ex)
			{
				// Any exception while loading is caught here and shown with the statement and its
				// message. The constructor then goes on, so the manager is still disposed and the
				// window can still be shown.
				MessageBox.Show("El comando SQL:\n\n" + sql + "\n\nprodujo un error:\n\n" + ex.Message, "Resultado", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			datosManager.dispose();
		}

		private void btnSalir_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
