using System;
using System.Windows.Forms;

namespace AutoStat
{
    /// <summary>
    /// Shows an error message in a read-only box the user can scroll and copy from.
    /// </summary>
    public partial class frmERROR : Form
    {
        public frmERROR(string errmsg)
        {
            InitializeComponent();

            // Callers join the message and stack trace with "\n"; a Windows text box breaks lines
            // only on "\r\n".
            this.txtError.Text = (errmsg ?? string.Empty).Replace("\r\n", "\n").Replace("\n", "\r\n");
            this.txtError.Select(0, 0);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
