using System;
using System.Windows.Forms;

namespace AutoStat
{
    public partial class frmTestMultivariate : Form
    {
        public frmTestMultivariate()
        {
            InitializeComponent();

            // Placeholder: this form's controls and behaviour are not written yet.
            throw new NotImplementedException();
        }
    }
}
