/*
 * Drives the product, unit and payment dialogs and the main window's delete buttons by calling
 * their handlers through the TestBase reflection helpers. It then checks the resulting rows with
 * SQL and the message boxes that the base timer captured into Messages. Each test starts from its
 * own empty database, so ids such as 1 and 2 are predictable. Message boxes are answered with Yes,
 * so confirmations go ahead and only the program's own refusals stop a delete.
 */
using System.Windows.Forms;
using Xunit;

namespace LanriZo.Tests
{
    /// <summary>
    /// Products, units and payment methods: their dialogs and the delete rules of the main
    /// window.
    /// </summary>
    public class MaintenanceTests : TestBase
    {
        [Fact]
        public void ProductIsCreatedAndEditedKeepingItsCode()
        {
            frmProductos nuevo = new frmProductos();
            // The spaces around the code show that it is trimmed on save, because the query below
            // finds 'TOR-8' without them.
            Get<TextBox>(nuevo, "txtCodigo").Text = " TOR-8 ";
            Get<TextBox>(nuevo, "txtDescripcion").Text = "Tornillo 8 mm";
            Get<NumericUpDown>(nuevo, "nupPrecio").Value = 0.35m;
            Click(nuevo, "btnGuardar_Click");
            Assert.Equal("Tornillo 8 mm", Query("select descripcion from PRODUCTOS where id_producto='TOR-8'"));

            // Passing a code opens the dialog in edit mode, loaded from the stored row, with the
            // code box locked so the key cannot change.
            frmProductos edit = new frmProductos("TOR-8");
            Assert.False(Get<TextBox>(edit, "txtCodigo").Enabled);
            Assert.Equal(0.35m, Get<NumericUpDown>(edit, "nupPrecio").Value);
            Get<TextBox>(edit, "txtDescripcion").Text = "Tornillo de 8 mm";
            Get<NumericUpDown>(edit, "nupPrecio").Value = 0.4m;
            Click(edit, "btnGuardar_Click");
            Assert.Equal("Tornillo de 8 mm", Query("select descripcion from PRODUCTOS where id_producto='TOR-8'"));
            // A count of one proves the edit updated the existing row instead of inserting a
            // second product; the narrow range checks the new price of 0.4 without comparing for
            // exact equality.
            Assert.Equal("1", Query("select count(*) from PRODUCTOS where precio > 0.39 and precio < 0.41"));
            // Neither save showed a message box.
            Assert.Empty(Messages);
        }

        [Fact]
        public void UnitAndPaymentTakeNextNumberAndAreEdited()
        {
            frmTipoUnidades unidad = new frmTipoUnidades();
            Get<TextBox>(unidad, "txtDescripcion").Text = "Horas";
            Click(unidad, "btnGuardar_Click");
            // In an empty table the first unit is stored with id 1.
            Assert.Equal("Horas", Query("select descripcion from TIPO_UNIDAD where id_unidad=1"));
            unidad = new frmTipoUnidades("1");
            Assert.Equal("Horas", Get<TextBox>(unidad, "txtDescripcion").Text);
            Get<TextBox>(unidad, "txtDescripcion").Text = "Hora";
            Click(unidad, "btnGuardar_Click");
            Assert.Equal("Hora", Query("select descripcion from TIPO_UNIDAD where id_unidad=1"));

            frmFormaPago pago = new frmFormaPago();
            Get<TextBox>(pago, "txtDescripcion").Text = "Transferencia";
            Click(pago, "btnGuardar_Click");
            // Each new payment gets a fresh dialog: Transferencia takes id 1, so Contado must take
            // 2.
            pago = new frmFormaPago();
            Get<TextBox>(pago, "txtDescripcion").Text = "Contado";
            Click(pago, "btnGuardar_Click");
            Assert.Equal("Contado", Query("select descripcion from PAGOS where id_pago=2"));
            pago = new frmFormaPago("2");
            Get<TextBox>(pago, "txtDescripcion").Text = "Al contado";
            Click(pago, "btnGuardar_Click");
            Assert.Equal("Al contado", Query("select descripcion from PAGOS where id_pago=2"));
            Assert.Empty(Messages);
        }

        [Fact]
        public void EmptyFieldsAreRefused()
        {
            frmProductos producto = new frmProductos();
            // The code is empty and the description filled, so this save should produce only the
            // code message.
            Get<TextBox>(producto, "txtDescripcion").Text = "Sin código";
            Click(producto, "btnGuardar_Click");
            Get<TextBox>(producto, "txtCodigo").Text = "X1";
            // Whitespace alone counts as empty, which gives the second message.
            Get<TextBox>(producto, "txtDescripcion").Text = "  ";
            Click(producto, "btnGuardar_Click");
            Click(new frmTipoUnidades(), "btnGuardar_Click");
            Click(new frmFormaPago(), "btnGuardar_Click");

            // The order matches the four refused saves above, one message each.
            Assert.Equal(new[] {
                "El campo 'Código' no puede estar vacío",
                "El campo 'Descripción' no puede estar vacío",
                "El campo 'Descripción' no puede estar vacío",
                "El campo 'Descripción' no puede estar vacío" }, Messages);
            Assert.Equal("0", Query("select count(*) from PRODUCTOS"));
            Assert.Equal("1", Query("select count(*) from TIPO_UNIDAD"));
            Assert.Equal("1", Query("select count(*) from PAGOS"));
        }

        [Fact]
        public void UnitOrPaymentInUseIsNotDeleted()
        {
            // The rows are inserted after Show, so each grid is reloaded with Call before rows are
            // selected. DoEvents lets pending window messages run first.
            using (frm_LanriZo main = new frm_LanriZo())
            {
                main.Show();
                Exec("insert into TIPO_UNIDAD values (1, 'Horas')");
                Exec("insert into TIPO_UNIDAD values (2, 'Kilos')");
                Exec("insert into PAGOS values (1, 'Contado')");
                // This invoice line uses unit 1 and the invoice uses payment 1, which puts Horas
                // and Contado in use while Kilos is not.
                Exec("insert into ENTRADAS_FACTURA values (1, 1, 1, 2, 1, 'Mano de obra', 30, 60)");
                Exec("insert into FACTURAS (id_factura, id_empresa, id_cliente, id_pago, pagado) values (1, 1, 1, 1, 0)");

                Call(main, "loadTiposUnidades");
                Application.DoEvents();
                DataGridView unidades = Get<DataGridView>(main, "dgvTipoUnidad");
                SelectRow(unidades, "Horas");
                Click(main, "btnDeleteTipoUnidad_Click");
                SelectRow(unidades, "Kilos");
                // Kilos is unused, so the handler asks for confirmation; the timer answers Yes and
                // the row is deleted.
                Click(main, "btnDeleteTipoUnidad_Click");

                Call(main, "loadFormasPago");
                Application.DoEvents();
                SelectRow(Get<DataGridView>(main, "dgvPago"), "Contado");
                Click(main, "btnDeletePago_Click");

                Assert.Equal(new[] {
                    "No se puede borrar el tipo de unidad 'Horas', pues se usa en algún presupuesto o en alguna factura.",
                    "¿Está seguro de querer eliminar el tipo de unidad 'Kilos'?",
                    "No se puede borrar la forma de pago 'Contado', pues se usa en alguna factura." }, Messages);
                Assert.Equal("1", Query("select count(*) from TIPO_UNIDAD where id_unidad=1"));
                Assert.Equal("0", Query("select count(*) from TIPO_UNIDAD where id_unidad=2"));
                Assert.Equal("1", Query("select count(*) from PAGOS where id_pago=1"));
            }
        }

        [Fact]
        public void ProductLetterFilterMatchesEitherCase()
        {
            using (frm_LanriZo main = new frm_LanriZo())
            {
                main.Show();
                Exec("insert into PRODUCTOS values ('1', 'Bisagra', 2)");
                Exec("insert into PRODUCTOS values ('2', 'broca', 3)");
                Exec("insert into PRODUCTOS values ('3', 'Tuerca', 1)");
                ComboBox letra = Get<ComboBox>(main, "cboBusquedaProducto");
                DataGridView grid = Get<DataGridView>(main, "dgvProductos");

                // Bisagra and broca both start with B but in different case, so two rows show;
                // index 0 shows all three.
                letra.SelectedIndex = letra.FindStringExact("B");
                Application.DoEvents();
                Assert.Equal(2, grid.Rows.Count);
                letra.SelectedIndex = 0;
                Application.DoEvents();
                Assert.Equal(3, grid.Rows.Count);
            }
        }

        [Fact]
        public void ProductDialogIsDisposedWhenItCloses()
        {
            using (frm_LanriZo main = new frm_LanriZo())
            {
                main.Show();
                Form dialog = null;
                // Runs inside the modal product dialog. Saving with empty fields opens a message
                // box, which the timer started in Tick also answers, and then Salir closes the
                // dialog.
                OnModal = form =>
                {
                    dialog = form;
                    Click(form, "btnGuardar_Click");
                    Click(form, "btnSalir_Click");
                };
                Click(main, "btnNewProducto_Click");

                Assert.Equal(new[] { "El campo 'Código' no puede estar vacío" }, Messages);
                // The dialog was closed by its own exit button, and this assertion requires that
                // closing it also disposed it.
                Assert.True(dialog.IsDisposed);
            }
        }

        /// <summary>
        /// Selects every row whose second cell equals the text. The earlier selection is cleared
        /// first, so a previous pick is not deleted as well.
        /// </summary>
        private static void SelectRow(DataGridView grid, string text)
        {
            grid.ClearSelection();
            foreach (DataGridViewRow row in grid.Rows)
                if ((string)row.Cells[1].Value == text)
                    row.Selected = true;
        }
    }
}
