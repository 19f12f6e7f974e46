/*
 * Shows a fixed dialog for creating or editing one company row in the EMPRESAS table of a SQLite
 * database. The parameterless constructor opens an empty form in creation mode. The constructor
 * that takes an id switches to edit mode and loads that row. Both fill the province and country
 * lists first, because loadForm turns the stored ids back into names and selects the matching list
 * entries. Saving trims and checks the fields, then runs one INSERT with a new id or one UPDATE by
 * id, and closes the form only if that statement reports no error. Each method opens its own
 * DatosManager and disposes it before returning.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.SQLite;

namespace LanriZo
{
    /// <summary>
    /// One instance edits at most one company; which row, and whether it is inserted or updated, is
    /// fixed by the constructor that was called.
    /// </summary>
    public class frmEmpresa : Form
    {
        #region Declaraciones
            private IContainer components;
            private Panel panFichaEmpresa;
            private Label lblNombre;
            private Label lblFichaEmpresas;
            private TextBox txtNombre;
            private TextBox txtCif;
            private Label lblCif;
            private TextBox txtDireccion;
            private Label lblDireccion;
            private Button btnGuardar;
            private Label lblProvincia;
            private TextBox txtPoblacion;
            private Label lblPoblacion;
            private ComboBox cboProvincias;
            private ComboBox cboPaises;
            private Label lblPais;
            private TextBox txtCP;
            private Label lblCP;
            private TextBox txtFax;
            private Label lblFax;
            private TextBox txtMovil;
            private Label lblMovil;
            private TextBox txtTelefono;
            private Label lblTelefono;
            private TextBox txtWeb;
            private Label lblWeb;
            private TextBox txtEmail;
            private Label lblEmail;
            private Button btnSalir;
            private NumericUpDown nupDescuento;
            private NumericUpDown nupNumFactura;
            private Label lblNumFactura;
            private NumericUpDown nupNumPresupuesto;
            private Label lblNumPresupuesto;
            private NumericUpDown nupImpuesto;
            private Label lblImpuesto;
            private Label lblNotaPresupuestos;
            private TextBox txtNotaPresupuestos;
            private TextBox txtObservaciones;
            private Label lblObservaciones;
            private TextBox txtNotaFacturas;
            private Label lblNotaFacturas;
            private TextBox txtDescImpuesto;
            private Label lblDescImpuesto;
            private TextBox txtDescDescuento;
            private Label lblDescDescuento;
            private Label lblDescuento;
            private TextBox txtLogo;
            private Label lblLogo;
            private Button btnBuscarLogo;

            /// <summary>
            /// Set only by the constructors and read in btnGuardar_Click to choose between INSERT
            /// and UPDATE. Any other value makes Guardar do nothing but close the form after
            /// validation.
            /// </summary>
            private char modo;
            /// <summary>
            /// Kept as text and assigned only by the edit constructor. It is parsed with long.Parse
            /// each time it is used in SQL, so a non-numeric id throws there instead of being
            /// embedded in the query.
            /// </summary>
            private string id_empresa;
        #endregion

        #region Dispose
            /// <summary>
            /// Releases the designer component container, if there is one, before the base form
            /// disposes the controls.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing && components != null)
                    components.Dispose();
                base.Dispose(disposing);
            }
        #endregion

        #region Código generado por el Diseñador de Windows Forms
            private void InitializeComponent()
            {
                this.panFichaEmpresa = new System.Windows.Forms.Panel();
                this.txtLogo = new System.Windows.Forms.TextBox();
                this.lblLogo = new System.Windows.Forms.Label();
                this.lblDescuento = new System.Windows.Forms.Label();
                this.txtDescImpuesto = new System.Windows.Forms.TextBox();
                this.lblDescImpuesto = new System.Windows.Forms.Label();
                this.txtDescDescuento = new System.Windows.Forms.TextBox();
                this.lblDescDescuento = new System.Windows.Forms.Label();
                this.txtObservaciones = new System.Windows.Forms.TextBox();
                this.lblObservaciones = new System.Windows.Forms.Label();
                this.txtNotaFacturas = new System.Windows.Forms.TextBox();
                this.lblNotaFacturas = new System.Windows.Forms.Label();
                this.txtNotaPresupuestos = new System.Windows.Forms.TextBox();
                this.lblNotaPresupuestos = new System.Windows.Forms.Label();
                this.nupNumFactura = new System.Windows.Forms.NumericUpDown();
                this.lblNumFactura = new System.Windows.Forms.Label();
                this.nupNumPresupuesto = new System.Windows.Forms.NumericUpDown();
                this.lblNumPresupuesto = new System.Windows.Forms.Label();
                this.nupImpuesto = new System.Windows.Forms.NumericUpDown();
                this.lblImpuesto = new System.Windows.Forms.Label();
                this.nupDescuento = new System.Windows.Forms.NumericUpDown();
                this.txtWeb = new System.Windows.Forms.TextBox();
                this.lblWeb = new System.Windows.Forms.Label();
                this.txtEmail = new System.Windows.Forms.TextBox();
                this.lblEmail = new System.Windows.Forms.Label();
                this.txtFax = new System.Windows.Forms.TextBox();
                this.lblFax = new System.Windows.Forms.Label();
                this.txtMovil = new System.Windows.Forms.TextBox();
                this.lblMovil = new System.Windows.Forms.Label();
                this.txtTelefono = new System.Windows.Forms.TextBox();
                this.lblTelefono = new System.Windows.Forms.Label();
                this.txtCP = new System.Windows.Forms.TextBox();
                this.lblCP = new System.Windows.Forms.Label();
                this.cboPaises = new System.Windows.Forms.ComboBox();
                this.lblPais = new System.Windows.Forms.Label();
                this.cboProvincias = new System.Windows.Forms.ComboBox();
                this.lblProvincia = new System.Windows.Forms.Label();
                this.txtPoblacion = new System.Windows.Forms.TextBox();
                this.lblPoblacion = new System.Windows.Forms.Label();
                this.txtDireccion = new System.Windows.Forms.TextBox();
                this.lblDireccion = new System.Windows.Forms.Label();
                this.txtCif = new System.Windows.Forms.TextBox();
                this.lblCif = new System.Windows.Forms.Label();
                this.txtNombre = new System.Windows.Forms.TextBox();
                this.lblNombre = new System.Windows.Forms.Label();
                this.lblFichaEmpresas = new System.Windows.Forms.Label();
                this.btnGuardar = new System.Windows.Forms.Button();
                this.btnSalir = new System.Windows.Forms.Button();
                this.btnBuscarLogo = new System.Windows.Forms.Button();
                this.panFichaEmpresa.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.nupNumFactura)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.nupNumPresupuesto)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.nupImpuesto)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.nupDescuento)).BeginInit();
                this.SuspendLayout();
                // 
                // panFichaEmpresa
                // 
                this.panFichaEmpresa.AutoScroll = true;
                this.panFichaEmpresa.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
                this.panFichaEmpresa.Controls.Add(this.btnBuscarLogo);
                this.panFichaEmpresa.Controls.Add(this.txtLogo);
                this.panFichaEmpresa.Controls.Add(this.lblLogo);
                this.panFichaEmpresa.Controls.Add(this.lblDescuento);
                this.panFichaEmpresa.Controls.Add(this.txtDescImpuesto);
                this.panFichaEmpresa.Controls.Add(this.lblDescImpuesto);
                this.panFichaEmpresa.Controls.Add(this.txtDescDescuento);
                this.panFichaEmpresa.Controls.Add(this.lblDescDescuento);
                this.panFichaEmpresa.Controls.Add(this.txtObservaciones);
                this.panFichaEmpresa.Controls.Add(this.lblObservaciones);
                this.panFichaEmpresa.Controls.Add(this.txtNotaFacturas);
                this.panFichaEmpresa.Controls.Add(this.lblNotaFacturas);
                this.panFichaEmpresa.Controls.Add(this.txtNotaPresupuestos);
                this.panFichaEmpresa.Controls.Add(this.lblNotaPresupuestos);
                this.panFichaEmpresa.Controls.Add(this.nupNumFactura);
                this.panFichaEmpresa.Controls.Add(this.lblNumFactura);
                this.panFichaEmpresa.Controls.Add(this.nupNumPresupuesto);
                this.panFichaEmpresa.Controls.Add(this.lblNumPresupuesto);
                this.panFichaEmpresa.Controls.Add(this.nupImpuesto);
                this.panFichaEmpresa.Controls.Add(this.lblImpuesto);
                this.panFichaEmpresa.Controls.Add(this.nupDescuento);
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
                this.panFichaEmpresa.Controls.Add(this.lblFichaEmpresas);
                this.panFichaEmpresa.Dock = System.Windows.Forms.DockStyle.Top;
                this.panFichaEmpresa.Location = new System.Drawing.Point(0, 0);
                this.panFichaEmpresa.Margin = new System.Windows.Forms.Padding(4);
                this.panFichaEmpresa.Name = "panFichaEmpresa";
                this.panFichaEmpresa.Size = new System.Drawing.Size(794, 389);
                this.panFichaEmpresa.TabIndex = 0;
                // 
                // txtLogo
                // 
                this.txtLogo.AcceptsReturn = true;
                this.txtLogo.AcceptsTab = true;
                this.txtLogo.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.txtLogo.Enabled = false;
                this.txtLogo.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.txtLogo.Location = new System.Drawing.Point(482, 360);
                this.txtLogo.MaxLength = 255;
                this.txtLogo.Name = "txtLogo";
                this.txtLogo.Size = new System.Drawing.Size(258, 16);
                this.txtLogo.TabIndex = 46;
                // 
                // lblLogo
                // 
                this.lblLogo.AutoSize = true;
                this.lblLogo.Location = new System.Drawing.Point(433, 360);
                this.lblLogo.Name = "lblLogo";
                this.lblLogo.Size = new System.Drawing.Size(43, 16);
                this.lblLogo.TabIndex = 45;
                this.lblLogo.Text = "Logo";
                // 
                // lblDescuento
                // 
                this.lblDescuento.AutoSize = true;
                this.lblDescuento.Location = new System.Drawing.Point(9, 339);
                this.lblDescuento.Name = "lblDescuento";
                this.lblDescuento.Size = new System.Drawing.Size(106, 16);
                this.lblDescuento.TabIndex = 27;
                this.lblDescuento.Text = "Descuento %";
                // 
                // txtDescImpuesto
                // 
                this.txtDescImpuesto.AcceptsReturn = true;
                this.txtDescImpuesto.AcceptsTab = true;
                this.txtDescImpuesto.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.txtDescImpuesto.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.txtDescImpuesto.Location = new System.Drawing.Point(283, 362);
                this.txtDescImpuesto.MaxLength = 50;
                this.txtDescImpuesto.Name = "txtDescImpuesto";
                this.txtDescImpuesto.Size = new System.Drawing.Size(131, 16);
                this.txtDescImpuesto.TabIndex = 34;
                // 
                // lblDescImpuesto
                // 
                this.lblDescImpuesto.AutoSize = true;
                this.lblDescImpuesto.Location = new System.Drawing.Point(183, 361);
                this.lblDescImpuesto.Name = "lblDescImpuesto";
                this.lblDescImpuesto.Size = new System.Drawing.Size(92, 16);
                this.lblDescImpuesto.TabIndex = 33;
                this.lblDescImpuesto.Text = "Descripción";
                // 
                // txtDescDescuento
                // 
                this.txtDescDescuento.AcceptsReturn = true;
                this.txtDescDescuento.AcceptsTab = true;
                this.txtDescDescuento.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.txtDescDescuento.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.txtDescDescuento.Location = new System.Drawing.Point(283, 340);
                this.txtDescDescuento.MaxLength = 50;
                this.txtDescDescuento.Name = "txtDescDescuento";
                this.txtDescDescuento.Size = new System.Drawing.Size(131, 16);
                this.txtDescDescuento.TabIndex = 30;
                // 
                // lblDescDescuento
                // 
                this.lblDescDescuento.AutoSize = true;
                this.lblDescDescuento.Location = new System.Drawing.Point(183, 339);
                this.lblDescDescuento.Name = "lblDescDescuento";
                this.lblDescDescuento.Size = new System.Drawing.Size(92, 16);
                this.lblDescDescuento.TabIndex = 29;
                this.lblDescDescuento.Text = "Descripción";
                // 
                // txtObservaciones
                // 
                this.txtObservaciones.AcceptsTab = true;
                this.txtObservaciones.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.txtObservaciones.Location = new System.Drawing.Point(436, 269);
                this.txtObservaciones.Multiline = true;
                this.txtObservaciones.Name = "txtObservaciones";
                this.txtObservaciones.ScrollBars = System.Windows.Forms.ScrollBars.Both;
                this.txtObservaciones.Size = new System.Drawing.Size(341, 77);
                this.txtObservaciones.TabIndex = 44;
                // 
                // lblObservaciones
                // 
                this.lblObservaciones.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
                this.lblObservaciones.AutoSize = true;
                this.lblObservaciones.Location = new System.Drawing.Point(433, 249);
                this.lblObservaciones.Name = "lblObservaciones";
                this.lblObservaciones.Size = new System.Drawing.Size(116, 16);
                this.lblObservaciones.TabIndex = 43;
                this.lblObservaciones.Text = "Observaciones";
                // 
                // txtNotaFacturas
                // 
                this.txtNotaFacturas.AcceptsTab = true;
                this.txtNotaFacturas.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.txtNotaFacturas.Location = new System.Drawing.Point(436, 198);
                this.txtNotaFacturas.Multiline = true;
                this.txtNotaFacturas.Name = "txtNotaFacturas";
                this.txtNotaFacturas.ScrollBars = System.Windows.Forms.ScrollBars.Both;
                this.txtNotaFacturas.Size = new System.Drawing.Size(341, 48);
                this.txtNotaFacturas.TabIndex = 42;
                // 
                // lblNotaFacturas
                // 
                this.lblNotaFacturas.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
                this.lblNotaFacturas.AutoSize = true;
                this.lblNotaFacturas.Location = new System.Drawing.Point(433, 178);
                this.lblNotaFacturas.Name = "lblNotaFacturas";
                this.lblNotaFacturas.Size = new System.Drawing.Size(110, 16);
                this.lblNotaFacturas.TabIndex = 41;
                this.lblNotaFacturas.Text = "Nota Facturas";
                // 
                // txtNotaPresupuestos
                // 
                this.txtNotaPresupuestos.AcceptsTab = true;
                this.txtNotaPresupuestos.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.txtNotaPresupuestos.Location = new System.Drawing.Point(436, 111);
                this.txtNotaPresupuestos.Multiline = true;
                this.txtNotaPresupuestos.Name = "txtNotaPresupuestos";
                this.txtNotaPresupuestos.ScrollBars = System.Windows.Forms.ScrollBars.Both;
                this.txtNotaPresupuestos.Size = new System.Drawing.Size(341, 64);
                this.txtNotaPresupuestos.TabIndex = 40;
                // 
                // lblNotaPresupuestos
                // 
                this.lblNotaPresupuestos.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
                this.lblNotaPresupuestos.AutoSize = true;
                this.lblNotaPresupuestos.Location = new System.Drawing.Point(433, 91);
                this.lblNotaPresupuestos.Name = "lblNotaPresupuestos";
                this.lblNotaPresupuestos.Size = new System.Drawing.Size(145, 16);
                this.lblNotaPresupuestos.TabIndex = 39;
                this.lblNotaPresupuestos.Text = "Nota Presupuestos";
                // 
                // nupNumFactura
                // 
                this.nupNumFactura.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.nupNumFactura.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.nupNumFactura.Location = new System.Drawing.Point(715, 66);
                this.nupNumFactura.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
                this.nupNumFactura.Name = "nupNumFactura";
                this.nupNumFactura.Size = new System.Drawing.Size(62, 19);
                this.nupNumFactura.TabIndex = 38;
                this.nupNumFactura.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                // 
                // lblNumFactura
                // 
                this.lblNumFactura.AutoSize = true;
                this.lblNumFactura.Location = new System.Drawing.Point(618, 68);
                this.lblNumFactura.Name = "lblNumFactura";
                this.lblNumFactura.Size = new System.Drawing.Size(86, 16);
                this.lblNumFactura.TabIndex = 37;
                this.lblNumFactura.Text = "Nº Factura";
                // 
                // nupNumPresupuesto
                // 
                this.nupNumPresupuesto.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.nupNumPresupuesto.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.nupNumPresupuesto.Location = new System.Drawing.Point(535, 67);
                this.nupNumPresupuesto.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
                this.nupNumPresupuesto.Name = "nupNumPresupuesto";
                this.nupNumPresupuesto.Size = new System.Drawing.Size(62, 19);
                this.nupNumPresupuesto.TabIndex = 36;
                this.nupNumPresupuesto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                // 
                // lblNumPresupuesto
                // 
                this.lblNumPresupuesto.AutoSize = true;
                this.lblNumPresupuesto.Location = new System.Drawing.Point(433, 69);
                this.lblNumPresupuesto.Name = "lblNumPresupuesto";
                this.lblNumPresupuesto.Size = new System.Drawing.Size(85, 16);
                this.lblNumPresupuesto.TabIndex = 35;
                this.lblNumPresupuesto.Text = "Nº Presup.";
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
                this.nupImpuesto.Location = new System.Drawing.Point(116, 361);
                this.nupImpuesto.Name = "nupImpuesto";
                this.nupImpuesto.Size = new System.Drawing.Size(62, 19);
                this.nupImpuesto.TabIndex = 32;
                this.nupImpuesto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                // 
                // lblImpuesto
                // 
                this.lblImpuesto.AutoSize = true;
                this.lblImpuesto.Location = new System.Drawing.Point(8, 363);
                this.lblImpuesto.Name = "lblImpuesto";
                this.lblImpuesto.Size = new System.Drawing.Size(99, 16);
                this.lblImpuesto.TabIndex = 31;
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
                this.nupDescuento.Location = new System.Drawing.Point(116, 337);
                this.nupDescuento.Name = "nupDescuento";
                this.nupDescuento.Size = new System.Drawing.Size(62, 19);
                this.nupDescuento.TabIndex = 28;
                this.nupDescuento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                // 
                // txtWeb
                // 
                this.txtWeb.AcceptsReturn = true;
                this.txtWeb.AcceptsTab = true;
                this.txtWeb.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.txtWeb.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.txtWeb.Location = new System.Drawing.Point(116, 315);
                this.txtWeb.MaxLength = 100;
                this.txtWeb.Name = "txtWeb";
                this.txtWeb.Size = new System.Drawing.Size(298, 16);
                this.txtWeb.TabIndex = 26;
                // 
                // lblWeb
                // 
                this.lblWeb.AutoSize = true;
                this.lblWeb.Location = new System.Drawing.Point(9, 315);
                this.lblWeb.Name = "lblWeb";
                this.lblWeb.Size = new System.Drawing.Size(40, 16);
                this.lblWeb.TabIndex = 25;
                this.lblWeb.Text = "Web";
                // 
                // txtEmail
                // 
                this.txtEmail.AcceptsReturn = true;
                this.txtEmail.AcceptsTab = true;
                this.txtEmail.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.txtEmail.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.txtEmail.Location = new System.Drawing.Point(116, 293);
                this.txtEmail.MaxLength = 100;
                this.txtEmail.Name = "txtEmail";
                this.txtEmail.Size = new System.Drawing.Size(298, 16);
                this.txtEmail.TabIndex = 24;
                // 
                // lblEmail
                // 
                this.lblEmail.AutoSize = true;
                this.lblEmail.Location = new System.Drawing.Point(9, 293);
                this.lblEmail.Name = "lblEmail";
                this.lblEmail.Size = new System.Drawing.Size(48, 16);
                this.lblEmail.TabIndex = 23;
                this.lblEmail.Text = "Email";
                // 
                // txtFax
                // 
                this.txtFax.AcceptsReturn = true;
                this.txtFax.AcceptsTab = true;
                this.txtFax.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.txtFax.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.txtFax.Location = new System.Drawing.Point(116, 272);
                this.txtFax.MaxLength = 16;
                this.txtFax.Name = "txtFax";
                this.txtFax.Size = new System.Drawing.Size(133, 16);
                this.txtFax.TabIndex = 22;
                // 
                // lblFax
                // 
                this.lblFax.AutoSize = true;
                this.lblFax.Location = new System.Drawing.Point(9, 272);
                this.lblFax.Name = "lblFax";
                this.lblFax.Size = new System.Drawing.Size(35, 16);
                this.lblFax.TabIndex = 21;
                this.lblFax.Text = "Fax";
                // 
                // txtMovil
                // 
                this.txtMovil.AcceptsReturn = true;
                this.txtMovil.AcceptsTab = true;
                this.txtMovil.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.txtMovil.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.txtMovil.Location = new System.Drawing.Point(116, 251);
                this.txtMovil.MaxLength = 16;
                this.txtMovil.Name = "txtMovil";
                this.txtMovil.Size = new System.Drawing.Size(133, 16);
                this.txtMovil.TabIndex = 20;
                // 
                // lblMovil
                // 
                this.lblMovil.AutoSize = true;
                this.lblMovil.Location = new System.Drawing.Point(9, 251);
                this.lblMovil.Name = "lblMovil";
                this.lblMovil.Size = new System.Drawing.Size(46, 16);
                this.lblMovil.TabIndex = 19;
                this.lblMovil.Text = "Móvil";
                // 
                // txtTelefono
                // 
                this.txtTelefono.AcceptsReturn = true;
                this.txtTelefono.AcceptsTab = true;
                this.txtTelefono.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.txtTelefono.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.txtTelefono.Location = new System.Drawing.Point(116, 230);
                this.txtTelefono.MaxLength = 16;
                this.txtTelefono.Name = "txtTelefono";
                this.txtTelefono.Size = new System.Drawing.Size(133, 16);
                this.txtTelefono.TabIndex = 18;
                // 
                // lblTelefono
                // 
                this.lblTelefono.AutoSize = true;
                this.lblTelefono.Location = new System.Drawing.Point(9, 230);
                this.lblTelefono.Name = "lblTelefono";
                this.lblTelefono.Size = new System.Drawing.Size(70, 16);
                this.lblTelefono.TabIndex = 17;
                this.lblTelefono.Text = "Teléfono";
                // 
                // txtCP
                // 
                this.txtCP.AcceptsReturn = true;
                this.txtCP.AcceptsTab = true;
                this.txtCP.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.txtCP.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.txtCP.Location = new System.Drawing.Point(116, 209);
                this.txtCP.MaxLength = 5;
                this.txtCP.Name = "txtCP";
                this.txtCP.Size = new System.Drawing.Size(62, 16);
                this.txtCP.TabIndex = 16;
                // 
                // lblCP
                // 
                this.lblCP.AutoSize = true;
                this.lblCP.Location = new System.Drawing.Point(9, 209);
                this.lblCP.Name = "lblCP";
                this.lblCP.Size = new System.Drawing.Size(90, 16);
                this.lblCP.TabIndex = 15;
                this.lblCP.Text = "Cód. Postal";
                // 
                // cboPaises
                // 
                this.cboPaises.BackColor = System.Drawing.Color.White;
                this.cboPaises.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cboPaises.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.cboPaises.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.cboPaises.FormattingEnabled = true;
                this.cboPaises.Location = new System.Drawing.Point(116, 183);
                this.cboPaises.Name = "cboPaises";
                this.cboPaises.Size = new System.Drawing.Size(158, 21);
                this.cboPaises.Sorted = true;
                this.cboPaises.TabIndex = 14;
                // 
                // lblPais
                // 
                this.lblPais.AutoSize = true;
                this.lblPais.Location = new System.Drawing.Point(9, 184);
                this.lblPais.Name = "lblPais";
                this.lblPais.Size = new System.Drawing.Size(38, 16);
                this.lblPais.TabIndex = 13;
                this.lblPais.Text = "País";
                // 
                // cboProvincias
                // 
                this.cboProvincias.BackColor = System.Drawing.Color.White;
                this.cboProvincias.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cboProvincias.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.cboProvincias.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.cboProvincias.FormattingEnabled = true;
                this.cboProvincias.Location = new System.Drawing.Point(116, 158);
                this.cboProvincias.Name = "cboProvincias";
                this.cboProvincias.Size = new System.Drawing.Size(158, 21);
                this.cboProvincias.Sorted = true;
                this.cboProvincias.TabIndex = 11;
                // 
                // lblProvincia
                // 
                this.lblProvincia.AutoSize = true;
                this.lblProvincia.Location = new System.Drawing.Point(9, 160);
                this.lblProvincia.Name = "lblProvincia";
                this.lblProvincia.Size = new System.Drawing.Size(75, 16);
                this.lblProvincia.TabIndex = 9;
                this.lblProvincia.Text = "Provincia";
                // 
                // txtPoblacion
                // 
                this.txtPoblacion.AcceptsReturn = true;
                this.txtPoblacion.AcceptsTab = true;
                this.txtPoblacion.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.txtPoblacion.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.txtPoblacion.Location = new System.Drawing.Point(116, 137);
                this.txtPoblacion.MaxLength = 75;
                this.txtPoblacion.Name = "txtPoblacion";
                this.txtPoblacion.Size = new System.Drawing.Size(228, 16);
                this.txtPoblacion.TabIndex = 8;
                // 
                // lblPoblacion
                // 
                this.lblPoblacion.AutoSize = true;
                this.lblPoblacion.Location = new System.Drawing.Point(9, 137);
                this.lblPoblacion.Name = "lblPoblacion";
                this.lblPoblacion.Size = new System.Drawing.Size(78, 16);
                this.lblPoblacion.TabIndex = 7;
                this.lblPoblacion.Text = "Población";
                // 
                // txtDireccion
                // 
                this.txtDireccion.AcceptsReturn = true;
                this.txtDireccion.AcceptsTab = true;
                this.txtDireccion.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.txtDireccion.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.txtDireccion.Location = new System.Drawing.Point(116, 114);
                this.txtDireccion.MaxLength = 255;
                this.txtDireccion.Name = "txtDireccion";
                this.txtDireccion.Size = new System.Drawing.Size(298, 16);
                this.txtDireccion.TabIndex = 6;
                // 
                // lblDireccion
                // 
                this.lblDireccion.AutoSize = true;
                this.lblDireccion.Location = new System.Drawing.Point(9, 114);
                this.lblDireccion.Name = "lblDireccion";
                this.lblDireccion.Size = new System.Drawing.Size(75, 16);
                this.lblDireccion.TabIndex = 5;
                this.lblDireccion.Text = "Dirección";
                // 
                // txtCif
                // 
                this.txtCif.AcceptsReturn = true;
                this.txtCif.AcceptsTab = true;
                this.txtCif.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
                this.txtCif.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.txtCif.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.txtCif.Location = new System.Drawing.Point(116, 91);
                this.txtCif.MaxLength = 16;
                this.txtCif.Name = "txtCif";
                this.txtCif.Size = new System.Drawing.Size(123, 16);
                this.txtCif.TabIndex = 4;
                // 
                // lblCif
                // 
                this.lblCif.AutoSize = true;
                this.lblCif.Location = new System.Drawing.Point(9, 91);
                this.lblCif.Name = "lblCif";
                this.lblCif.Size = new System.Drawing.Size(101, 16);
                this.lblCif.TabIndex = 3;
                this.lblCif.Text = "Identificador";
                // 
                // txtNombre
                // 
                this.txtNombre.AcceptsReturn = true;
                this.txtNombre.AcceptsTab = true;
                this.txtNombre.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
                this.txtNombre.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.txtNombre.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.txtNombre.Location = new System.Drawing.Point(116, 68);
                this.txtNombre.MaxLength = 100;
                this.txtNombre.Name = "txtNombre";
                this.txtNombre.Size = new System.Drawing.Size(298, 16);
                this.txtNombre.TabIndex = 2;
                // 
                // lblNombre
                // 
                this.lblNombre.AutoSize = true;
                this.lblNombre.Location = new System.Drawing.Point(9, 68);
                this.lblNombre.Name = "lblNombre";
                this.lblNombre.Size = new System.Drawing.Size(65, 16);
                this.lblNombre.TabIndex = 1;
                this.lblNombre.Text = "Nombre";
                // 
                // lblFichaEmpresas
                // 
                this.lblFichaEmpresas.AutoSize = true;
                this.lblFichaEmpresas.Font = new System.Drawing.Font("Verdana", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.lblFichaEmpresas.Location = new System.Drawing.Point(12, 9);
                this.lblFichaEmpresas.Name = "lblFichaEmpresas";
                this.lblFichaEmpresas.Size = new System.Drawing.Size(332, 38);
                this.lblFichaEmpresas.TabIndex = 0;
                this.lblFichaEmpresas.Text = "Ficha de Empresa";
                // 
                // btnGuardar
                // 
                this.btnGuardar.Image = global::LanriZo.Properties.Resources.Ok;
                this.btnGuardar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.btnGuardar.Location = new System.Drawing.Point(116, 396);
                this.btnGuardar.Name = "btnGuardar";
                this.btnGuardar.Size = new System.Drawing.Size(109, 37);
                this.btnGuardar.TabIndex = 1;
                this.btnGuardar.Text = "Guardar";
                this.btnGuardar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                this.btnGuardar.UseVisualStyleBackColor = true;
                this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
                // 
                // btnSalir
                // 
                this.btnSalir.Image = global::LanriZo.Properties.Resources.Cancel;
                this.btnSalir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.btnSalir.Location = new System.Drawing.Point(573, 396);
                this.btnSalir.Name = "btnSalir";
                this.btnSalir.Size = new System.Drawing.Size(87, 37);
                this.btnSalir.TabIndex = 2;
                this.btnSalir.Text = "Salir";
                this.btnSalir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                this.btnSalir.UseVisualStyleBackColor = true;
                this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
                // 
                // btnBuscarLogo
                // 
                this.btnBuscarLogo.Location = new System.Drawing.Point(745, 357);
                this.btnBuscarLogo.Name = "btnBuscarLogo";
                this.btnBuscarLogo.Size = new System.Drawing.Size(31, 22);
                this.btnBuscarLogo.TabIndex = 47;
                this.btnBuscarLogo.Text = "...";
                this.btnBuscarLogo.UseVisualStyleBackColor = true;
                this.btnBuscarLogo.Click += new System.EventHandler(this.btnBuscarLogo_Click);
                // 
                // frmEmpresa
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(794, 441);
                this.ControlBox = false;
                this.Controls.Add(this.btnSalir);
                this.Controls.Add(this.btnGuardar);
                this.Controls.Add(this.panFichaEmpresa);
                this.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
                this.Margin = new System.Windows.Forms.Padding(4);
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.Name = "frmEmpresa";
                this.Opacity = 0.9D;
                this.ShowIcon = false;
                this.ShowInTaskbar = false;
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                this.panFichaEmpresa.ResumeLayout(false);
                this.panFichaEmpresa.PerformLayout();
                ((System.ComponentModel.ISupportInitialize)(this.nupNumFactura)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.nupNumPresupuesto)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.nupImpuesto)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.nupDescuento)).EndInit();
                this.ResumeLayout(false);
                
            }
        #endregion

        #region Constructores
            //Constructor para la creación de Empresas
            public frmEmpresa()
            {
                // The mode is set before anything else so every later step sees it. No id is
                // stored, so id_empresa stays null in creation mode.
                this.modo = Constants.MODO_CREACION;
                // Must run before loadCombos, because the combo boxes it fills are created here.
                InitializeComponent();
                // A new company starts with no province or country selected.
                this.loadCombos();
            }

            //Constructor para la edición de Empresas
            public frmEmpresa(string id_empresa)
            {
                this.modo = Constants.MODO_EDICION;
                this.id_empresa = id_empresa;
                // InitializeComponent has to come first here too; loadForm writes into controls
                // that only exist after it.
                InitializeComponent();
                this.loadCombos();
                // Runs after loadCombos because loadForm selects provinces and countries by
                // searching the items that loadCombos added; with empty lists every search would
                // give -1.
                this.loadForm();
            }
        #endregion

        #region Funciones
            #region loadCombos
                /// <summary>
                /// Each query returns an id column followed by a name column, ordered by name. Both
                /// lists also have Sorted set in the designer. Later code reads SelectedValue from
                /// these combos and embeds it as the province or country id.
                /// </summary>
                private void loadCombos()
                {
                    DatosManager dm = new DatosManager();
                
                    dm.loadCombo(this.cboProvincias, "select id_provincia, provincia from PROVINCIAS order by provincia");
                    dm.loadCombo(this.cboPaises, "select id_pais, pais from PAISES order by pais");

                    // The same DatosManager serves both queries and is released only after both
                    // have run.
                    dm.dispose();
                }
            #endregion

            #region getProvincia
                /// <summary>
                /// Looks up the display name for a province id so loadForm can find it in the combo
                /// by text. The id is a long, so concatenating it cannot change the shape of the
                /// query.
                /// </summary>
                private string getProvincia(long id_provincia)
                {
                    DatosManager dm = new DatosManager();
                    string provincia = dm.getUniqueValue("select provincia from PROVINCIAS where id_provincia=" + id_provincia);
                    dm.dispose();
                    return provincia;
                }
            #endregion

            #region getPais
                /// <summary>
                /// Same lookup as getProvincia but against PAISES. It is used to select the stored
                /// country in cboPaises.
                /// </summary>
                private string getPais(long id_pais)
                {
                DatosManager dm = new DatosManager();
                    string pais = dm.getUniqueValue("select pais from PAISES where id_pais=" + id_pais);
                    dm.dispose();
                    return pais;
                }
            #endregion

            #region escapeText
                /// <summary>
                /// Prepares text for a single-quoted SQL literal by doubling each quote, for
                /// example Can't becomes Can''t. A null input becomes an empty string, so the
                /// INSERT and UPDATE always get a value, never the word null.
                /// </summary>
                private string escapeText(string text)
                {
                    if (text == null)
                    {
                        return "";
                    }
                    return text.Replace("'", "''");
                }
            #endregion
       
            #region loadForm
                /// <summary>
                /// Fills the form from the EMPRESAS row whose id is id_empresa. If anything fails,
                /// the error is shown and Guardar is disabled, so the fields that were not loaded
                /// cannot overwrite the stored company.
                /// </summary>
                private void loadForm()
                {
                    DatosManager dm = new DatosManager();
                    SQLiteDataReader sqlOk = null;
                    try
                    {
                        // Parsing to long keeps only a numeric id in the WHERE clause. A
                        // non-numeric id throws here, and the catch below handles it.
                        string sql = "select * from EMPRESAS where id_empresa=" + long.Parse(this.id_empresa);
                        sqlOk = dm.executeReader(sql);
                        // The return value of Read is not checked. If no row matches, the column
                        // reads that follow throw, and the error is handled in the catch.
                        sqlOk.Read();

                        // Columns are read by position, so this code depends on the EMPRESAS
                        // column order: id at 0, then nombre through observaciones at 1 to 21.
                        // Only logo is read by name. A NULL in any of these columns makes its cast
                        // throw, and the rest of the form stays unfilled.
                        this.txtNombre.Text = (string)sqlOk[1];
                        this.txtCif.Text = (string)sqlOk[2];
                        this.txtDireccion.Text = (string)sqlOk[3];
                        this.txtPoblacion.Text = (string)sqlOk[4];
                        string provincia = this.getProvincia((long)sqlOk[5]);
                        // FindString returns the first item whose text starts with the name,
                        // ignoring case, or -1. Setting SelectedIndex to -1 leaves the combo with
                        // no selection.
                        this.cboProvincias.SelectedIndex = cboProvincias.FindString(provincia);
                        // The provincia variable is reused here to hold the country name.
                        provincia = this.getPais((long)sqlOk[6]);
                        this.cboPaises.SelectedIndex = cboPaises.FindString(provincia);
                        // The postal code is stored as a number, so leading zeros are lost. They
                        // are restored further down.
                        this.txtCP.Text = "" + (long)sqlOk[7];
                        this.txtTelefono.Text = (string)sqlOk[8];
                        this.txtMovil.Text = (string)sqlOk[9];
                        this.txtFax.Text = (string)sqlOk[10];
                        this.txtEmail.Text = (string)sqlOk[11];
                        this.txtWeb.Text = (string)sqlOk[12];
                        // These columns are read as float and widened to decimal for the
                        // NumericUpDown. A value outside the control's Minimum and Maximum makes
                        // the Value setter throw. For descuento and impuesto those limits are the
                        // control defaults, 0 and 100.
                        float fval = (float)sqlOk[13];
                        decimal deval = new decimal(fval);
                        this.nupDescuento.Value = deval;
                        this.txtDescDescuento.Text = (string)sqlOk[14];
                        fval = (float)sqlOk[15];
                        deval = new decimal(fval);
                        this.nupImpuesto.Value = deval;
                        this.txtDescImpuesto.Text = (string)sqlOk[16];
                        // The document counters go straight into the spinners. A stored value
                        // above that spinner's Maximum throws, as with the percentages.
                        this.nupNumPresupuesto.Value = (long)sqlOk[17];
                        this.nupNumFactura.Value = (long)sqlOk[18];
                        this.txtNotaPresupuestos.Text = (string)sqlOk[19];
                        this.txtNotaFacturas.Text = (string)sqlOk[20];
                        this.txtObservaciones.Text = (string)sqlOk[21];
                        this.txtLogo.Text = (string)sqlOk["logo"];

                        // A stored postal code of 0 is shown as an empty box. This pairs with
                        // btnGuardar_Click, which saves an empty box as 0, so 0 means no postal
                        // code.
                        if(this.txtCP.Text == "0")
                        {
                            this.txtCP.Text = "";
                        }
                        string sql_num = this.txtCP.Text;
                        // Left-pads the code with zeros to five digits. For example, a stored 8001
                        // becomes "8001", has length 4, and gains one zero to give "08001". An
                        // empty value skips the padding, and so does a one-character value.
                        if(sql_num.Length > 1)
                        {
                            for (int z = sql_num.Length; z < 5; z++)
                            {
                                sql_num = "0" + sql_num;
                            }
                        }
                        this.txtCP.Text = sql_num;
                    
                    }
                    catch(Exception ex)
                    {
                        // The message goes to the console as well as to the user. Disabling
                        // Guardar keeps the half-filled form from being saved over the stored row.
                        Console.WriteLine("Exception message: " + ex.Message);
                        MessageBox.Show("No se han podido cargar los datos de la empresa: " + ex.Message, "Error de carga", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this.btnGuardar.Enabled = false;
                    }

                    // Runs on success and on failure, so the reader opened above is always closed
                    // before its DatosManager is disposed.
                    if (sqlOk != null)
                    {
                        sqlOk.Close();
                        sqlOk.Dispose();
                        GC.SuppressFinalize(sqlOk);
                    }
                    dm.dispose();
                }
            #endregion
        #endregion

        #region Eventos

            #region btnSalir_Click
                /// <summary>
                /// Closes without saving. Changes typed into the form are dropped.
                /// </summary>
                private void btnSalir_Click(object sender, EventArgs e)
                {
                    this.Close();
                }
            #endregion

            #region validate
                /// <summary>
                /// Accepts only digits and spaces. For example, "91 555 12" passes and "+34 91"
                /// fails on the '+'. An empty string passes because the loop never runs, but
                /// validate only calls this for non-empty fields.
                /// </summary>
                private bool isPhone(string data)
                {
                    bool sqlOk = true;
                    char[] datos = data.ToCharArray();
                    for(int z = 0; z < datos.Length; z++)
                    {
                        if(datos[z] < '0' || datos[z] > '9')
                        {
                            if(datos[z] != ' ')
                            {
                                sqlOk = false;
                                break;
                            }
                        }
                    }
                    return sqlOk;
                }
                /// <summary>
                /// Trims every text field and writes the trimmed text back, so the saved values are
                /// the trimmed ones. The checks run in form order. The first failure shows a
                /// message, moves focus to that field and returns false, so the user sees one
                /// problem at a time.
                /// </summary>
                private bool validate()
                {
                    bool ok = true;
                    string temporal = "";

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
                    this.txtDescDescuento.Text = this.txtDescDescuento.Text.Trim();
                    this.txtDescImpuesto.Text = this.txtDescImpuesto.Text.Trim();
                    this.txtNotaPresupuestos.Text = this.txtNotaPresupuestos.Text.Trim();
                    this.txtNotaFacturas.Text = this.txtNotaFacturas.Text.Trim();
                    this.txtObservaciones.Text = this.txtObservaciones.Text.Trim();

                    temporal = this.txtNombre.Text;
                    // Nombre is required with at least 3 characters after trimming. For example, "
                    // AB " trims to "AB" and fails.
                    if(temporal.Length < 3)
                    {
                        MessageBox.Show("El campo 'Nombre' debe tener un mínimo de 3 caracteres", "Error de validación", MessageBoxButtons.OK);
                        this.txtNombre.Focus();
                        return false;
                    }

                    temporal = this.txtCif.Text;
                    // The identifier is required, with at least 6 characters; only its length is
                    // checked.
                    if(temporal.Length < 6)
                    {
                        MessageBox.Show("El campo 'Identificador' debe tener un mínimo de 6 caracteres", "Error de validación", MessageBoxButtons.OK);
                        this.txtCif.Focus();
                        return false;
                    }

                    temporal = this.txtCP.Text;
                    // An empty postal code is allowed. Through Guardar it arrives here as "0",
                    // which skips the five-digit rule but still goes through the numeric check.
                    if(temporal != "")
                    {
                        if(temporal != "0")
                        {
                            //de momento lo dejamos que no se puedan insertar menos de 5 digitos en el CP
                            if(temporal.Length < 5)
                            {
                                MessageBox.Show("El campo 'Cód. Postal' debe tener un mínimo de 5 dígitos numéricos", "Error de validación", MessageBoxButtons.OK);
                                this.txtCP.Focus();
                                return false;
                            }
                        }
                        if(!Tools.isNumeric(temporal))
                        {
                            MessageBox.Show("El campo 'Cód. Postal' debe ser numérico", "Error de validación", MessageBoxButtons.OK);
                            this.txtCP.Focus();
                            return false;
                        }
                    }

                    temporal = this.txtTelefono.Text;
                    // Teléfono, Móvil and Fax follow the same rule: they may be empty, but
                    // otherwise need at least 6 characters, all digits or spaces. Spaces count
                    // toward the 6, so "12 34 5" passes.
                    if(temporal != "")
                    {
                        if(temporal.Length < 6)
                        {
                            MessageBox.Show("El campo 'Téléfono' debe tener un mínimo de 6 dígitos numéricos", "Error de validación", MessageBoxButtons.OK);
                            this.txtTelefono.Focus();
                            return false;
                        }

                        if(!this.isPhone(temporal))
                        {
                            MessageBox.Show("El campo 'Teléfono' debe ser válido (números/espacios)", "Error de validación", MessageBoxButtons.OK);
                            this.txtTelefono.Focus();
                            return false;
                        }
                    }

                    temporal = this.txtMovil.Text;
                    if(temporal != "")
                    {
                        if(temporal.Length < 6)
                        {
                            MessageBox.Show("El campo 'Móvil' debe tener un mínimo de 6 dígitos numéricos", "Error de validación", MessageBoxButtons.OK);
                            this.txtMovil.Focus();
                            return false;
                        }

                        if(!this.isPhone(temporal))
                        {
                            MessageBox.Show("El campo 'Móvil' debe ser válido (números/espacios)", "Error de validación", MessageBoxButtons.OK);
                            this.txtMovil.Focus();
                            return false;
                        }
                    }

                    temporal = this.txtFax.Text;
                    if(temporal != "")
                    {
                        if(temporal.Length < 6)
                        {
                            MessageBox.Show("El campo 'Fax' debe tener un mínimo de 6 dígitos numéricos", "Error de validación", MessageBoxButtons.OK);
                            this.txtFax.Focus();
                            return false;
                        }

                        if(!this.isPhone(temporal))
                        {
                            MessageBox.Show("El campo 'Fax' debe ser válido (números/espacios)", "Error de validación", MessageBoxButtons.OK);
                            this.txtFax.Focus();
                            return false;
                        }
                    }
                    // ok is never changed above, so reaching this line always means every check
                    // passed.
                    return ok;
                }
            #endregion

            #region btnGuardar_Click
                private void btnGuardar_Click(object sender, EventArgs e)
                {
                    bool ok = true;
                    DatosManager dm = new DatosManager();
                    string sql_error = "";
                    string sql = "";

                    // This runs before validate, so an empty postal code is validated and saved as
                    // 0, the value loadForm shows as blank. Because it runs before validate's
                    // trim, a box holding only spaces is not turned into "0".
                    if(this.txtCP.Text == "")
                    {
                        this.txtCP.Text = "0";
                    }

                    if(this.validate())
                    {
                        // A mode that is neither creation nor edit leaves ok true, so the form
                        // closes without writing anything.
                        if(this.modo == Constants.MODO_CREACION)
                        {
                            
                            int newId = 0;
                            try
                            {
                                // The new id is one more than the highest existing id; for
                                // example, with ids 1, 2 and 5 the next is 6. On an empty table
                                // max() gives NULL, which comes back null or empty, and the id
                                // starts at 1.
                                sql = "select max(id_empresa)+1 from EMPRESAS";
                                sql_error = dm.getUniqueValue(sql);
                                if(sql_error == null || sql_error == "")
                                {
                                    newId = 1;
                                }
                                else
                                {
                                    // The text returned by the query is turned into an int. A
                                    // value that cannot be parsed throws into the catch below and
                                    // nothing is inserted.
                                    newId = (int)new Int32Converter().ConvertFromString(sql_error);
                                }
                                // The column list and the values must stay in the same order. Text
                                // goes through escapeText inside quotes. Combo selections, the
                                // postal code and the spinner values are embedded without quotes.
                                // borrado is always inserted as 0. The logo is stored as the file
                                // path chosen in the dialog.
                                sql = "insert into empresas " +
                                        "(id_empresa, nombre, cif, direccion, poblacion, id_provincia, id_pais, cp, telefono, " +
                                            "movil, fax, email, web, descuento, desc_descuento, impuesto, desc_impuesto, num_presupuesto, " +
                                            "num_factura, notas_presupuestos, notas_facturas, observaciones, borrado, logo) " +
                                            "values (" + newId + ", " +
                                                    "'" + this.escapeText(this.txtNombre.Text) + "', " +
                                                    "'" + this.escapeText(this.txtCif.Text) + "', " +
                                                    "'" + this.escapeText(this.txtDireccion.Text) + "', " +
                                                    "'" + this.escapeText(this.txtPoblacion.Text) + "', " +
                                                    this.cboProvincias.SelectedValue +", " +
                                                    this.cboPaises.SelectedValue + ", " +
                                                    long.Parse(this.txtCP.Text) + ", " +
                                                    "'" + this.escapeText(this.txtTelefono.Text) + "', " +
                                                    "'" + this.escapeText(this.txtMovil.Text) + "', " +
                                                    "'" + this.escapeText(this.txtFax.Text) + "', " +
                                                    "'" + this.escapeText(this.txtEmail.Text) + "', " +
                                                    "'" + this.escapeText(this.txtWeb.Text) + "', " +
                                                    Tools.convertDecimalValue("" + this.nupDescuento.Value) + ", " +
                                                    "'" + this.escapeText(this.txtDescDescuento.Text) + "', " +
                                                    Tools.convertDecimalValue("" + this.nupImpuesto.Value) + ", " +
                                                    "'" + this.escapeText(this.txtDescImpuesto.Text) + "', " +
                                                    this.nupNumPresupuesto.Value + ", " +
                                                    this.nupNumFactura.Value + ", " +
                                                    "'" + this.escapeText(this.txtNotaPresupuestos.Text) + "', " +
                                                    "'" + this.escapeText(this.txtNotaFacturas.Text) + "', " +
                                                    "'" + this.escapeText(this.txtObservaciones.Text) + "', " +
                                                    "0, '" + this.escapeText(this.txtLogo.Text) + "')";
                                // executeNonQuery's result is treated as an error text; an empty
                                // string counts as success, and anything else keeps the dialog
                                // open.
                                sql_error = dm.executeNonQuery(sql);
                                if(sql_error.Length > 0)
                                {
                                    MessageBox.Show("No se ha podido crear la empresa: " + sql_error, "Error de creación", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    ok = false;
                                }
                            }
                            catch(Exception ex)
                            {
                                MessageBox.Show("Error al crear la empresa: " + ex.Message, "Error de creación", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                ok = false;
                            }
                        }
                        else if (this.modo == Constants.MODO_EDICION)
                        {
                            try
                            {
                                // Rewrites every editable column of the loaded row but leaves
                                // id_empresa and borrado unchanged. The WHERE clause uses the same
                                // parsed id that loadForm read from.
                                sql = "update empresas set " +
                                            "nombre='" + this.escapeText(this.txtNombre.Text) + "', " +
                                            "cif='" + this.escapeText(this.txtCif.Text) + "', " +
                                            "direccion='" + this.escapeText(this.txtDireccion.Text) + "', " +
                                            "poblacion='" + this.escapeText(this.txtPoblacion.Text) + "', " +
                                            "id_provincia=" + this.cboProvincias.SelectedValue + ", " +
                                            "id_pais=" + this.cboPaises.SelectedValue + ", " +
                                            "cp=" + long.Parse(this.txtCP.Text) + ", " +
                                            "telefono='" + this.escapeText(this.txtTelefono.Text) + "', " +
                                            "movil='" + this.escapeText(this.txtMovil.Text) + "', " +
                                            "fax='" + this.escapeText(this.txtFax.Text) + "', " +
                                            "email='" + this.escapeText(this.txtEmail.Text) + "', " +
                                            "web='" + this.escapeText(this.txtWeb.Text) + "', " +
                                            "descuento=" + Tools.convertDecimalValue("" + nupDescuento.Value) + ", " +
                                            "desc_descuento='" + this.escapeText(this.txtDescDescuento.Text) + "', " +
                                            "impuesto=" + Tools.convertDecimalValue("" + nupImpuesto.Value) + ", " +
                                            "desc_impuesto='" + this.escapeText(this.txtDescImpuesto.Text) + "', " +
                                            "num_presupuesto=" + nupNumPresupuesto.Value + ", " +
                                            "num_factura=" + nupNumFactura.Value + ", " +
                                            "notas_presupuestos='" + this.escapeText(this.txtNotaPresupuestos.Text) + "', " +
                                            "notas_facturas='" + this.escapeText(this.txtNotaFacturas.Text) + "', " +
                                            "observaciones='" + this.escapeText(this.txtObservaciones.Text) + "', " +
                                            "logo='" + this.escapeText(this.txtLogo.Text) + "' " +
                                        "where " +
                                            "id_empresa=" + long.Parse(this.id_empresa);
                                sql_error = dm.executeNonQuery(sql);
                                if(sql_error.Length > 0)
                                {
                                    MessageBox.Show("No se podido modificar los datos de la empresa: " + sql_error, "Error de modificación", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    ok = false;
                                }
                            }
                            catch(Exception ex)
                            {
                                MessageBox.Show("Error al modificar los datos de la empresa: " + ex.Message, "Error de modificación", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                ok = false;
                            }
                        }
                    }
                    else
                    {
                        // Failed validation only keeps the form open; validate has already shown
                        // its message and moved the focus.
                        ok = false;
                    }
                    // The DatosManager is released on every path, and the form closes only when ok
                    // is still true. After an error the user can correct the fields and press
                    // Guardar again.
                    dm.dispose();
                    if (ok)
                    {
                        this.Close();
                    }              
                }
            #endregion

            #region btnBuscarLogo_Click
                /// <summary>
                /// txtLogo is disabled in the designer, so this dialog is the only way to change
                /// the logo path. The path is stored as chosen, and the image file itself is not
                /// read here.
                /// </summary>
                private void btnBuscarLogo_Click(object sender, EventArgs e)
                {
                    OpenFileDialog open = new OpenFileDialog();

                    open.InitialDirectory = "C:\\";
                    open.Filter = "Imágenes (*.jpg,*.jpeg,*.png,*.gif)|*.jpg;*.jpeg;*.png;*.gif";
                    open.RestoreDirectory = true;
                    // If the user cancels, the previous path stays. RestoreDirectory puts the
                    // process's current directory back after the dialog closes.
                    if (open.ShowDialog() == DialogResult.OK)
                    {
                        this.txtLogo.Text = open.FileName;
                    }
                    open.Dispose();
                }
            #endregion
        #endregion
    }
}
