using System;
using System.Windows.Forms;

namespace AutoStat
{
    /// <summary>
    /// Chooses what the quick report shows besides the forecast. The choices are kept in the
    /// add-in and in the active workbook's AutoStatQR* document properties.
    /// </summary>
    public partial class frmSettings : Form
    {
        public frmSettings()
        {
            InitializeComponent();

            chkErrorBands.Checked = Globals.ThisAddIn.mQRErrorBands;
            chkOOSTest.Checked = Globals.ThisAddIn.mQROOSTest;
            chkModelRank.Checked = Globals.ThisAddIn.mQRModelRank;
            chkFCastData.Checked = Globals.ThisAddIn.mQRFCastData;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Globals.ThisAddIn.mQRErrorBands = chkErrorBands.Checked;
            Globals.ThisAddIn.mQROOSTest = chkOOSTest.Checked;
            Globals.ThisAddIn.mQRModelRank = chkModelRank.Checked;
            Globals.ThisAddIn.mQRFCastData = chkFCastData.Checked;

            // Define Variables adds the four properties only with the workbook's first
            // properties, so each is updated where the workbook has it and added where not.
            string[] names = { "AutoStatQRErrorBand", "AutoStatQROOSTest", "AutoStatQRModelRank", "AutoStatQRFCastData" };
            bool[] values = { chkErrorBands.Checked, chkOOSTest.Checked, chkModelRank.Checked, chkFCastData.Checked };
            var customProperties = (Microsoft.Office.Core.DocumentProperties)Globals.ThisAddIn.Application.ActiveWorkbook.CustomDocumentProperties;
            for (int i = 0; i < names.Length; i++)
            {
                bool isPresent = false;
                foreach (Microsoft.Office.Core.DocumentProperty prop in customProperties)
                {
                    if (prop.Name == names[i])
                    {
                        prop.Value = values[i] ? "Yes" : "No";
                        isPresent = true;
                    }
                }
                if (!isPresent)
                {
                    customProperties.Add(names[i], false, Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeString, values[i] ? "Yes" : "No");
                }
            }

            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
