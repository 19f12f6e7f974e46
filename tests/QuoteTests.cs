/*
 * Exercises the quote window and the main window's quote list: numbering from the company counter,
 * adding and editing lines, copying, turning an accepted quote into an invoice, the lock that
 * follows, the delete rules and the printed page count. Every test begins with the company, client
 * and unit seeded by the constructor. Company 1 therefore starts with quote counter 10 and invoice
 * counter 3. Dialogs opened by a handler are answered through OnModal, and the static helpers are
 * shared with other test classes.
 */
using System;
using System.Collections;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace LanriZo.Tests
{
    /// <summary>
    /// Quotes: numbering, lines, copy, invoice generation, the accepted lock and the printout.
    /// </summary>
    public class QuoteTests : TestBase
    {
        /// <summary>
        /// Runs before each test, on that test's new empty database.
        /// </summary>
        public QuoteTests()
        {
            AddCompanyClientAndUnit();
        }

        /// <summary>A company, a client and a unit as their forms save them.</summary>
        internal static void AddCompanyClientAndUnit()
        {
            // Among the company's values, 5 'Dto.' and 21 'IVA' are the discount and tax later
            // copied into invoices. The values 10 and 3 are the counters that the next numbers
            // follow, giving quote 11 and invoice 4.
            Exec("insert into EMPRESAS values (1, 'Talleres Ruiz', 'B12345678', 'Calle Mayor 1', 'Madrid', 28, 1, 28001, '912345678', '', '', '', '', " +
                 "5, 'Dto.', 21, 'IVA', 10, 3, 'Validez: 30 días', 'Pago a 30 días', '', 0, '')");
            Exec("insert into CLIENTES values (1, 'Ana Pérez', '12345678Z', 'Calle Sol 2', 'Toledo', 45, 1, 45001, '', '', '', '', '', '', 0)");
            Exec("insert into TIPO_UNIDAD values (1, 'Horas')");
        }

        /// <summary>
        /// Builds the OnModal answer for the line dialog: it sets the quantity, picks the unit
        /// whose text matches exactly, fills the concept and price, and saves.
        /// </summary>
        internal static Action<Form> FillLine(decimal cantidad, string unidad, string concepto, decimal precio)
        {
            return form =>
            {
                Get<NumericUpDown>(form, "numCantidad").Value = cantidad;
                ComboBox cbo = Get<ComboBox>(form, "cboUnidad");
                cbo.SelectedIndex = cbo.FindStringExact(unidad);
                Get<TextBox>(form, "txtConcepto").Text = concepto;
                Get<NumericUpDown>(form, "numPrecio").Value = precio;
                Click(form, "btnGuardar_Click");
            };
        }

        private frmPresupuesto Open(string id, string aceptado)
        {
            // The form takes its values as strings: the quote id, company "1", client "1", the
            // date text and the accepted flag as "True" or "False".
            frmPresupuesto form = new frmPresupuesto(id, "1", "1", new DateTime(2026, 12, 1).ToString(), aceptado);
            // Showing the form raises its Load event, as opening it on screen would.
            form.Show();
            return form;
        }

        /// <summary>
        /// Matches the id in the first cell and sets every row's selection, so only the lines with
        /// that id stay selected.
        /// </summary>
        internal static void SelectLine(DataGridView grid, string id_entrada)
        {
            grid.ClearSelection();
            foreach (DataGridViewRow row in grid.Rows)
                row.Selected = row.Cells[0].Value.ToString() == id_entrada;
        }

        [Fact]
        public void NewQuoteTakesCompanyCounterPlusOne()
        {
            frmPresupuesto form = new frmPresupuesto();
            ComboBox empresa = Get<ComboBox>(form, "cboEmpresa");
            empresa.SelectedIndex = empresa.FindStringExact("Talleres Ruiz");
            Get<DateTimePicker>(form, "datFechaPresupuesto").Value = new DateTime(2026, 12, 1);
            // With counter 10 stored for the company, saving takes number 11 and writes 11 back as
            // the new counter.
            Click(form, "btnGuardar_Click");

            Assert.Equal(new[] { "Se ha creado con éxito el presupuesto nº 11" }, Messages);
            Assert.Equal("1", Query("select count(*) from PRESUPUESTOS where id_presupuesto=11 and id_empresa=1 and id_cliente=1 and not aceptado"));
            Assert.Equal("11", Query("select num_presupuesto from EMPRESAS"));
        }

        [Fact]
        public void LinesAreAddedEditedAndDeleted()
        {
            Exec("insert into PRESUPUESTOS values (11, 1, 1, '2026-12-01T00:00:00', 0)");
            using (frmPresupuesto form = Open("11", "False"))
            {
                OnModal = FillLine(2, "Horas", "Mano de obra", 30);
                Click(form, "btnNewEntrada_Click");
                OnModal = FillLine(1, "", "Desplazamiento", 15.5m);
                Click(form, "btnNewEntrada_Click");
                Assert.Equal("60", Query("select total from ENTRADAS_PRESUPUESTO where id_entrada=1"));
                // Lines are numbered within the quote, so the second line takes id 2.
                Assert.Equal("2", Query("select id_entrada from ENTRADAS_PRESUPUESTO where concepto='Desplazamiento'"));

                DataGridView grid = Get<DataGridView>(form, "dgvDetalle");
                Assert.Equal(2, grid.Rows.Count);
                SelectLine(grid, "1");
                OnModal = FillLine(3, "Horas", "Mano de obra", 30);
                Click(form, "btnEditEntrada_Click");
                Assert.Equal("90", Query("select total from ENTRADAS_PRESUPUESTO where id_entrada=1"));

                SelectLine(grid, "2");
                // Any confirmation is answered Yes, so the line is removed from both the table and
                // the grid.
                Click(form, "btnDeleteEntrada_Click");
                Assert.Equal("1", Query("select count(*) from ENTRADAS_PRESUPUESTO"));
                Assert.Equal(1, grid.Rows.Count);
            }
        }

        [Fact]
        public void CopyMakesNewNumberWithSameLines()
        {
            // The source lines have ids 4 and 7, and the second has no units or price, so the test
            // can check how the copy renumbers lines and keeps nulls.
            Exec("insert into PRESUPUESTOS values (10, 1, 1, '2026-12-01T00:00:00', 0)");
            Exec("insert into ENTRADAS_PRESUPUESTO values (10, 1, 4, 2, 1, 'Mano de obra', 30, 60)");
            Exec("insert into ENTRADAS_PRESUPUESTO values (10, 1, 7, null, 0, 'Nota de O''Brien', null, null)");
            using (frmPresupuesto form = Open("10", "False"))
            {
                // The copy runs and the form is disposed before the database is checked.
                Click(form, "btnCopiar_Click");
            }

            Assert.Equal(new[] { "Se ha creado con éxito el presupuesto nº 11" }, Messages);
            Assert.Equal("11", Query("select num_presupuesto from EMPRESAS"));
            // The copy takes number 11 from the counter and renumbers its lines from 1 in their
            // order, so 4 becomes 1 and 7 becomes 2.
            Assert.Equal("1|2|Mano de obra|60", Query("select id_entrada||'|'||unidades||'|'||concepto||'|'||total from ENTRADAS_PRESUPUESTO where id_presupuesto=11 and id_entrada=1"));
            // The null units and price stay null, and the apostrophe in the concept survives the
            // copy's insert.
            Assert.Equal("Nota de O'Brien", Query("select concepto from ENTRADAS_PRESUPUESTO where id_presupuesto=11 and id_entrada=2 and unidades is null and precio is null"));
        }

        [Fact]
        public void AcceptedQuoteGeneratesInvoiceAndLocks()
        {
            frmPresupuesto nuevo = new frmPresupuesto();
            // A new, unsaved quote cannot generate an invoice even when it is marked accepted.
            Get<CheckBox>(nuevo, "chkAceptado").Checked = true;
            Assert.False(Get<Button>(nuevo, "btnGenerarFactura").Enabled);

            Exec("insert into PRESUPUESTOS values (10, 1, 1, '2026-12-01T00:00:00', 0)");
            Exec("insert into ENTRADAS_PRESUPUESTO values (10, 1, 1, 2, 1, 'Mano de obra', 30.5, 61)");
            using (frmPresupuesto form = Open("10", "False"))
            {
                // On a saved quote, ticking accepted enables the invoice button and locks the
                // detail panel so the lines cannot change.
                Get<CheckBox>(form, "chkAceptado").Checked = true;
                Assert.True(Get<Button>(form, "btnGenerarFactura").Enabled);
                Assert.False(Get<Panel>(form, "panDetalle").Enabled);
                Click(form, "btnGenerarFactura_Click");
                Assert.False(Get<Button>(form, "btnGenerarFactura").Enabled);
            }

            Assert.Equal(new[] { "Se ha creado con éxito la factura nº 4" }, Messages);
            Assert.Equal("4", Query("select num_factura from EMPRESAS"));
            // The invoice takes number 4 from the company's counter 3 and copies the company's
            // discount and tax values and labels. It starts with payment 0 and unpaid.
            Assert.Equal("5|Dto.|21|IVA|0|0", Query("select descuento||'|'||desc_descuento||'|'||impuesto||'|'||desc_impuesto||'|'||id_pago||'|'||pagado from FACTURAS where id_factura=4 and id_empresa=1 and id_cliente=1"));
            // Lines are copied with their price and total unchanged: 2 × 30.5 = 61.
            Assert.Equal("Mano de obra|30.5|61", Query("select concepto||'|'||precio||'|'||total from ENTRADAS_FACTURA where id_factura=4 and id_entrada=1"));
            Assert.Equal("True", Query("select aceptado from PRESUPUESTOS where id_presupuesto=10"));

            // Reopened as accepted, the quote is read only: it cannot be saved, unticked or given
            // new lines.
            using (frmPresupuesto form = Open("10", "True"))
            {
                Assert.False(Get<Button>(form, "btnGuardar").Enabled);
                Assert.False(Get<CheckBox>(form, "chkAceptado").Enabled);
                Assert.False(Get<Panel>(form, "panButtonsDetalle").Enabled);
            }
        }

        [Fact]
        public void AcceptedQuoteIsNotDeletedButAnOpenOneIs()
        {
            // Quote 10 is stored as accepted, and quote 11 is open with one line.
            Exec("insert into PRESUPUESTOS values (10, 1, 1, '2026-12-01T00:00:00', 1)");
            Exec("insert into PRESUPUESTOS values (11, 1, 1, '2026-12-02T00:00:00', 0)");
            Exec("insert into ENTRADAS_PRESUPUESTO values (11, 1, 1, 1, 1, 'Pieza', 5, 5)");
            using (frm_LanriZo main = new frm_LanriZo())
            {
                main.Show();
                Call(main, "loadPresupuestos");
                DataGridView grid = Get<DataGridView>(main, "dgvPresupuestos");
                SelectLine(grid, "10");
                Click(main, "btrnDeletePresupuesto_Click");
                SelectLine(grid, "11");
                // Deleting quote 10 is refused with a message; quote 11 asks for confirmation,
                // which the timer answers Yes.
                Click(main, "btrnDeletePresupuesto_Click");
                Assert.Equal(1, grid.Rows.Count);
            }

            Assert.Equal(new[] {
                "No se puede borrar el presupuesto nº 10: el presupuesto ya está aceptado.",
                "¿Está seguro de querer eliminar el presupuesto nº 11?" }, Messages);
            Assert.Equal("10", Query("select group_concat(id_presupuesto) from PRESUPUESTOS"));
            // Deleting quote 11 also removed its line, which was the only one in the table.
            Assert.Equal("0", Query("select count(*) from ENTRADAS_PRESUPUESTO"));
        }

        [Fact]
        public void LongQuotePrintsOnMoreThanOnePage()
        {
            Exec("insert into PRESUPUESTOS values (10, 1, 1, '2026-12-01T00:00:00', 0)");
            using (frmPresupuesto form = Open("10", "False"))
            {
                // An empty quote still prints one page.
                Assert.Equal(1, PrintedPages(form, "printPresupuesto_PrintPage"));
                for (int i = 1; i <= 45; i++)
                    Exec("insert into ENTRADAS_PRESUPUESTO values (10, 1, " + i + ", 1, 1, 'Línea " + i + "', 2, 2)");
                Assert.True(PrintedPages(form, "printPresupuesto_PrintPage") > 1);
            }
        }

        /// <summary>
        /// Renders the form's document as btnImprimir_Click sets it up, into a preview.
        /// </summary>
        internal static int PrintedPages(Form form, string handler)
        {
            // The print handler keeps its position in these private fields between pages, so they
            // are reset to page 1 and the first line, and the lines are reloaded. Without this
            // reset, a second call would start where the first ended.
            Type type = form.GetType();
            BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            type.GetField("num_pag", flags).SetValue(form, 1);
            type.GetField("cur_detalle", flags).SetValue(form, 0);
            type.GetField("lineasDetalle", flags).SetValue(form, (ArrayList)type.GetMethod("loadDatosDetalle", flags).Invoke(form, null));

            PrintDocument doc = new PrintDocument();
            // 826 × 1169 hundredths of an inch is about A4.
            doc.DefaultPageSettings.PaperSize = new PaperSize("DinA4", 826, 1169);
            // Binds the form's private PrintPage handler to this document; the handler decides
            // through its event arguments whether more pages follow.
            doc.PrintPage += (PrintPageEventHandler)Delegate.CreateDelegate(typeof(PrintPageEventHandler), form, type.GetMethod(handler, flags));
            // The preview controller renders the pages into memory, so no printer is needed, and
            // the page count is read back from it.
            PreviewPrintController preview = new PreviewPrintController();
            doc.PrintController = preview;
            doc.Print();
            return preview.GetPreviewPageInfo().Length;
        }
    }
}
