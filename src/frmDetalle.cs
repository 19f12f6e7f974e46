/*
 * A dialog that creates or edits one entry row in the ENTRADAS_PRESUPUESTO or ENTRADAS_FACTURA
 * SQLite table. Each constructor sets the mode and calls inicio, which picks the table and key
 * column from destino and fills the unit combo; in edit mode, loadForm then copies the saved row
 * into the controls. Leaving any numeric field recomputes the total from quantity and price.
 * Guardar inserts a row with the next entry number or updates the existing row, and it closes the
 * form only on success. Producto passes the price and text through the public fields to
 * frmAddProducto and copies them back afterwards.
 */
using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LanriZo
{
    public class frmDetalle : Form
    {
        private IContainer components;
        private Label lblTitConcepto;
        private Label lblCantidad;
        private NumericUpDown numCantidad;
        private ComboBox cboUnidad;
        private Button btnSalir;
        private NumericUpDown numPrecio;
        private Label lblPrecio;
        private NumericUpDown numTotal;
        private Label lblTotal;
        private Label lblConcepto;
        private TextBox txtConcepto;
        private Label lblResto;
        private Button btnGuardar;
        private Button btnProducto;

        /// <summary>
        /// The parent row's key value, matched against the clave column in every query.
        /// </summary>
        private String id;
        private String id_empresa;
        /// <summary>
        /// Set to -1 in creation mode; in edit mode it is the entry number that loadForm reads and
        /// the update targets.
        /// </summary>
        private String id_entrada;
        /// <summary>
        /// Compared in inicio with Constants.PRESUPUESTO and Constants.FACTURA; any other value
        /// leaves tabla and clave null, so they concatenate as empty text into the SQL.
        /// </summary>
        private char destino;
        private string tabla;
        private string clave; // id_factura, id_presupuesto
        /// <summary>
        /// Decides what Guardar does: MODO_CREACION inserts a row, and any other value updates one.
        /// </summary>
        private char modo;

        /// <summary>
        /// Exchange slots with frmAddProducto: btnProducto_Click fills them before the dialog opens
        /// and writes whatever they hold afterwards into the price and text controls.
        /// </summary>
        public decimal iPrecio;
        public string iProducto;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The three NumericUpDown fields each show two decimals, with Minimum set to the negative
        /// of Maximum, and each one recomputes the total on Leave; typing in the text box refreshes
        /// the remaining-characters label.
        /// </summary>
        private void InitializeComponent()
        {
            lblTitConcepto = new Label();
            lblCantidad = new Label();
            numCantidad = new NumericUpDown();
            cboUnidad = new ComboBox();
            numPrecio = new NumericUpDown();
            lblPrecio = new Label();
            numTotal = new NumericUpDown();
            lblTotal = new Label();
            lblConcepto = new Label();
            txtConcepto = new TextBox();
            lblResto = new Label();
            btnGuardar = new Button();
            btnSalir = new Button();
            btnProducto = new Button();
            numCantidad.BeginInit();
            numPrecio.BeginInit();
            numTotal.BeginInit();
            SuspendLayout();
            // 
            // lblTitConcepto
            // 
            lblTitConcepto.AutoSize = true;
            lblTitConcepto.Dock = DockStyle.Top;
            lblTitConcepto.Font = new Font("Verdana", 24F, FontStyle.Bold, GraphicsUnit.Point, (Byte)0);
            lblTitConcepto.Location = new Point(0, 0);
            lblTitConcepto.Name = "lblTitConcepto";
            lblTitConcepto.Size = new Size(184, 38);
            lblTitConcepto.TabIndex = 0;
            lblTitConcepto.Text =  "Concepto";
            // 
            // lblCantidad
            // 
            lblCantidad.AutoSize = true;
            lblCantidad.Location = new Point(12, 52);
            lblCantidad.Name = "lblCantidad";
            lblCantidad.Size = new Size(73, 16);
            lblCantidad.TabIndex = 1;
            lblCantidad.Text = "Cantidad";
            // 
            // numCantidad
            // 
            numCantidad.DecimalPlaces = 2;
            numCantidad.Font = new Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (Byte)0);
            numCantidad.Increment = new Decimal(new Int32[] { 1, 0, 0, 131072 });
            numCantidad.Location = new Point(91, 50);
            numCantidad.Maximum = new Decimal(new Int32[] { 1410065407, 2, 0, 0 });
            numCantidad.Minimum = new Decimal(new Int32[] { 1410065407, 2, 0, Int32.MinValue });
            numCantidad.Name = "numCantidad";
            numCantidad.Size = new Size(120, 23);
            numCantidad.TabIndex = 2;
            numCantidad.TextAlign = HorizontalAlignment.Right;
            numCantidad.Leave += new EventHandler(numCantidad_Leave);
            // 
            // cboUnidad
            // 
            cboUnidad.DropDownStyle = ComboBoxStyle.DropDownList;
            cboUnidad.Font = new Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (Byte)0);
            cboUnidad.FormattingEnabled = true;
            cboUnidad.Location = new Point(217, 49);
            cboUnidad.Name = "cboUnidad";
            cboUnidad.Size = new Size(121, 24);
            cboUnidad.TabIndex = 3;
            // 
            // numPrecio
            // 
            numPrecio.DecimalPlaces = 2;
            numPrecio.Font = new Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (Byte)0);
            numPrecio.Increment = new Decimal(new Int32[] { 1, 0, 0, 131072 });
            numPrecio.Location = new Point(91, 79);
            numPrecio.Maximum = new Decimal(new Int32[] { 1410065407, 2, 0, 0 });
            numPrecio.Minimum = new Decimal(new Int32[] { 1410065407, 2, 0, Int32.MinValue });
            numPrecio.Name = "numPrecio";
            numPrecio.Size = new Size(120, 23);
            numPrecio.TabIndex = 5;
            numPrecio.TextAlign = HorizontalAlignment.Right;
            numPrecio.Leave += new EventHandler(numPrecio_Leave);
            // 
            // lblPrecio
            // 
            lblPrecio.AutoSize = true;
            lblPrecio.Location = new Point(12, 81);
            lblPrecio.Name = "lblPrecio";
            lblPrecio.Size = new Size(53, 16);
            lblPrecio.TabIndex = 4;
            lblPrecio.Text = "Precio";
            // 
            // numTotal
            // 
            numTotal.DecimalPlaces = 2;
            numTotal.Font = new Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (Byte)0);
            numTotal.Increment = new Decimal(new Int32[] { 1, 0, 0, 131072 });
            numTotal.Location = new Point(91, 108);
            numTotal.Maximum = new Decimal(new Int32[] { 1410065407, 2, 0, 0 });
            numTotal.Minimum = new Decimal(new Int32[] { 1410065407, 2, 0, Int32.MinValue });
            numTotal.Name = "numTotal";
            numTotal.Size = new Size(120, 23);
            numTotal.TabIndex = 7;
            numTotal.TextAlign = HorizontalAlignment.Right;
            numTotal.Leave += new EventHandler(numTotal_Leave);
            // 
            // lblTotal
            // 
            lblTotal.AutoSize = true;
            lblTotal.Location = new Point(12, 110);
            lblTotal.Name = "lblTotal";
            lblTotal.Size = new Size(44, 16);
            lblTotal.TabIndex = 6;
            lblTotal.Text = "Total";
            // 
            // lblConcepto
            // 
            lblConcepto.AutoSize = true;
            lblConcepto.Location = new Point(12, 140);
            lblConcepto.Name = "lblConcepto";
            lblConcepto.Size = new Size(77, 16);
            lblConcepto.TabIndex = 8;
            lblConcepto.Text = "Concepto";
            // 
            // txtConcepto
            // 
            txtConcepto.Font = new Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (Byte)0);
            txtConcepto.Location = new Point(91, 139);
            txtConcepto.Multiline = true;
            txtConcepto.Name = "txtConcepto";
            txtConcepto.ScrollBars = ScrollBars.Vertical;
            txtConcepto.Size = new Size(395, 136);
            txtConcepto.TabIndex = 10;
            txtConcepto.TextChanged += new EventHandler(txtConcepto_TextChanged);
            // 
            // lblResto
            // 
            lblResto.AutoSize = true;
            lblResto.Font = new Font("Verdana", 6F, FontStyle.Regular, GraphicsUnit.Point, (Byte)0);
            lblResto.Location = new Point(30, 159);
            lblResto.Name = "lblResto";
            lblResto.Size = new Size(38, 10);
            lblResto.TabIndex = 9;
            lblResto.Text = "(32767)";
            // 
            // btnGuardar
            // 
            btnGuardar.Image = global::LanriZo.Properties.Resources.Write;
            btnGuardar.ImageAlign = ContentAlignment.MiddleLeft;
            btnGuardar.Location = new Point(91, 281);
            btnGuardar.Name = "btnGuardar";
            btnGuardar.Size = new Size(105, 41);
            btnGuardar.TabIndex = 11;
            btnGuardar.Text = "Guardar";
            btnGuardar.TextAlign = ContentAlignment.MiddleRight;
            btnGuardar.UseVisualStyleBackColor = true;
            btnGuardar.Click += new EventHandler(btnGuardar_Click);
            // 
            // btnSalir
            // 
            btnSalir.Image = global::LanriZo.Properties.Resources.Cancel;
            btnSalir.ImageAlign = ContentAlignment.MiddleLeft;
            btnSalir.Location = new Point(401, 281);
            btnSalir.Name = "btnSalir";
            btnSalir.Size = new Size(85, 41);
            btnSalir.TabIndex = 13;
            btnSalir.Text = "Salir";
            btnSalir.TextAlign = ContentAlignment.MiddleRight;
            btnSalir.UseVisualStyleBackColor = true;
            btnSalir.Click += new EventHandler(btnSalir_Click);
            // 
            // btnProducto
            // 
            btnProducto.Image = global::LanriZo.Properties.Resources.icon_product;
            btnProducto.ImageAlign = ContentAlignment.MiddleLeft;
            btnProducto.Location = new Point(202, 281);
            btnProducto.Name = "btnProducto";
            btnProducto.Size = new Size(122, 41);
            btnProducto.TabIndex = 12;
            btnProducto.Text = "Producto...";
            btnProducto.TextAlign = ContentAlignment.MiddleRight;
            btnProducto.UseVisualStyleBackColor = true;
            btnProducto.Click += new EventHandler(btnProducto_Click);
            // 
            // frmDetalle
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(498, 325);
            ControlBox = false;
            Controls.Add(btnProducto);
            Controls.Add(btnGuardar);
            Controls.Add(lblResto);
            Controls.Add(txtConcepto);
            Controls.Add(lblConcepto);
            Controls.Add(numTotal);
            Controls.Add(lblTotal);
            Controls.Add(numPrecio);
            Controls.Add(lblPrecio);
            Controls.Add(btnSalir);
            Controls.Add(cboUnidad);
            Controls.Add(numCantidad);
            Controls.Add(lblCantidad);
            Controls.Add(lblTitConcepto);
            Font = new Font("Verdana", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (Byte)0);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Margin = new Padding(4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmDetalle";
            Opacity = 0.9D;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            numCantidad.EndInit();
            numPrecio.EndInit();
            numTotal.EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        /// <summary>
        /// Creation mode: no entry exists yet, so id_entrada holds -1 and no row is loaded.
        /// </summary>
        public frmDetalle(char destino, string id, string id_empresa)
        {
            this.destino = destino;
            this.id = id;
            this.id_empresa = id_empresa;
            this.id_entrada = "-1";
            this.modo = Constants.MODO_CREACION;
            InitializeComponent();
            inicio();
        }
        /// <summary>
        /// Edit mode: loadForm must run after inicio, because its query needs tabla and clave and
        /// selecting the unit needs the combo already filled.
        /// </summary>
        public frmDetalle(char destino, string id, string id_empresa, string id_entrada)
        {
            this.destino = destino;
            this.id = id;
            this.id_empresa = id_empresa;
            this.id_entrada = id_entrada;
            this.modo = Constants.MODO_EDICION;

            InitializeComponent();
            inicio();
            loadForm();
        }
        private void inicio()
        {
            if (destino == Constants.PRESUPUESTO)
            {
                this.tabla = "ENTRADAS_PRESUPUESTO";
                this.clave = "id_presupuesto";
            }
            else if (destino == Constants.FACTURA)
            {
                this.tabla = "ENTRADAS_FACTURA";
                this.clave = "id_factura";
            }
            // Units come from TIPO_UNIDAD ordered by description; loadForm later selects a unit by
            // matching this description text.
            DatosManager datos = new DatosManager();
            datos.loadCombo(cboUnidad, "select id_unidad, descripcion from TIPO_UNIDAD order by descripcion");
            datos.dispose();
        }
        private void loadForm()
        {
            DatosManager datos = new DatosManager();
            SQLiteDataReader rdr = null;
            try
            {
                string sql = "SELECT a.unidades, a.id_unidad, b.descripcion, a.precio, a.concepto, a.total from " + this.tabla + " as a, TIPO_UNIDAD as b " +
                    "where a.id_unidad=b.id_unidad and a." + this.clave + "=" + id + " and a.id_empresa=" +
                    id_empresa + " and id_entrada=" + id_entrada;
                // Read() runs without its result being checked; with no row, the indexer throws
                // and the catch shows the error and disables Guardar.
                rdr = datos.executeReader(sql);

                // Solo leemos una línea
                rdr.Read();

                // The casts below unbox the column values, so each value must be boxed as float;
                // any other type throws and ends in the catch, while an empty (null) value becomes
                // 0.
                float fValue;
                decimal dValue;

                // unidades
                if (rdr[0].ToString() != "")
                    fValue = (float)rdr[0];
                else
                    fValue = 0;

                // new decimal(float) rounds to about seven significant digits, so 12.5f gives
                // 12.5m; setting Value outside the control's Minimum or Maximum throws.
                dValue = new decimal(fValue);
                this.numCantidad.Value = dValue;

                // FindString returns the first item whose text begins with the stored description,
                // or -1, which leaves no unit selected.
                this.cboUnidad.SelectedIndex = cboUnidad.FindString((string)rdr[2]);

                // precio
                if (rdr[3].ToString() != "")
                    fValue = (float)rdr[3];
                else
                    fValue = 0;
                dValue = new decimal(fValue);
                this.numPrecio.Value = dValue;

                // A null concepto arrives as DBNull, so this string cast throws and the catch
                // runs.
                this.txtConcepto.Text = (string)rdr[4];

                // total
                if (rdr[5].ToString() != "")
                    fValue = (float)rdr[5];
                else
                    fValue = 0;
                dValue = new decimal(fValue);
                this.numTotal.Value = dValue;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception message: " + ex.Message);
                // Guardar escribiría los valores por defecto sobre la línea guardada
                MessageBox.Show("No se ha podido cargar el concepto: " + ex.Message,
                    "Error de carga", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.btnGuardar.Enabled = false;
            }
            // The reader is closed after the try/catch, so it is released whether or not loading
            // succeeded.
            if (rdr != null)
                rdr.Close();
            rdr = null;
            datos.dispose();
        }
        // --------------------------------- Botones y métodos auxiliares
        private void calcularTotal()
        {
            decimal cantidad;
            decimal precio;
            decimal total;

            // Solo se calcula el total si se han introducido cantidad y precio
            cantidad = numCantidad.Value;
            precio = numPrecio.Value;
            total = numTotal.Value;
            // Example: cantidad 3 and precio 2.50 set total to 7.50; if either one is 0, the total
            // is left unchanged, so a total typed by hand is kept.
            if (cantidad != 0 && precio != 0)
            {
                total = cantidad * precio;
                this.numTotal.Value = total;
            }
        }
        /// <summary>
        /// All three Leave handlers recompute, so a total edited by hand is overwritten on leaving
        /// any field whenever quantity and price are both non-zero.
        /// </summary>
        private void numCantidad_Leave(object sender, EventArgs e)
        {
            calcularTotal();
        }
        private void numPrecio_Leave(object sender, EventArgs e)
        {
            calcularTotal();
        }
        private void numTotal_Leave(object sender, EventArgs e)
        {
            calcularTotal();
        }
        private void txtConcepto_TextChanged(object sender, EventArgs e)
        {
            // Shows how many characters remain out of 32767: with 10 characters typed the label
            // reads (32757).
            this.lblResto.Text = "(" + (32767 - txtConcepto.Text.Length) + ")";
        }
        private void btnGuardar_Click(object sender, EventArgs e)
        {
            // Recomputing first makes the stored total equal quantity times price whenever both
            // are non-zero.
            calcularTotal();
            bool returnValue = true;

            DatosManager datos = new DatosManager();
            string err = "";
            if (this.modo == Constants.MODO_CREACION)
            {
                int id = 0;
                try
                {
                    // The next entry number is max(id_entrada)+1 within this parent and company,
                    // so existing entries 1 to 4 give 5; a null or empty result means there are no
                    // rows, and numbering starts at 1.
                    err = datos.getUniqueValue("select max(id_entrada)+1 from " + this.tabla +
                        " WHERE " + this.clave + "=" + this.id + " and id_empresa=" +  this.id_empresa);
                    if (err == null || err == "")
                        id = 1;
                    else
                        id = (int)(new Int32Converter().ConvertFromString(err));
                    decimal cantidad, precio, total;
                    string v_cantidad = "null", v_precio = "null", v_total = "null", v_unidad;
                    cantidad = this.numCantidad.Value;
                    precio = this.numPrecio.Value;
                    total = this.numTotal.Value;
                    v_unidad = cboUnidad.SelectedValue + "";
                    // A zero quantity, price or total is written as SQL null rather than 0, and
                    // loadForm reads a null back as 0.
                    if (cantidad != 0)
                        v_cantidad = Tools.convertDecimalValue("" + cantidad) + "";
                    if (precio != 0)
                        v_precio = Tools.convertDecimalValue("" + precio) + "";
                    if (total != 0)
                        v_total = Tools.convertDecimalValue("" + total) + "";
                    // Single quotes in the text are doubled so the SQL string literal stays
                    // intact; numeric values go through Tools.convertDecimalValue first.
                    err = datos.executeNonQuery("insert into " + this.tabla +
                        " (" + this.clave + ", id_empresa, id_entrada, unidades, id_unidad, concepto, precio, total) values (" +
                        this.id + ", " + this.id_empresa + ", " + id + ", " + v_cantidad + ", " + v_unidad +
                        ", '" + txtConcepto.Text.Replace("'", "''") + "', " + v_precio + ", " + v_total + ")");

                    // Any non-empty string returned by executeNonQuery is treated as the error
                    // message.
                    if (err.Length > 0)
                    {
                        MessageBox.Show("Hubo un problema al crear el concepto.\n" + err,
                            "Error de creación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        returnValue = false;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Hubo un problema al crear el concepto: " + ex.Message,
                        "Error de creación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    returnValue = false;
                }
            }
            else
            {
                try
                {
                    decimal cantidad, precio, total;
                    string v_cantidad = "null", v_precio = "null", v_total = "null", v_unidad;
                    cantidad = this.numCantidad.Value;
                    precio = this.numPrecio.Value;
                    total = this.numTotal.Value;
                    v_unidad = cboUnidad.SelectedValue + "";
                    if (cantidad != 0)
                        v_cantidad = Tools.convertDecimalValue("" + cantidad) + "";
                    if (precio != 0)
                        v_precio = Tools.convertDecimalValue("" + precio) + "";
                    if (total != 0)
                        v_total = Tools.convertDecimalValue("" + total) + "";

                    // Updates only the row matching the parent key, company and id_entrada, using
                    // the same null-for-zero values as the insert.
                    err = datos.executeNonQuery("update " + this.tabla +
                        " set unidades=" + v_cantidad + ", id_unidad=" + v_unidad + ", concepto='" + txtConcepto.Text.Replace("'", "''") +
                        "', precio=" + v_precio + ", total=" + v_total +
                        " where " + this.clave + "=" + this.id + " and id_empresa=" + this.id_empresa +
                        " and id_entrada=" + this.id_entrada);

                    if (err.Length > 0)
                    {
                        MessageBox.Show("Hubo un problema al modificar el concepto.\n" + err,
                            "Error de modificación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            returnValue = false;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Hubo un problema al modificar el concepto: " + ex.Message,
                        "Error de modificación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    returnValue = false;
                }
            }
            // After any failure the form stays open so the entry can be corrected and saved again;
            // it closes only when returnValue is still true.
            datos.dispose();
            if (returnValue)
                Close();
        }
        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void btnProducto_Click(object sender, EventArgs e)
        {
            // Sin elegir producto se vuelven a escribir el precio y el concepto tecleados
            this.iPrecio = numPrecio.Value;
            this.iProducto = txtConcepto.Text;
            // The dialog receives this form and blocks until it closes; iPrecio and iProducto,
            // whatever they then hold, are copied into the price and text controls.
            frmAddProducto frm = new frmAddProducto(this);
            frm.ShowDialog();
            frm.Dispose();
            numPrecio.Value = this.iPrecio;
            txtConcepto.Text = this.iProducto;
        }
    }//  class
}
