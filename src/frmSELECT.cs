using System;
using System.Windows.Forms;

namespace LanriZo
{
    public class frmSELECT : Form
    {
        public frmSELECT(string sql)
        {
        }
    }
}
