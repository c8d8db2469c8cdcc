using System;
using System.Windows.Forms;

namespace AutoStat
{
    public partial class frmManualSelectArima : Form
    {
        public frmManualSelectArima()
        {
            InitializeComponent();

            // Placeholder: this form's controls and behaviour are not written yet.
            throw new NotImplementedException();
        }
    }
}
