/*
 * Lets the user fold another unpaid invoice of the same id_empresa and id_cliente into the current
 * one. The constructor lists those invoices in cboFactura, newest first. On confirmation, one
 * transaction marks the chosen invoice as paid. It then appends to the current invoice a single
 * line whose total is the chosen invoice's line sum adjusted by its tax and discount percentages,
 * and commits, or rolls back on any error.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SQLite;

namespace LanriZo
{
    public partial class frmAddFactura : Form
    {
        /// <summary>
        /// Set once in the constructor and used by every query to pick the current invoice and the
        /// company and client.
        /// </summary>
        private string id_factura, id_empresa, id_cliente;

        public frmAddFactura(string id_factura, string id_empresa, string id_cliente)
        {
            InitializeComponent();
            this.id_factura = id_factura;
            this.id_empresa = id_empresa;
            this.id_cliente = id_cliente;

            load_facturas_disponibles();
        }

        /// <summary>
        /// Renders a value as a SQL integer literal: anything that parses as a long becomes its
        /// digits, e.g. "0042" becomes 42. Anything else, including a null selection, becomes NULL,
        /// which no = or &lt;&gt; comparison matches.
        /// </summary>
        private static string sqlId(object value)
        {
            long id;
            if (long.TryParse(Convert.ToString(value), out id))
                return id.ToString();
            return "NULL";
        }

        private void load_facturas_disponibles()
        {
            DatosManager dm = new DatosManager();
            SQLiteDataReader dr = null;
            try
            {
                // Leaves out the current invoice and any invoice already paid, so an invoice
                // marked by btnGuardar_Click is no longer offered.
                string sql = "select id_factura, fecha from FACTURAS where id_empresa=" + sqlId(id_empresa) + " and id_cliente=" + sqlId(id_cliente) + " and id_factura<>" + sqlId(id_factura) + " and pagado=0  order by fecha desc";
                dr = dm.executeReader(sql);
                DataTable dt = new DataTable("Datos");
                dt.Columns.Add("id_factura");
                dt.Columns.Add("titulo");
                while (dr.Read())
                {
                    DataRow row = dt.NewRow();
                    row["id_factura"] = (Int64)dr[0];
                    // The title shows the id and fecha, parsed as a date and printed in the
                    // current culture's short date pattern.
                    row["titulo"] = "Factura nº " + (Int64)dr[0] + " - " + String.Format("{0:d}", DateTime.Parse(dr[1].ToString()));
                    dt.Rows.Add(row);
                }
                // ValueMember makes SelectedValue the id that btnGuardar_Click passes through
                // sqlId.
                cboFactura.DataSource = dt;
                cboFactura.ValueMember = "id_factura";
                cboFactura.DisplayMember = "titulo";

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception message: " + ex.Message);
                MessageBox.Show("No se han podido cargar las facturas: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            if (dr != null)
            {
                dr.Close();
                dr.Dispose();
                GC.SuppressFinalize(dr);
            }
            dm.dispose();
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            DialogResult answer = MessageBox.Show("¿Está seguro de querer añadir la factura nº '" + cboFactura.SelectedValue + "' a la factura actual? Esta operación marcará esta factura como pagada al estar incluida en una nueva factura y es irreversible.", "Agregar factura", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (answer == DialogResult.Yes)
            {
                DatosManager dm = new DatosManager();
                SQLiteDataReader dr = null;
                string sql = "";
                bool success = true;
                try
                {
                    // Todo en una transacción: la factura sólo queda pagada si su línea se añade
                    dm.executeNonQuery("begin transaction");
                    //Marcamos la factura añadida como pagada
                    sql = "update FACTURAS set pagado=1 where id_factura=" + sqlId(cboFactura.SelectedValue) + " and id_empresa=" + sqlId(id_empresa);
                    // A non-empty result is error text; throwing sends it to the catch, which
                    // clears success so the update is rolled back.
                    sql = dm.executeNonQuery(sql);
                    if (sql.Length > 0)
                        throw new Exception(sql);

                    //Creamos una nueva entrada en la factura actual con sólo el concepto y el total
                    sql = "select max(id_entrada)+1 from ENTRADAS_FACTURA WHERE id_factura=" + sqlId(id_factura) + " and id_empresa=" + sqlId(id_empresa);
                    string id_entrada_max = dm.getUniqueValue(sql);
                    // Sin líneas todavía, max()+1 viene vacío: es la línea 1, como en frmDetalle
                    if (id_entrada_max == "")
                        id_entrada_max = "1";
                    double suma = 0;
                    double sumaDescuento = 0;
                    double sumaImpuesto = 0;
                    sql = "select sum(total) from ENTRADAS_FACTURA where id_factura = " + sqlId(cboFactura.SelectedValue) + " and id_empresa=" + sqlId(id_empresa);
                    string value_str = dm.getUniqueValue(sql);
                    if(value_str == "")
                        suma = 0;
                    else
                        suma = Double.Parse(value_str);

                    sql = "select descuento, impuesto from FACTURAS where id_factura=" + sqlId(cboFactura.SelectedValue) + " and id_empresa=" + sqlId(id_empresa);
                    dr = dm.executeReader(sql);
                    double valorDR = 0;
                    dr.Read();
                    if (dr[0].GetType().ToString() == "System.DBNull")
                        valorDR = 0;
                    else
                        valorDR = Double.Parse(dr[0].ToString());
                    // descuento and impuesto are percentages of the chosen invoice's line sum, and
                    // a NULL counts as 0.
                    sumaDescuento = (valorDR * suma) / 100;
                    if (dr[1].GetType().ToString() == "System.DBNull")
                        valorDR = 0;
                    else
                        valorDR = Double.Parse(dr[1].ToString());
                    dr.Close();
                    sumaImpuesto = (valorDR * suma) / 100;

                    // The new line holds only a concept naming the added invoice and a total; e.g.
                    // a sum of 200 with impuesto 21 and descuento 10 gives 200 + 42 - 20 = 222.
                    sql = "insert into ENTRADAS_FACTURA (id_factura, id_empresa, id_entrada, unidades, id_unidad, concepto, precio, total) values (" + sqlId(id_factura) + ", " + sqlId(id_empresa) + ", " + id_entrada_max + ", null, 0, '[ Factura nº " + sqlId(cboFactura.SelectedValue) + " ]', null, " + Tools.convertDecimalValue("" + (suma + sumaImpuesto - sumaDescuento)) + ")";
                    sql = dm.executeNonQuery(sql);
                    // An insert error is shown here instead of thrown, but it still clears success
                    // so the paid flag set above is rolled back.
                    if (sql.Length > 0)
                    {
                        MessageBox.Show("La factura no pudo ser agregada: " + sql, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        success = false;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error al agrupar la factura: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    success = false;
                }
                if (dr != null)
                {
                    dr.Close();
                    dr.Dispose();
                    GC.SuppressFinalize(dr);
                }
                // Commits only when success survived every step, otherwise rolls back; the form
                // stays open after a failure.
                dm.executeNonQuery(success ? "commit" : "rollback");
                dm.dispose();
                if (success)
                    this.Close();
            }
        }
    }
}
