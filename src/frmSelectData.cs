/*
 * Collects the input range and its layout flags for the add-in. The constructor fills the controls
 * from the add-in's global settings. The range button lets the user pick cells in Excel. OK checks
 * that the text reads as a range on the active sheet, writes every choice back to the same
 * globals, loads the data and closes with DialogResult.OK. Cancel closes without changing any
 * global.
 */
using System;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace AutoStat
{
    public partial class frmSelectData : Form
    {
        public Microsoft.Office.Interop.Excel._Application app = Globals.ThisAddIn.Application;
        /// <summary>
        /// The Range returned by the last successful pick from the input box. It is only used to
        /// fill the text box with its address.
        /// </summary>
        public Microsoft.Office.Interop.Excel.Range selectedRange;

        /// <summary>
        /// The dialog opens with the range and the layout flags chosen last, when there are any.
        /// </summary>
        public frmSelectData()
        {
            InitializeComponent();
            btnCancel.DialogResult = DialogResult.Cancel;

            if (!string.IsNullOrEmpty(Globals.ThisAddIn.mStrInputDataRange))
            {
                txtRange.Text = Globals.ThisAddIn.mStrInputDataRange;
            }
            chkHeaders.Checked = Globals.ThisAddIn.mHasHeaders;
            chkTimeSeries.Checked = Globals.ThisAddIn.mHasTimeSeries;
            chkNumericSeries.Checked = Globals.ThisAddIn.mHasNumericSeries;
            chkHorizontal.Checked = Globals.ThisAddIn.mHorizontalData;
        }

        private void btnRange_Click(object sender, EventArgs e)
        {
            errorProvider1.Clear();

            try
            {
                // Type 8 makes the input box return a Range; cancelling throws and is ignored, so
                // the text box keeps its old value.
                selectedRange = app.InputBox("Select the data", "Select a Range", Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, 8);
                this.Focus();
            }
            catch (Exception)
            { }

            if (selectedRange != null)
            {
                txtRange.Text = selectedRange.get_Address(Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The range text is resolved on the sheet that is active when OK is pressed, and that
            // sheet's name is the one stored below.
            Excel.Worksheet activeSheet = (Excel.Worksheet)app.ActiveSheet;

            errorProvider1.Clear();

            // A blank or all-space entry is refused before Excel is asked, and the error icon
            // marks the text box.
            if (txtRange.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(txtRange, "Please select the data range !");
                txtRange.Focus();
                return;
            }

            try
            {
                // The returned range is discarded. The call only serves to throw on text that is
                // not a valid reference, such as "A1:", so nothing is stored.
                activeSheet.get_Range(txtRange.Text.Trim(), System.Reflection.Missing.Value);
            }
            catch (Exception)
            {
                errorProvider1.SetError(txtRange, "The data range cannot be read. Please select it again !");
                txtRange.Focus();
                return;
            }

            Globals.ThisAddIn.mStrInputSheetName = activeSheet.Name;
            Globals.ThisAddIn.mStrInputDataRange = txtRange.Text.Trim();
            Globals.ThisAddIn.mHasHeaders = chkHeaders.Checked;
            Globals.ThisAddIn.mHasTimeSeries = chkTimeSeries.Checked;
            Globals.ThisAddIn.mHasNumericSeries = chkNumericSeries.Checked;
            Globals.ThisAddIn.mHorizontalData = chkHorizontal.Checked;

            // This sets mInputDataRange and mDtInputData, and with them mColumnHeaders.
            Globals.ThisAddIn.LoadSelectionData();

            // This is reached only after the data has loaded, so callers that see OK can rely on
            // the new selection.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            errorProvider1.Clear();

            // DialogResult stays at Cancel, set in the constructor, so the caller can tell this
            // close apart from OK.
            Close();
        }
    }
}
