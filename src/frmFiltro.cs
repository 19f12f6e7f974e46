using System;
using System.Windows.Forms;

namespace LanriZo
{
    public class frmFiltro : Form
    {
        public frmFiltro(string destino)
        {
        }
    }
}
