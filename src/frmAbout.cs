using System;
using System.Windows.Forms;

namespace AutoStat
{
    public partial class frmAbout : Form
    {
        public frmAbout()
        {
            InitializeComponent();

            // Placeholder: this form's controls and behaviour are not written yet.
            throw new NotImplementedException();
        }
    }
}
