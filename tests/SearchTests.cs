/*
 * Checks the search dialogs that the main window opens for quotes and invoices, the SQL console
 * and the line dialog's product picker. Each search is answered through OnModal with a filter
 * built by Filter. The grid is then read back with Column, and its headers are compared before and
 * after filtering. The console and picker tests read the dialog's own grid inside OnModal, before
 * the timer closes it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace LanriZo.Tests
{
    /// <summary>
    /// The quote and invoice filter, the SQL console's SELECT window and the product picker.
    /// </summary>
    public class SearchTests : TestBase
    {
        /// <summary>
        /// Alfa, Beta, Ana and Luis supply the names that the filters pick by text.
        /// </summary>
        private static void AddCompaniesAndClients()
        {
            Exec("insert into EMPRESAS (id_empresa, nombre, borrado) values (1, 'Alfa', 0)");
            Exec("insert into EMPRESAS (id_empresa, nombre, borrado) values (2, 'Beta', 0)");
            Exec("insert into CLIENTES (id_cliente, nombre, borrado) values (1, 'Ana', 0)");
            Exec("insert into CLIENTES (id_cliente, nombre, borrado) values (2, 'Luis', 0)");
        }

        private Action<Form> Filter(string empresa, string cliente, int estado)
        {
            return form =>
            {
                ComboBox cbo = Get<ComboBox>(form, "cboEmpresa");
                // An empty name picks index 0, the first entry; any other name is found by its
                // exact text.
                cbo.SelectedIndex = empresa == "" ? 0 : cbo.FindStringExact(empresa);
                cbo = Get<ComboBox>(form, "cboCliente");
                cbo.SelectedIndex = cliente == "" ? 0 : cbo.FindStringExact(cliente);
                // State index 0 leaves the state unfiltered. The tests below show that 1 keeps
                // accepted quotes and 2 keeps open quotes or unpaid invoices.
                Get<ComboBox>(form, "cboEstado").SelectedIndex = estado;
                Click(form, "btnBuscar_Click");
            };
        }

        private static List<string> Column(DataGridView grid, int index)
        {
            List<string> values = new List<string>();
            foreach (DataGridViewRow row in grid.Rows)
                values.Add(row.Cells[index].Value.ToString());
            // Sorting makes the checks independent of the grid's row order.
            values.Sort();
            return values;
        }

        private static List<string> Headers(DataGridView grid)
        {
            List<string> headers = new List<string>();
            foreach (DataGridViewColumn column in grid.Columns)
                headers.Add(column.HeaderText);
            return headers;
        }

        [Fact]
        public void QuotesAreFilteredByCompanyClientAndStateThenCleared()
        {
            using (frm_LanriZo main = new frm_LanriZo())
            {
                main.Show();
                AddCompaniesAndClients();
                // Quote numbers belong to each company, so Alfa and Beta both have a quote 1.
                // Alfa's quote 1 for Ana is open; Alfa's quote 2 for Luis and Beta's quote 1 for
                // Ana are accepted.
                Exec("insert into PRESUPUESTOS values (1, 1, 1, '2026-12-01T00:00:00', 0)");
                Exec("insert into PRESUPUESTOS values (2, 1, 2, '2026-12-02T00:00:00', 1)");
                Exec("insert into PRESUPUESTOS values (1, 2, 1, '2026-12-03T00:00:00', 1)");
                DataGridView grid = Get<DataGridView>(main, "dgvPresupuestos");
                Call(main, "loadPresupuestos");
                List<string> headers = Headers(grid);

                OnModal = Filter("Alfa", "", 0);
                Click(main, "btnBuscarPresupuesto_Click");
                // Column 4 holds the client and column 2 the company.
                Assert.Equal(new[] { "Ana", "Luis" }, Column(grid, 4));
                Assert.Equal(headers, Headers(grid));

                OnModal = Filter("", "Ana", 1);
                Click(main, "btnBuscarPresupuesto_Click");
                // Ana with state 1 leaves only Beta's accepted quote, since Alfa's quote for Ana
                // is open.
                Assert.Equal(new[] { "Beta" }, Column(grid, 2));

                OnModal = Filter("Alfa", "", 2);
                Click(main, "btnBuscarPresupuesto_Click");
                // State 2 on Alfa keeps only the open quote, which is Ana's.
                Assert.Equal(new[] { "Ana" }, Column(grid, 4));

                // Leaving the dialog without searching keeps the last result of one row.
                OnModal = form => Click(form, "btnSalir_Click");
                Click(main, "btnBuscarPresupuesto_Click");
                Assert.Equal(1, grid.Rows.Count);

                OnModal = Filter("", "", 0);
                Click(main, "btnBuscarPresupuesto_Click");
                Assert.Equal(3, grid.Rows.Count);
                // Clearing all filters brings back the three quotes, under the same headers as the
                // unfiltered list.
                Assert.Equal(headers, Headers(grid));
            }
        }

        [Fact]
        public void InvoicesAreFilteredByPaidState()
        {
            using (frm_LanriZo main = new frm_LanriZo())
            {
                main.Show();
                AddCompaniesAndClients();
                // Invoice 1 is paid and invoice 2 unpaid; both are dated 1 December with plazo 30.
                Exec("insert into FACTURAS (id_factura, id_empresa, id_cliente, id_pago, plazo, fecha, pagado) values (1, 1, 1, 0, 30, '2026-12-01T00:00:00', 1)");
                Exec("insert into FACTURAS (id_factura, id_empresa, id_cliente, id_pago, plazo, fecha, pagado) values (2, 1, 2, 0, 30, '2026-12-01T00:00:00', 0)");
                DataGridView grid = Get<DataGridView>(main, "dgvFacturas");

                OnModal = Filter("", "", 2);
                Click(main, "btnBuscarFactura_Click");
                Assert.Equal(new[] { "2" }, Column(grid, 0));
                Assert.Equal("Vencimiento", grid.Columns[6].HeaderText);
                // The due date is the date plus plazo days, so 1 December plus 30 gives
                // 31/12/2026.
                Assert.Equal("31/12/2026", grid.Rows[0].Cells[6].Value);
            }
        }

        [Fact]
        public void ConsoleSelectShowsRowsOrError()
        {
            using (frm_LanriZo main = new frm_LanriZo())
            {
                AddCompaniesAndClients();
                TextBox comando = Get<TextBox>(main, "txtComando");
                List<string> shown = new List<string>();
                // Reads the first column of the result window while it is open; the timer then
                // closes it.
                OnModal = form =>
                {
                    foreach (DataGridViewRow row in Get<DataGridView>(form, "dgvResultado").Rows)
                        shown.Add(row.Cells[0].Value.ToString());
                };

                comando.Text = "select nombre as Empresa from EMPRESAS order by nombre";
                Click(main, "btnEjecutar_Click");
                // The rows appear in the query's own order, under its alias.
                Assert.Equal(new[] { "Alfa", "Beta" }, shown);

                shown.Clear();
                comando.Text = "select * from NO_EXISTE";
                Click(main, "btnEjecutar_Click");
                Assert.Empty(shown);
                Assert.Single(Messages);
                // A failing query opens no result window and shows one message that names the
                // missing table.
                Assert.Contains("NO_EXISTE", Messages[0]);
            }
        }

        [Fact]
        public void PickerFillsLineDescriptionAndPrice()
        {
            Exec("insert into PRODUCTOS values ('TOR-8', 'Tornillo 8 mm', 0.35)");
            Exec("insert into PRODUCTOS values ('BR-5', 'Broca 5 mm', 3)");
            frmDetalle linea = new frmDetalle(Constants.FACTURA, "1", "1");
            OnModal = form =>
            {
                DataGridView grid = Get<DataGridView>(form, "dgvProductos");
                grid.ClearSelection();
                // Only the second row is selected, and the assertions show it holds the 'TOR-8'
                // product.
                grid.Rows[1].Selected = true;
                Click(form, "btnAceptar_Click");
            };
            Click(linea, "btnProducto_Click");

            Assert.Equal("Tornillo 8 mm", Get<TextBox>(linea, "txtConcepto").Text);
            // Accepting copies the product's description into the concept and its price into the
            // line price.
            Assert.Equal(0.35m, Get<NumericUpDown>(linea, "numPrecio").Value);
        }

        [Fact]
        public void PickerWithoutSelectionAsksForOne()
        {
            Exec("insert into PRODUCTOS values ('TOR-8', 'Tornillo 8 mm', 0.35)");
            frmDetalle linea = new frmDetalle(Constants.FACTURA, "1", "1");
            Get<TextBox>(linea, "txtConcepto").Text = "Mano de obra";
            Get<NumericUpDown>(linea, "numPrecio").Value = 45;
            bool stillOpen = false;
            OnModal = form =>
            {
                Get<DataGridView>(form, "dgvProductos").ClearSelection();
                Click(form, "btnAceptar_Click");
                // A true value here means the picker stayed open after its message was answered.
                stillOpen = form.Visible;
            };
            Click(linea, "btnProducto_Click");

            Assert.True(stillOpen);
            Assert.Equal(new[] { "Debe existir o tener seleccionado un producto" }, Messages);
            Assert.Equal("Mano de obra", Get<TextBox>(linea, "txtConcepto").Text);
            // The line fields keep what was typed before the picker opened.
            Assert.Equal(45m, Get<NumericUpDown>(linea, "numPrecio").Value);
        }
    }
}
