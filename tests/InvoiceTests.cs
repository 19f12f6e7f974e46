/*
 * Exercises the invoice forms on the company, client and unit from QuoteTests, plus one payment
 * type. Tests insert FACTURAS and ENTRADAS_FACTURA rows directly, open frmFactura, frmAddFactura,
 * frmDetalle or the main window, and click handlers by name. They check labels, enabled states,
 * messages and stored rows. Line dialogs are answered through OnModal with QuoteTests.FillLine,
 * and pages are counted with QuoteTests.PrintedPages.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace LanriZo.Tests
{
    /// <summary>
    /// Invoices: numbering, company defaults, lines and totals, adding another invoice, the paid
    /// lock and the printout.
    /// </summary>
    public class InvoiceTests : TestBase
    {
        /// <summary>
        /// xUnit runs this constructor before each test, so every test starts with these rows.
        /// </summary>
        public InvoiceTests()
        {
            QuoteTests.AddCompanyClientAndUnit();
            Exec("insert into PAGOS values (1, 'Transferencia')");
        }

        private static frmFactura Open(string id, string pagado)
        {
            frmFactura form = new frmFactura(id, "1", "1", new DateTime(2026, 12, 1).ToString(), pagado);
            form.Show();
            return form;
        }

        /// <summary>
        /// The values follow the table's column order: id, company 1, client 1, payment 1, a 30-day
        /// term, discount and its text, tax and its text, date, paid flag.
        /// </summary>
        private static void AddInvoice(int id, int pagado, int descuento, int impuesto)
        {
            Exec("insert into FACTURAS values (" + id + ", 1, 1, 1, 30, " + descuento + ", 'Dto.', " + impuesto + ", 'IVA', '2026-12-01T00:00:00', " + pagado + ")");
        }

        /// <summary>
        /// Discount, tax and tax text come from company 1's defaults. Saving creates invoice 4 and
        /// leaves num_factura at 4, so the counter holds the last number used.
        /// </summary>
        [Fact]
        public void NewInvoiceTakesCounterAndCompanyDefaults()
        {
            frmFactura form = new frmFactura();
            Assert.Equal(5m, Get<NumericUpDown>(form, "nupDescuento").Value);
            Assert.Equal(21m, Get<NumericUpDown>(form, "nupImpuesto").Value);
            Assert.Equal("IVA", Get<TextBox>(form, "txtDescImpuesto").Text);
            ComboBox pago = Get<ComboBox>(form, "cboPago");
            pago.SelectedIndex = pago.FindStringExact("Transferencia");
            Get<NumericUpDown>(form, "nupPlazo").Value = 30;
            Get<NumericUpDown>(form, "nupImpuesto").Value = 10;
            Click(form, "btnGuardar_Click");

            Assert.Equal(new[] { "Se ha creado con éxito la factura nº 4" }, Messages);
            Assert.Equal("4", Query("select num_factura from EMPRESAS"));
            Assert.Equal("1|1|30|5|10|0", Query("select id_cliente||'|'||id_pago||'|'||plazo||'|'||descuento||'|'||impuesto||'|'||pagado from FACTURAS where id_factura=4 and id_empresa=1"));
        }

        [Fact]
        public void TotalsFollowLines()
        {
            AddInvoice(4, 0, 5, 21);
            using (frmFactura form = Open("4", "False"))
            {
                Label total = Get<Label>(form, "lblTotal");
                Assert.Equal("TOTAL: " + String.Format("{0:0.00}", 0.0), total.Text);

                OnModal = QuoteTests.FillLine(2, "Horas", "Mano de obra", 40);
                Click(form, "btnNewEntrada_Click");
                OnModal = QuoteTests.FillLine(1, "", "Material", 20);
                Click(form, "btnNewEntrada_Click");
                Assert.Equal("Base imponible: " + String.Format("{0:0.00}", 100.0), Get<Label>(form, "lblBaseImponible").Text);
                Assert.Equal("Descuento: " + String.Format("{0:0.00}", 5.0), Get<Label>(form, "lblImporteDescuento").Text);
                Assert.Equal("Impuesto: " + String.Format("{0:0.00}", 21.0), Get<Label>(form, "lblImporteImpuesto").Text);
                Assert.Equal("TOTAL: " + String.Format("{0:0.00}", 116.0), total.Text);

                DataGridView grid = Get<DataGridView>(form, "dgvDetalle");
                QuoteTests.SelectLine(grid, "1");
                OnModal = QuoteTests.FillLine(1, "Horas", "Mano de obra", 40);
                Click(form, "btnEditEntrada_Click");
                Assert.Equal("TOTAL: " + String.Format("{0:0.00}", 69.6), total.Text);

                QuoteTests.SelectLine(grid, "2");
                Click(form, "btnDeleteEntrada_Click");
                Assert.Equal("TOTAL: " + String.Format("{0:0.00}", 46.4), total.Text);
                Assert.Equal(1, grid.Rows.Count);
            }
        }

        /// <summary>
        /// Both companies have an invoice 4, and only company 2's has payment 2. Showing 'Contado'
        /// proves the form reads the invoice by both invoice and company id.
        /// </summary>
        [Fact]
        public void ReopenedInvoiceShowsItsOwnCompanysPayment()
        {
            Exec("insert into PAGOS values (2, 'Contado')");
            Exec("insert into EMPRESAS (id_empresa, nombre, borrado) values (2, 'Obras Gil', 0)");
            Exec("insert into FACTURAS values (4, 2, 1, 2, 0, 0, '', 0, '', '2026-12-01T00:00:00', 0)");
            AddInvoice(4, 0, 5, 21);
            using (frmFactura form = new frmFactura("4", "2", "1", new DateTime(2026, 12, 1).ToString(), "False"))
            {
                Assert.Equal("Contado", Get<ComboBox>(form, "cboPago").Text);
            }
        }

        [Fact]
        public void AnotherInvoiceIsAddedAsOneLineAndMarkedPaid()
        {
            AddInvoice(4, 0, 5, 21);
            AddInvoice(5, 0, 0, 0);
            AddInvoice(6, 1, 0, 0);
            Exec("insert into ENTRADAS_FACTURA values (4, 1, 1, 2, 1, 'Mano de obra', 50, 100)");
            frmAddFactura add = new frmAddFactura("5", "1", "1");
            ComboBox cbo = Get<ComboBox>(add, "cboFactura");
            Assert.Single(cbo.Items);
            Click(add, "btnGuardar_Click");

            Assert.Equal("True", Query("select pagado from FACTURAS where id_factura=4"));
            Assert.Equal("1|0|[ Factura nº 4 ]|116", Query("select id_entrada||'|'||id_unidad||'|'||concepto||'|'||total from ENTRADAS_FACTURA where id_factura=5"));

            AddInvoice(7, 0, 0, 0);
            Click(new frmAddFactura("5", "1", "1"), "btnGuardar_Click");
            Assert.Equal("2|[ Factura nº 7 ]|0", Query("select id_entrada||'|'||concepto||'|'||total from ENTRADAS_FACTURA where id_factura=5 and id_entrada=2"));

            // If the line can't be written, the other invoice is not left marked paid
            AddInvoice(8, 0, 0, 0);
            // The trigger aborts every insert into the line table, with that text as the error, so
            // the added line can't be written.
            Exec("create trigger lleno before insert on ENTRADAS_FACTURA begin select raise(abort, 'disco lleno'); end");
            Click(new frmAddFactura("5", "1", "1"), "btnGuardar_Click");
            Assert.Contains("disco lleno", Messages[Messages.Count - 1]);
            Assert.Equal("False", Query("select pagado from FACTURAS where id_factura=8"));
        }

        /// <summary>
        /// A NULL discount text on the invoice, and a NULL concept on its line, make each load
        /// fail. Both forms report it and disable Guardar.
        /// </summary>
        [Fact]
        public void InvoiceOrLineThatDoesNotLoadIsNotSavedOver()
        {
            Exec("insert into FACTURAS values (4, 1, 1, 1, 30, 5, null, 21, 'IVA', '2026-12-01T00:00:00', 0)");
            Exec("insert into ENTRADAS_FACTURA values (4, 1, 1, 2, 1, null, 50, 100)");
            using (frmFactura form = Open("4", "False"))
            {
                Assert.False(Get<Button>(form, "btnGuardar").Enabled);
            }
            Assert.False(Get<Button>(new frmDetalle(Constants.FACTURA, "4", "1", "1"), "btnGuardar").Enabled);
            Assert.Equal(2, Messages.Count);
            Assert.StartsWith("No se han podido cargar los datos de la factura: ", Messages[0]);
            Assert.StartsWith("No se ha podido cargar el concepto: ", Messages[1]);
        }

        /// <summary>
        /// Paid invoice 4 opens with saving, the line buttons and the acceptance box disabled. From
        /// the main window its delete is refused without a confirmation. Unpaid invoice 5 is
        /// confirmed and deleted together with its line, leaving one grid row and no lines.
        /// </summary>
        [Fact]
        public void PaidInvoiceIsReadOnlyAndNotDeleted()
        {
            AddInvoice(4, 1, 0, 0);
            AddInvoice(5, 0, 0, 0);
            Exec("insert into ENTRADAS_FACTURA values (5, 1, 1, 1, 1, 'Pieza', 5, 5)");
            using (frmFactura form = Open("4", "True"))
            {
                Assert.False(Get<Button>(form, "btnGuardar").Enabled);
                Assert.False(Get<Panel>(form, "panButtonsDetalle").Enabled);
                Assert.False(Get<CheckBox>(form, "chkAceptado").Enabled);
            }
            using (frm_LanriZo main = new frm_LanriZo())
            {
                main.Show();
                Call(main, "loadFacturas");
                DataGridView grid = Get<DataGridView>(main, "dgvFacturas");
                QuoteTests.SelectLine(grid, "4");
                Click(main, "btnDeleteFactura_Click");
                QuoteTests.SelectLine(grid, "5");
                Click(main, "btnDeleteFactura_Click");
                Assert.Equal(1, grid.Rows.Count);
            }

            Assert.Equal(new[] {
                "No se puede borrar la factura nº 4: La factura ya está pagada.",
                "¿Está seguro de querer eliminar la factura nº 5?" }, Messages);
            Assert.Equal("4", Query("select group_concat(id_factura) from FACTURAS"));
            Assert.Equal("0", Query("select count(*) from ENTRADAS_FACTURA"));
        }

        [Fact]
        public void LongInvoicePrintsOnMoreThanOnePage()
        {
            AddInvoice(4, 0, 5, 21);
            using (frmFactura form = Open("4", "False"))
            {
                Assert.Equal(1, QuoteTests.PrintedPages(form, "printFactura_PrintPage"));
                for (int i = 1; i <= 60; i++)
                    Exec("insert into ENTRADAS_FACTURA values (4, 1, " + i + ", 1, 1, 'Línea " + i + "', 2, 2)");
                // Sixty more lines no longer fit on one page, so the print handler has to go on to
                // further pages.
                Assert.True(QuoteTests.PrintedPages(form, "printFactura_PrintPage") > 1);
            }
        }
    }
}
