/*
 * Asks where forecast output should go: a cell on the current worksheet or a new worksheet. OK
 * checks that choice, records it in the add-in's shared mOutput, mOutputCell, mOutputSheet and
 * mOutputRange, then calls RunModel, which depends on those fields being set. The radio buttons
 * and text boxes keep each other in step: entering or filling one output kind checks its button
 * and clears the other kind's text. RunModel is virtual, and it leaves currowpos and the
 * correlation arrays for derived forms.
 */
using System;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

using MathNet.Numerics.LinearAlgebra;

namespace AutoStat
{
    public partial class frmAutoSelect : Form
    {
        /// <summary>
        /// Captured when the form is built; a Range output address is resolved on this sheet.
        /// </summary>
        public Excel.Worksheet activeSheet = Globals.ThisAddIn.Application.ActiveSheet;
        public Excel._Application app = Globals.ThisAddIn.Application;
        public Excel.Range selectedRange;

        // What the automatic selection gives back, for the forms that write more below it.
        protected int currowpos;
        protected double[] correlation;
        protected int[] correlationindex;

        public frmAutoSelect()
        {
            InitializeComponent();

            // As the other forecasting forms do, the data is read again: switching workbooks
            // clears it.
            Globals.ThisAddIn.LoadData();

            // Prefills the next free sheet name, so New Worksheet can be chosen without typing.
            txtSheetName.Text = Globals.ThisAddIn.GetNextWorksheetName("Sheet");

            // Restores the last output choice; if mOutput is neither "Range" nor "Sheet", the
            // designer default (Current Worksheet checked) stays.
            if (Globals.ThisAddIn.mOutput == "Range")
            {
                rdoOutRange.Checked = true;
                rdoOutSheet.Checked = false;

                txtOutCell.Text = Globals.ThisAddIn.mOutputCell;
            }
            else if (Globals.ThisAddIn.mOutput == "Sheet")
            {
                rdoOutRange.Checked = false;
                rdoOutSheet.Checked = true;

                txtOutCell.Text = "";
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            errorProvider1.Clear();

            if (rdoOutSheet.Checked == true)
            {
                if (txtSheetName.Text.Length == 0)
                {
                    errorProvider1.SetError(txtSheetName, "Please enter the name of the new worksheet !");
                    txtSheetName.Focus();
                    return;
                }
                // Excel refuses duplicate sheet names, so a clash is reported here before any
                // sheet is added.
                foreach (Excel.Worksheet sheet in app.Worksheets)
                {
                    if (sheet.Name == txtSheetName.Text.Trim())
                    {
                        errorProvider1.SetError(txtSheetName, "Worksheet already exists !");
                        txtSheetName.Focus();
                        return;
                    }
                }

                this.txtOutCell.Text = "";
                Globals.ThisAddIn.mOutput = "Sheet";
                Globals.ThisAddIn.mOutputSheetName = txtSheetName.Text;

                // The new sheet gets its output anchored at A1.
                Excel.Worksheet mSheetNew = (Excel.Worksheet)app.Worksheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                Globals.ThisAddIn.mOutputSheet = mSheetNew;
                Globals.ThisAddIn.mOutputSheet.Name = txtSheetName.Text;
                Globals.ThisAddIn.mOutputRange = (Excel.Range)Globals.ThisAddIn.mOutputSheet.get_Range("A1", Type.Missing);
            }

            else if (rdoOutRange.Checked == true)
            {
                if (txtOutCell.Text.Length == 0)
                {
                    errorProvider1.SetError(btnRange3, "Please select the Output Cell/Range !");
                    txtOutCell.Focus();
                    return;
                }
                this.txtSheetName.Text = "";
                Globals.ThisAddIn.mOutput = "Range";
                Globals.ThisAddIn.mOutputCell = txtOutCell.Text;
                Globals.ThisAddIn.mOutputSheet = Globals.ThisAddIn.Application.ActiveSheet;
                // get_Range throws on an address it cannot parse; the form then stays open with
                // the error shown.
                try
                {
                    Globals.ThisAddIn.mOutputRange = (Excel.Range)this.activeSheet.get_Range(txtOutCell.Text.Trim(), Type.Missing);
                }
                catch (Exception)
                {
                    errorProvider1.SetError(btnRange3, "Please select a valid Output Cell/Range !");
                    txtOutCell.Focus();
                    return;
                }
            }

            // Runs only after every output field above is set for the chosen kind.
            RunModel();

            this.Close();
        }

        /// <summary>
        /// Runs the automatic selection onto the output chosen and writes the model selected below
        /// its results; currowpos is then the first row below the results.
        /// </summary>
        protected virtual void RunModel()
        {
            Matrix<double> modelforecast;
            string[] strOutType;
            string modelselected;

            Globals.Ribbons.AutoStatRibbon.AutoSelectModelAndOutputCharts(Globals.ThisAddIn.mOutputSheet, out modelforecast, out strOutType, out currowpos, out modelselected, out correlation, out correlationindex);

            // One row below the results, as the quick report writes it.
            Excel.Range cellO = (Excel.Range)Globals.ThisAddIn.mOutputSheet.Cells[currowpos + 1, Globals.ThisAddIn.mOutputRange.Column];
            // For example, currowpos 20 with output anchored in column C puts this label in C21; a
            // new-sheet output always uses column A.
            cellO.Value = "Model selected: " + modelselected;
            cellO.Font.Bold = true;
        }

        private void btnRange3_Click(object sender, EventArgs e)
        {
            errorProvider1.Clear();

            // Checking this button clears the sheet name through rdoOutRange_CheckedChanged.
            rdoOutRange.Checked = true;

            try
            {
                // Type 8 asks Excel for a range; if the user cancels, the result isn't a Range,
                // the assignment throws, and the catch leaves selectedRange as it was.
                selectedRange = app.InputBox("Select Output Location", "Select a Cell/Range", Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, 8);
                this.Focus();
            }
            catch (Exception)
            { }

            // An address such as "$B$2:$D$5" becomes "$B$2"; an earlier pick is written again if
            // this one was cancelled.
            if (selectedRange != null)
            {
                // Output is anchored at one cell, so only the top-left address of a block is kept.
                txtOutCell.Text = selectedRange.get_Address(Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing).Split(':')[0];
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void rdoOutRange_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoOutRange.Checked == true)
            {
                txtSheetName.Text = "";
            }
        }

        private void rdoOutSheet_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoOutSheet.Checked == true)
            {
                txtOutCell.Text = "";
            }
        }

        /// <summary>
        /// Entering either box checks its button, whose CheckedChanged handler then clears the
        /// other box.
        /// </summary>
        private void txtOutCell_Enter(object sender, EventArgs e)
        {
            rdoOutRange.Checked = true;
        }

        private void txtSheetName_Enter(object sender, EventArgs e)
        {
            rdoOutSheet.Checked = true;
        }
    }
}
