using System;
using System.Windows.Forms;

namespace LanriZo
{
    public class frmAddProducto : Form
    {
        public frmAddProducto(frmDetalle detalle)
        {
        }
    }
}
