using System;
using System.Windows.Forms;

namespace LanriZo
{
    public class frmProductos : Form
    {
        public frmProductos()
        {
        }

        public frmProductos(string id_producto)
        {
        }
    }
}
