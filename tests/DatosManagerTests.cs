/*
 * Pins DatosManager's return conventions. getUniqueValue gives null for no row and an empty string
 * for a NULL value. executeNonQuery gives an empty string on success and the error text on
 * failure. loadCombo makes SelectedValue a string.
 */
using System.Windows.Forms;
using Xunit;

namespace LanriZo.Tests
{
    public class DatosManagerTests : TestBase
    {
        [Fact]
        public void UniqueValueIsNullWithoutRowAndEmptyForNull()
        {
            DatosManager db = new DatosManager();
            Assert.Null(db.getUniqueValue("select nombre from EMPRESAS where id_empresa=99"));
            Assert.Equal("", db.getUniqueValue("select max(id_empresa)+1 from EMPRESAS"));
            Assert.Equal("", db.getUniqueValue("select sum(total) from ENTRADAS_FACTURA"));
            db.dispose();
            // The second dispose shows that calling it again does not throw.
            db.dispose();
        }

        [Fact]
        public void NonQueryReturnsErrorText()
        {
            DatosManager db = new DatosManager();
            Assert.Equal("", db.executeNonQuery("insert into PAGOS values (5, 'Contado')"));
            Assert.Contains("NO_SUCH_TABLE", db.executeNonQuery("insert into NO_SUCH_TABLE values (1)").ToUpper());
            db.dispose();
        }

        [Fact]
        public void ComboValuesAreStrings()
        {
            using (ComboBox combo = new ComboBox())
            using (Form form = new Form())
            {
                form.Controls.Add(combo);
                DatosManager db = new DatosManager();
                db.loadCombo(combo, "select id_pais, pais from PAISES order by pais");
                db.dispose();
                combo.SelectedIndex = combo.FindString("España");
                // The value is the string "1", not a number, so code reading SelectedValue
                // compares text.
                Assert.Equal("1", combo.SelectedValue);
            }
        }
    }
}
