using System;
using System.Windows.Forms;

namespace AutoStat
{
    public partial class frmModelPerformance : Form
    {
        public frmModelPerformance()
        {
            InitializeComponent();

            // Placeholder: this form's controls and behaviour are not written yet.
            throw new NotImplementedException();
        }
    }
}
