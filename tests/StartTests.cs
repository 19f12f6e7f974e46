/*
 * Opens the main window in an empty folder and checks that it creates the database file and lists
 * a company once its menu node is chosen.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace LanriZo.Tests
{
    public class StartTests : TestBase
    {
        [Fact]
        public void MainWindowCreatesDatabaseAndListsCompanies()
        {
            using (frm_LanriZo main = new frm_LanriZo())
            {
                main.Show();
                Assert.True(File.Exists("lanrizo.db"));
                Exec("insert into EMPRESAS (id_empresa, nombre, cif, borrado) values (1, 'Talleres Ruiz', 'B12345678', 0)");

                TreeView menu = Get<TreeView>(main, "trvMenu");
                // The company is inserted after Show, so selecting the node must show the
                // companies panel and reload the grid; DoEvents lets that run before the grid is
                // read.
                menu.SelectedNode = menu.Nodes.Find("nodEmpresas", true)[0];
                Application.DoEvents();

                DataGridView grid = Get<DataGridView>(main, "dgvEmpresas");
                Assert.True(Get<Panel>(main, "panEmpresas").Visible);
                Assert.Equal("Nombre", grid.Columns[1].HeaderText);
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("Talleres Ruiz", grid.Rows[0].Cells[1].Value);
            }
        }
    }
}
