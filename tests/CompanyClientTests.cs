/*
 * Drives the company and client forms, and the main window's delete buttons, through the TestBase
 * helpers. Each test sets named controls, invokes a handler by name, then compares the recorded
 * Messages list with the expected texts and checks stored rows with Query. The load and delete
 * tests start from QuoteTests.AddCompanyClientAndUnit. The delete test sets Answer to pick the
 * reply each confirmation gets.
 */
using System.Windows.Forms;
using Xunit;

namespace LanriZo.Tests
{
    /// <summary>
    /// Companies and clients: their forms' save, reload and checks, and the in-use rule of the
    /// main window's delete.
    /// </summary>
    public class CompanyClientTests : TestBase
    {
        /// <summary>
        /// Sets only the four text boxes the checks vary; every other field keeps its value. A form
        /// reused across several saves therefore carries earlier choices along.
        /// </summary>
        private static void Fill(Form form, string nombre, string cif, string cp, string telefono)
        {
            Get<TextBox>(form, "txtNombre").Text = nombre;
            Get<TextBox>(form, "txtCif").Text = cif;
            Get<TextBox>(form, "txtCP").Text = cp;
            Get<TextBox>(form, "txtTelefono").Text = telefono;
        }

        /// <summary>
        /// FindStringExact returns -1 when no item matches, and that index leaves the combo with no
        /// selection instead of throwing.
        /// </summary>
        private static void Choose(Form form, string combo, string text)
        {
            ComboBox cbo = Get<ComboBox>(form, combo);
            cbo.SelectedIndex = cbo.FindStringExact(text);
        }

        /// <summary>
        /// The name is saved trimmed, and the postal code as a number: "08001" is stored as 8001
        /// yet comes back as "08001", so the edit form restores the leading zero. The ids 8 and 1
        /// are those the seeded tables give Barcelona and España. The edit changes the only row,
        /// which is why the last query has no filter.
        /// </summary>
        [Fact]
        public void CompanyIsCreatedAndReopenedWithItsValues()
        {
            frmEmpresa nueva = new frmEmpresa();
            Fill(nueva, " Talleres Ruiz ", "B12345678", "08001", "93 123 45 67");
            Choose(nueva, "cboProvincias", "Barcelona");
            Choose(nueva, "cboPaises", "España");
            Get<NumericUpDown>(nueva, "nupDescuento").Value = 2.5m;
            Get<TextBox>(nueva, "txtDescDescuento").Text = "Pronto pago";
            Get<NumericUpDown>(nueva, "nupImpuesto").Value = 21;
            Get<NumericUpDown>(nueva, "nupNumPresupuesto").Value = 10;
            Get<TextBox>(nueva, "txtNotaPresupuestos").Text = "Validez: 30 días";
            Get<TextBox>(nueva, "txtLogo").Text = "/home/ana/logo.png";
            Click(nueva, "btnGuardar_Click");
            Assert.Empty(Messages);
            Assert.Equal("Talleres Ruiz|8|1|8001|2.5|10|0", Query("select nombre||'|'||id_provincia||'|'||id_pais||'|'||cp||'|'||descuento||'|'||num_presupuesto||'|'||borrado from EMPRESAS where id_empresa=1"));

            frmEmpresa edit = new frmEmpresa("1");
            Assert.Equal("08001", Get<TextBox>(edit, "txtCP").Text);
            Assert.Equal("Barcelona", Get<ComboBox>(edit, "cboProvincias").Text);
            Assert.Equal(2.5m, Get<NumericUpDown>(edit, "nupDescuento").Value);
            Assert.Equal("/home/ana/logo.png", Get<TextBox>(edit, "txtLogo").Text);
            Get<TextBox>(edit, "txtNombre").Text = "Talleres Ruiz S.L.";
            Choose(edit, "cboProvincias", "Álava");
            Click(edit, "btnGuardar_Click");
            Assert.Equal("Talleres Ruiz S.L.|1", Query("select nombre||'|'||id_provincia from EMPRESAS"));
        }

        /// <summary>
        /// Each save stops at the one field its attempt breaks, because empty postal code and phone
        /// pass the checks. The four attempts are a two-letter name, a four-character identifier, a
        /// code with a letter, and a phone with hyphens. No attempt writes a row.
        /// </summary>
        [Fact]
        public void CompanyChecksAnswerEachBadField()
        {
            frmEmpresa form = new frmEmpresa();
            Fill(form, "AB", "B12345678", "", "");
            Click(form, "btnGuardar_Click");
            Fill(form, "Talleres", "B123", "", "");
            Click(form, "btnGuardar_Click");
            Fill(form, "Talleres", "B12345678", "28A01", "");
            Click(form, "btnGuardar_Click");
            Fill(form, "Talleres", "B12345678", "28001", "91-234-56");
            Click(form, "btnGuardar_Click");

            Assert.Equal(new[] {
                "El campo 'Nombre' debe tener un mínimo de 3 caracteres",
                "El campo 'Identificador' debe tener un mínimo de 6 caracteres",
                "El campo 'Cód. Postal' debe ser numérico",
                "El campo 'Teléfono' debe ser válido (números/espacios)" }, Messages);
            Assert.Equal("0", Query("select count(*) from EMPRESAS"));
        }

        /// <summary>
        /// The client form wants at least five digits, so "4501" fails on length. The third save
        /// stores Toledo's province id 45. Reopening by id reloads the province into its combo;
        /// changing only the town updates that one row.
        /// </summary>
        [Fact]
        public void ClientIsCreatedCheckedAndEdited()
        {
            frmCliente nuevo = new frmCliente();
            Fill(nuevo, "Ana Pérez", "12345", "", "");
            Click(nuevo, "btnGuardar_Click");
            Fill(nuevo, "Ana Pérez", "12345678Z", "4501", "");
            Click(nuevo, "btnGuardar_Click");
            Fill(nuevo, "Ana Pérez", "12345678Z", "45001", "925 123 456");
            Choose(nuevo, "cboProvincias", "Toledo");
            Choose(nuevo, "cboPaises", "España");
            Click(nuevo, "btnGuardar_Click");
            Assert.Equal(new[] {
                "El campo 'Identificador' debe tener un mínimo de 6 caracteres",
                "El campo 'Cód. Postal' debe tener un mínimo de 5 dígitos numéricos" }, Messages);
            Assert.Equal("Ana Pérez|45|45001", Query("select nombre||'|'||id_provincia||'|'||cp from CLIENTES where id_cliente=1"));

            frmCliente edit = new frmCliente("1");
            Assert.Equal("Toledo", Get<ComboBox>(edit, "cboProvincias").Text);
            Get<TextBox>(edit, "txtPoblacion").Text = "Talavera";
            Click(edit, "btnGuardar_Click");
            Assert.Equal("Talavera", Query("select poblacion from CLIENTES"));
        }

        /// <summary>
        /// With fax set to NULL, loading the stored company and client fails. Each form reports the
        /// load error and disables Guardar, so fields that did not load can't overwrite the row.
        /// </summary>
        [Fact]
        public void RecordThatDoesNotLoadIsNotSavedOver()
        {
            QuoteTests.AddCompanyClientAndUnit();
            Exec("update EMPRESAS set fax=null");
            Exec("update CLIENTES set fax=null");
            Assert.False(Get<Button>(new frmEmpresa("1"), "btnGuardar").Enabled);
            Assert.False(Get<Button>(new frmCliente("1"), "btnGuardar").Enabled);
            Assert.Equal(2, Messages.Count);
            Assert.StartsWith("No se han podido cargar los datos de la empresa: ", Messages[0]);
            Assert.StartsWith("No se han podido cargar los datos del cliente: ", Messages[1]);
        }

        /// <summary>
        /// Company 1 and client 1 are used by an invoice, so their deletes are refused with no
        /// confirmation asked. The second company is asked twice: No keeps it and Yes deletes it.
        /// The second client is then confirmed with Answer still at Yes. Only ids 1 remain in both
        /// tables.
        /// </summary>
        [Fact]
        public void CompanyOrClientInUseIsNotDeleted()
        {
            QuoteTests.AddCompanyClientAndUnit();
            Exec("insert into EMPRESAS (id_empresa, nombre, borrado) values (2, 'Obras Gil', 0)");
            Exec("insert into CLIENTES (id_cliente, nombre, borrado) values (2, 'Luis Gómez', 0)");
            Exec("insert into FACTURAS (id_factura, id_empresa, id_cliente, pagado) values (1, 1, 1, 0)");
            using (frm_LanriZo main = new frm_LanriZo())
            {
                main.Show();
                // The private loaders are called by name so the grids hold the rows SelectLine
                // looks for.
                Call(main, "loadEmpresas");
                Call(main, "loadClientes");
                DataGridView empresas = Get<DataGridView>(main, "dgvEmpresas");
                DataGridView clientes = Get<DataGridView>(main, "dgvClientes");
                QuoteTests.SelectLine(empresas, "1");
                Click(main, "btnDeleteEmpresa_Click");
                QuoteTests.SelectLine(clientes, "1");
                Click(main, "btnDeleteCliente_Click");
                Answer = DialogResult.No;
                QuoteTests.SelectLine(empresas, "2");
                Click(main, "btnDeleteEmpresa_Click");
                Answer = DialogResult.Yes;
                Click(main, "btnDeleteEmpresa_Click");
                QuoteTests.SelectLine(clientes, "2");
                Click(main, "btnDeleteCliente_Click");
            }

            Assert.Equal(new[] {
                "No se puede borrar la empresa 'Talleres Ruiz', pues tiene algún presupuesto o alguna factura en uso.",
                "No se puede borrar el cliente 'Ana Pérez', pues tiene algún presupuesto o alguna factura asociado.",
                "¿Está seguro de querer eliminar la empresa 'Obras Gil'?",
                "¿Está seguro de querer eliminar la empresa 'Obras Gil'?",
                "¿Está seguro de querer eliminar el cliente 'Luis Gómez'?" }, Messages);
            Assert.Equal("1", Query("select group_concat(id_empresa) from EMPRESAS"));
            Assert.Equal("1", Query("select group_concat(id_cliente) from CLIENTES"));
        }
    }
}
