using System;
using System.Windows.Forms;

namespace AutoStat
{
    public partial class frmAutoSelect : Form
    {
        public frmAutoSelect()
        {
            InitializeComponent();

            // Placeholder: this form's controls and behaviour are not written yet.
            throw new NotImplementedException();
        }
    }
}
