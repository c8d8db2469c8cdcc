using System;
using System.Reflection;
using System.Windows.Forms;

namespace AutoStat
{
    /// <summary>
    /// Shows the product name, the add-in's version and the licence details that the ribbon read
    /// when it loaded.
    /// </summary>
    public partial class frmAbout : Form
    {
        public frmAbout()
        {
            InitializeComponent();

            lblVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            lblLicenseType.Text = Globals.ThisAddIn.mLicenseType;
            lblEdition.Text = Globals.ThisAddIn.mLicenseEdition;
            lblExpiresOn.Text = Globals.ThisAddIn.mExpiresOn.ToString("dd-MMM-yyyy");
            lblDaysLeft.Text = Globals.ThisAddIn.mLicDaysLeft.ToString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
