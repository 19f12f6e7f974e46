using System;
using System.Windows.Forms;

namespace LanriZo
{
    public class frmTipoUnidades : Form
    {
        public frmTipoUnidades()
        {
        }

        public frmTipoUnidades(string id_unidad)
        {
        }
    }
}
