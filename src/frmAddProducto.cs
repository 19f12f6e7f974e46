/*
 * Shows every row of PRODUCTOS, ordered by description, in a read-only grid where one whole row
 * can be selected. Aceptar copies the chosen row's description and price into the frmDetalle given
 * to the constructor and then closes. Salir closes without touching it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanriZo.Properties;

namespace LanriZo
{
	/// <summary>
	/// Lista de productos para elegir uno desde la línea de un presupuesto o de una factura: la
	/// descripción y el precio del elegido pasan a iProducto e iPrecio del frmDetalle que lo abre.
	/// </summary>
	public class frmAddProducto : Form
	{
		private IContainer components;
		private Label lblTitProductos;
		private DataGridView dgvProductos;
		private Panel panButtons;
		private Button btnAceptar;
		private Button btnSalir;
		private frmDetalle detalle;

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
			this.lblTitProductos = new Label();
			this.dgvProductos = new DataGridView();
			this.panButtons = new Panel();
			this.btnAceptar = new Button();
			this.btnSalir = new Button();
			((ISupportInitialize)this.dgvProductos).BeginInit();
			this.panButtons.SuspendLayout();
			this.SuspendLayout();
			this.lblTitProductos.AutoSize = true;
			this.lblTitProductos.Dock = DockStyle.Top;
			this.lblTitProductos.Font = new Font("Verdana", 24f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblTitProductos.Name = "lblTitProductos";
			this.lblTitProductos.TabIndex = 0;
			this.lblTitProductos.Text = "Productos";
			this.dgvProductos.AllowUserToAddRows = false;
			this.dgvProductos.AllowUserToDeleteRows = false;
			this.dgvProductos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvProductos.Dock = DockStyle.Fill;
			this.dgvProductos.Font = new Font("Verdana", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.dgvProductos.MultiSelect = false;
			this.dgvProductos.Name = "dgvProductos";
			this.dgvProductos.ReadOnly = true;
			this.dgvProductos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgvProductos.TabIndex = 1;
			this.btnAceptar.Image = Resources.Ok;
			this.btnAceptar.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnAceptar.Location = new Point(116, 6);
			this.btnAceptar.Name = "btnAceptar";
			this.btnAceptar.Size = new Size(109, 37);
			this.btnAceptar.TabIndex = 0;
			this.btnAceptar.Text = "Aceptar";
			this.btnAceptar.TextAlign = ContentAlignment.MiddleRight;
			this.btnAceptar.UseVisualStyleBackColor = true;
			this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
			this.btnSalir.Image = Resources.Cancel;
			this.btnSalir.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnSalir.Location = new Point(327, 6);
			this.btnSalir.Name = "btnSalir";
			this.btnSalir.Size = new Size(87, 37);
			this.btnSalir.TabIndex = 1;
			this.btnSalir.Text = "Salir";
			this.btnSalir.TextAlign = ContentAlignment.MiddleRight;
			this.btnSalir.UseVisualStyleBackColor = true;
			this.btnSalir.Click += new EventHandler(this.btnSalir_Click);
			this.panButtons.Controls.Add(this.btnAceptar);
			this.panButtons.Controls.Add(this.btnSalir);
			this.panButtons.Dock = DockStyle.Bottom;
			this.panButtons.Name = "panButtons";
			this.panButtons.Size = new Size(530, 50);
			this.panButtons.TabIndex = 2;
			this.AutoScaleDimensions = new SizeF(9f, 16f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(530, 360);
			this.ControlBox = false;
			this.Controls.Add(this.dgvProductos);
			this.Controls.Add(this.panButtons);
			this.Controls.Add(this.lblTitProductos);
			this.Font = new Font("Verdana", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Name = "frmAddProducto";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			((ISupportInitialize)this.dgvProductos).EndInit();
			this.panButtons.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public frmAddProducto(frmDetalle detalle)
		{
			this.detalle = detalle;
			this.InitializeComponent();
			DatosManager datosManager = new DatosManager();
			// The aliases fix the column order that the accept handler relies on: cell 1 is the
			// description and cell 2 the price.
			datosManager.loadGrid(this.dgvProductos, "select id_producto as 'Código', descripcion as 'Producto', precio as 'Precio' from PRODUCTOS order by descripcion");
			datosManager.dispose();
		}

		private void btnSalir_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void btnAceptar_Click(object sender, EventArgs e)
		{
			// An empty table leaves nothing selected.
			if (this.dgvProductos.SelectedRows.Count < 1)
			{
				MessageBox.Show("Debe existir o tener seleccionado un producto", "Elegir producto", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			DataGridViewRow fila = this.dgvProductos.SelectedRows[0];
			this.detalle.iProducto = fila.Cells[1].Value.ToString();
			// A NULL price would make Convert.ToDecimal throw, so it becomes 0.
			this.detalle.iPrecio = (fila.Cells[2].Value is DBNull) ? 0m : Convert.ToDecimal(fila.Cells[2].Value);
			this.Close();
		}
	}
}
