using System.Windows.Forms;

namespace AutoStat
{
    /// <summary>
    /// A small dialog that tells the user a long computation is running.
    /// </summary>
    public partial class Processing : Form
    {
        public Processing()
        {
            InitializeComponent();
        }
    }
}
