/*
 * Builds a filtered copy of the quote or invoice list query from three drop-downs. The first time
 * the class is constructed, it saves the current frm_LanriZo queries in static fields. Every
 * search starts from those saved texts, so a new filter replaces the previous one instead of
 * adding to it. Buscar splices the chosen conditions into the saved text and writes the result
 * back to frm_LanriZo. Salir closes and leaves the query as it was.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanriZo.Properties;

namespace LanriZo
{
	/// <summary>
	/// Búsqueda de presupuestos ("P") o facturas ("F") por empresa, cliente y estado. Su trabajo
	/// es reescribir frm_LanriZo.sqlPresupuesto o frm_LanriZo.sqlFactura, que la ventana
	/// principal vuelve a cargar al cerrarse este formulario.
	/// </summary>
	public class frmFiltro : Form
	{
		// Consultas sin filtro, tal y como las deja el constructor de frm_LanriZo
		private static string sqlPresupuestoBase;
		private static string sqlFacturaBase;

		private IContainer components;
		private Button btnBuscar;
		private Button btnSalir;
		private Label lblTitFiltro;
		private Label lblEmpresa;
		private ComboBox cboEmpresa;
		private Label lblCliente;
		private ComboBox cboCliente;
		private Label lblEstado;
		private ComboBox cboEstado;
		private char destino;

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
			this.btnBuscar = new Button();
			this.btnSalir = new Button();
			this.lblTitFiltro = new Label();
			this.lblEmpresa = new Label();
			this.cboEmpresa = new ComboBox();
			this.lblCliente = new Label();
			this.cboCliente = new ComboBox();
			this.lblEstado = new Label();
			this.cboEstado = new ComboBox();
			this.SuspendLayout();
			this.btnBuscar.Image = Resources.icon_search;
			this.btnBuscar.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnBuscar.Location = new Point(116, 170);
			this.btnBuscar.Name = "btnBuscar";
			this.btnBuscar.Size = new Size(109, 37);
			this.btnBuscar.TabIndex = 7;
			this.btnBuscar.Text = "Buscar";
			this.btnBuscar.TextAlign = ContentAlignment.MiddleRight;
			this.btnBuscar.UseVisualStyleBackColor = true;
			this.btnBuscar.Click += new EventHandler(this.btnBuscar_Click);
			this.btnSalir.Image = Resources.Cancel;
			this.btnSalir.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnSalir.Location = new Point(327, 170);
			this.btnSalir.Name = "btnSalir";
			this.btnSalir.Size = new Size(87, 37);
			this.btnSalir.TabIndex = 8;
			this.btnSalir.Text = "Salir";
			this.btnSalir.TextAlign = ContentAlignment.MiddleRight;
			this.btnSalir.UseVisualStyleBackColor = true;
			this.btnSalir.Click += new EventHandler(this.btnSalir_Click);
			this.lblTitFiltro.AutoSize = true;
			this.lblTitFiltro.Font = new Font("Verdana", 24f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblTitFiltro.Location = new Point(12, 9);
			this.lblTitFiltro.Name = "lblTitFiltro";
			this.lblTitFiltro.TabIndex = 0;
			this.lblTitFiltro.Text = "Buscar";
			this.lblEmpresa.AutoSize = true;
			this.lblEmpresa.Location = new Point(9, 68);
			this.lblEmpresa.Name = "lblEmpresa";
			this.lblEmpresa.TabIndex = 1;
			this.lblEmpresa.Text = "Empresa";
			this.cboEmpresa.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboEmpresa.Font = new Font("Verdana", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.cboEmpresa.Location = new Point(116, 65);
			this.cboEmpresa.Name = "cboEmpresa";
			this.cboEmpresa.Size = new Size(298, 24);
			this.cboEmpresa.TabIndex = 2;
			this.lblCliente.AutoSize = true;
			this.lblCliente.Location = new Point(9, 98);
			this.lblCliente.Name = "lblCliente";
			this.lblCliente.TabIndex = 3;
			this.lblCliente.Text = "Cliente";
			this.cboCliente.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboCliente.Font = new Font("Verdana", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.cboCliente.Location = new Point(116, 95);
			this.cboCliente.Name = "cboCliente";
			this.cboCliente.Size = new Size(298, 24);
			this.cboCliente.TabIndex = 4;
			this.lblEstado.AutoSize = true;
			this.lblEstado.Location = new Point(9, 128);
			this.lblEstado.Name = "lblEstado";
			this.lblEstado.TabIndex = 5;
			this.lblEstado.Text = "Estado";
			this.cboEstado.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboEstado.Font = new Font("Verdana", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.cboEstado.Location = new Point(116, 125);
			this.cboEstado.Name = "cboEstado";
			this.cboEstado.Size = new Size(180, 24);
			this.cboEstado.TabIndex = 6;
			this.AutoScaleDimensions = new SizeF(9f, 16f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(530, 220);
			this.ControlBox = false;
			this.Controls.Add(this.btnSalir);
			this.Controls.Add(this.btnBuscar);
			this.Controls.Add(this.cboEstado);
			this.Controls.Add(this.lblEstado);
			this.Controls.Add(this.cboCliente);
			this.Controls.Add(this.lblCliente);
			this.Controls.Add(this.cboEmpresa);
			this.Controls.Add(this.lblEmpresa);
			this.Controls.Add(this.lblTitFiltro);
			this.Font = new Font("Verdana", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmFiltro";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public frmFiltro(string destino)
		{
			// Only the first character matters: a string starting with P selects quotes, and
			// anything else selects invoices.
			this.destino = destino[0];
			if (sqlPresupuestoBase == null)
			{
				sqlPresupuestoBase = frm_LanriZo.sqlPresupuesto;
				sqlFacturaBase = frm_LanriZo.sqlFactura;
			}
			this.InitializeComponent();

			// La primera fila, vacía, es "todas las empresas" o "todos los clientes"
			DatosManager datosManager = new DatosManager();
			// Sorting by the name column puts the blank row ahead of any non-empty name, so it is
			// the one shown first.
			datosManager.loadCombo(this.cboEmpresa, "select '', '' union all select id_empresa, nombre from EMPRESAS order by 2");
			datosManager.loadCombo(this.cboCliente, "select '', '' union all select id_cliente, nombre from CLIENTES order by 2");
			datosManager.dispose();

			if (this.destino == Constants.PRESUPUESTO)
			{
				this.lblTitFiltro.Text = "Buscar presupuestos";
				this.cboEstado.Items.AddRange(new object[] { "Todos", "Aceptados", "No aceptados" });
			}
			else
			{
				this.lblTitFiltro.Text = "Buscar facturas";
				this.cboEstado.Items.AddRange(new object[] { "Todas", "Pagadas", "No pagadas" });
			}
			this.cboEstado.SelectedIndex = 0;
		}

		private void btnSalir_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Añade las condiciones elegidas delante del "order by" de la consulta sin filtro, así
		/// que la lista de columnas y el orden no cambian. Sólo entran en la SQL ids leídos como
		/// números y el 0/1 del estado.
		/// </summary>
		private void btnBuscar_Click(object sender, EventArgs e)
		{
			string sql = (this.destino == Constants.PRESUPUESTO) ? sqlPresupuestoBase : sqlFacturaBase;
			string condiciones = "";
			string valor = (string)this.cboEmpresa.SelectedValue;
			if (!string.IsNullOrEmpty(valor))
			{
				// long.Parse lets only a number into the SQL; a non-numeric value would throw
				// here.
				condiciones += "and a.id_empresa = " + long.Parse(valor) + " ";
			}
			valor = (string)this.cboCliente.SelectedValue;
			if (!string.IsNullOrEmpty(valor))
			{
				condiciones += "and a.id_cliente = " + long.Parse(valor) + " ";
			}
			if (this.cboEstado.SelectedIndex > 0)
			{
				// Index 1 (accepted or paid) compares with 1 and index 2 with 0. For example,
				// invoices with company 3 and Pagadas give "and a.id_empresa = 3 and a.pagado = 1
				// ".
				condiciones += "and a." + ((this.destino == Constants.PRESUPUESTO) ? "aceptado" : "pagado") +
					" = " + ((this.cboEstado.SelectedIndex == 1) ? 1 : 0) + " ";
			}
			// Every condition starts with "and", so the saved query must already have a where
			// clause before its last "order by". With no "order by" at all, pos is -1 and
			// Substring throws.
			int pos = sql.LastIndexOf("order by");
			sql = sql.Substring(0, pos) + condiciones + sql.Substring(pos);

			if (this.destino == Constants.PRESUPUESTO)
			{
				frm_LanriZo.sqlPresupuesto = sql;
			}
			else
			{
				frm_LanriZo.sqlFactura = sql;
			}
			this.Close();
		}
	}
}
