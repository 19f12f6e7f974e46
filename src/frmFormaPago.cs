using System;
using System.Windows.Forms;

namespace LanriZo
{
    public class frmFormaPago : Form
    {
        public frmFormaPago()
        {
        }

        public frmFormaPago(string id_pago)
        {
        }
    }
}
