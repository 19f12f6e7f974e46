/*
 * Reaches the SQL console through the main window's menu tree. The console stays unavailable until
 * the version label gets a right-click; after that it runs a valid statement, one against a
 * misspelled table and one too short to run. The second test checks that the Finalizar node hides
 * the window.
 */
using System.Windows.Forms;
using Xunit;

namespace LanriZo.Tests
{
    /// <summary>
    /// The SQL console behind the right-click on the version label, and Finalizar.
    /// </summary>
    public class ConsoleTests : TestBase
    {
        private static void Choose(frm_LanriZo main, string node)
        {
            // Choosing a node of the shown tree raises AfterSelect, as a click does
            TreeView menu = Get<TreeView>(main, "trvMenu");
            // Find searches every level and the first match is used. An unknown name gives an
            // empty array, so the index fails the test.
            menu.SelectedNode = menu.Nodes.Find(node, true)[0];
        }

        [Fact]
        public void ConsoleOpensAfterRightClickAndRunsStatements()
        {
            using (frm_LanriZo main = new frm_LanriZo())
            {
                main.Show();
                Choose(main, "nodConsola");
                // Before the right-click the node only answers "Opción no disponible", the first
                // recorded message.
                Assert.False(Get<Panel>(main, "panConsola").Visible);

                Call(main, "lblVersion_MouseDown", null, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
                // Another node is chosen first, because setting SelectedNode to the node already
                // selected raises no AfterSelect.
                Choose(main, "nodEmpresas");
                Choose(main, "nodConsola");
                Assert.True(Get<Panel>(main, "panConsola").Visible);

                TextBox comando = Get<TextBox>(main, "txtComando");
                comando.Text = "insert into PAGOS values (1, 'Contado')";
                Click(main, "btnEjecutar_Click");
                comando.Text = "insert into PAGO values (2, 'Pagaré')";
                Click(main, "btnEjecutar_Click");
                // Trimmed, this is three letters, and the console refuses it as too short without
                // running it.
                comando.Text = " del ";
                Click(main, "btnEjecutar_Click");
            }

            Assert.Equal(4, Messages.Count);
            Assert.Equal("Opción no disponible", Messages[0]);
            Assert.Equal("El comando SQL:\n\ninsert into PAGOS values (1, 'Contado')\n\nse ejecutó correctamente", Messages[1]);
            Assert.StartsWith("El comando no ha afectado a ningún registro:", Messages[2]);
            Assert.Contains("PAGO", Messages[2]);
            Assert.Equal("El comando no es válido: es muy corto", Messages[3]);
            Assert.Equal("Contado", Query("select descripcion from PAGOS where id_pago=1"));
        }

        [Fact]
        public void FinalizarEndsTheProgram()
        {
            frm_LanriZo main = new frm_LanriZo();
            main.Show();
            Choose(main, "nodFinalizar");
            // DoEvents processes pending window messages, so the effect of Finalizar is visible
            // before Visible is read.
            Application.DoEvents();
            Assert.False(main.Visible);
        }
    }
}
