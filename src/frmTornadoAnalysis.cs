/*
 * Builds a dialog in the Excel add-in that lists the forecast and explanatory variables, takes
 * exactly one chosen variable and an output place, and writes two result tables to the sheet. The
 * constructor fills the list and restores the last output choice from the add-in's shared state.
 * OK checks the inputs, stores the output sheet and range back in that shared state, fits a VAR
 * through StatModel, and passes the chosen variable's column index to the causality test. The
 * radio buttons, text boxes and range picker keep each other in step, so only one output mode ever
 * holds text.
 */
using System;
using System.IO.IsolatedStorage;
using System.Linq;
using Excel = Microsoft.Office.Interop.Excel;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace AutoStat
{
    public partial class frmTornadoAnalysis : Form
    {
        /// <summary>
        /// Public fields set to empty strings or an empty array here; this form's own code never
        /// reads or writes them again.
        /// </summary>
        public string XRange = "";
        public string YRange = "";
        public string[] XYHeaders = new string[100];

        /// <summary>
        /// Captured once, when the form is built; OK parses the output cell against this sheet and
        /// later points it at the output sheet.
        /// </summary>
        public Excel.Worksheet activeSheet = Globals.ThisAddIn.Application.ActiveSheet;
        public Excel._Application app = Globals.ThisAddIn.Application;
        public Excel.Range selectedRange;

        public frmTornadoAnalysis()
        {
            InitializeComponent();

            // LoadData must run before the loop below, because the loop reads the header lists and
            // flags it fills.
            this.Refresh();
            Globals.ThisAddIn.LoadData();
            // Header 0 is left out of the list, and so are the columns that are not variables: the
            // list is the forecast variables and the explanatory ones, the causality VAR's columns.
            for (int i = 0; i < Globals.ThisAddIn.mColumnHeaders.Count; i++)
            {
                if (i >= 1 && (Globals.ThisAddIn.mForecastColumnHeaders.Contains(Globals.ThisAddIn.mColumnHeaders[i]) || (Globals.ThisAddIn.mHasExog && Globals.ThisAddIn.mExogenColumnHeaders.Contains(Globals.ThisAddIn.mColumnHeaders[i]))))
                {
                    this.lstFrom.Items.Add(Globals.ThisAddIn.mColumnHeaders[i].ToString());
                }
            }
            
            // The proposed name stays in the box in the "Range" case: rdoOutRange is already
            // checked by the designer, so setting it again raises no CheckedChanged and
            // txtSheetName is not cleared.
            txtSheetName.Text = Globals.ThisAddIn.GetNextWorksheetName("Sheet");

            // Any other stored mode leaves the designer default, Current Worksheet, checked with
            // an empty cell box.
            if (Globals.ThisAddIn.mOutput == "Range")
            {
                rdoOutRange.Checked = true;
                rdoOutSheet.Checked = false;

                txtOutCell.Text = Globals.ThisAddIn.mOutputCell;
            }
            else if (Globals.ThisAddIn.mOutput == "Sheet")
            {
                rdoOutRange.Checked = false;
                // Checking rdoOutSheet raises its CheckedChanged handler, which clears txtOutCell
                // as well.
                rdoOutSheet.Checked = true;

                txtOutCell.Text = "";
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            errorProvider1.Clear();

            // Zero or several selected items both stop here, before any sheet is touched.
            if (lstFrom.SelectedItems.Count != 1)
            {
                errorProvider1.SetError(lstFrom, "Please select one forecast/dependent variable assumed to change");
                return;
            }

            if (rdoOutSheet.Checked == true)
            {
                if (txtSheetName.Text.Length == 0)
                {
                    errorProvider1.SetError(txtSheetName, "Please enter the name of the new worksheet !");
                    txtSheetName.Focus();
                    return;
                }
                // Names are compared exactly against the trimmed text, over the sheets of the
                // active workbook.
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

                // With every argument missing, Excel inserts the new sheet before the active one
                // and makes it active.
                Excel.Worksheet mSheetNew = (Excel.Worksheet)app.Worksheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                Globals.ThisAddIn.mOutputSheet = mSheetNew;
                Globals.ThisAddIn.mOutputSheet.Name = txtSheetName.Text;
                // A new sheet always receives its output from A1.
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
                // The output sheet is the sheet active at this moment, but the address is parsed
                // on the sheet captured when the form was built.
                Globals.ThisAddIn.mOutputSheet = Globals.ThisAddIn.Application.ActiveSheet;
                try
                {
                    // get_Range throws on text that is not an address, which is caught and shown
                    // on the range button.
                    Globals.ThisAddIn.mOutputRange = (Excel.Range)this.activeSheet.get_Range(txtOutCell.Text.Trim(), Type.Missing);
                }
                catch (Exception)
                {
                    errorProvider1.SetError(btnRange3, "Please select a valid Output Cell/Range !");
                    txtOutCell.Focus();
                    return;
                }
            }

            var STAT = new JALDANIA.StatModel();
            int starter = 1;
            // starter defaults to 1 and only changes when the first forecast row parses as a date; a
            // failing conversion or lookup is swallowed and keeps 1.
            if (Globals.ThisAddIn.mHasTimeSeries)
            {
                try
                {
                    starter = Globals.ThisAddIn.GetStarter(Convert.ToDateTime(Globals.ThisAddIn.mDtForecastVariables.Rows[0][0]));
                }
                catch (Exception)
                {
                }
            }

            // The explanatory variables are causes to test too: the VAR holds their columns after
            // the forecast variables'.
            var varData = Globals.ThisAddIn.mHasExog ? Globals.ThisAddIn.mMatrix.Append(Globals.ThisAddIn.mMtInputExog) : Globals.ThisAddIn.mMatrix;
            var varHeaders = Globals.ThisAddIn.mForecastColumnHeaders.Concat(Globals.ThisAddIn.mHasExog ? Globals.ThisAddIn.mExogenColumnHeaders : Enumerable.Empty<string>()).ToList();
            var X = Globals.ThisAddIn.mDtInputData.Rows.Count;
            // Y counts the VAR's variables, varData's columns; the loops below match names against
            // their headers and store j - 1 as a zero-based variable index.
            var Y = varData.ColumnCount;
            var P = Globals.ThisAddIn.mVARLag;
            // R counts the deterministic columns: "Constant" or "Trend" gives 1, "Constant &
            // Trend" gives 2, anything else 0.
            var R = (Globals.ThisAddIn.mForecastType == "Constant") ? 1 :
                (Globals.ThisAddIn.mForecastType == "Trend") ? 1 :
                (Globals.ThisAddIn.mForecastType == "Constant & Trend") ? 2 : 0;
            // Each lag uses up one leading row; for example 100 input rows and P = 2 leave 98
            // periods.
            var Periods = X - P;

            // C gets Y * (P + 1) + R columns; with Y = 3, P = 2 and R = 2 that is 3 * 3 + 2 = 11.
            MathNet.Numerics.LinearAlgebra.Matrix<double> C = new MathNet.Numerics.LinearAlgebra.Double.DenseMatrix(Periods, Y * (P + 1) + R);
            var A = new MathNet.Numerics.LinearAlgebra.Matrix<double>[P];
            MathNet.Numerics.LinearAlgebra.Matrix<double> Phi_L = new MathNet.Numerics.LinearAlgebra.Double.DenseMatrix(Y, Y * P + R);
            MathNet.Numerics.LinearAlgebra.Matrix<double> Z = new MathNet.Numerics.LinearAlgebra.Double.DenseMatrix(Y, Y);
            MathNet.Numerics.LinearAlgebra.Matrix<double> Y_estim = new MathNet.Numerics.LinearAlgebra.Double.DenseMatrix(Periods, Y);
            MathNet.Numerics.LinearAlgebra.Matrix<double> U = new MathNet.Numerics.LinearAlgebra.Double.DenseMatrix(Periods, Y);

            // The matrices are sized above and passed by ref for the model to fill; the forecast
            // type goes in lower case, such as "constant & trend".
            STAT.VAR(varData, P, starter, ref C, ref A, ref Phi_L, ref Z, ref Y_estim, ref U, Globals.ThisAddIn.mForecastType.ToLower(), Globals.ThisAddIn.mFrequency, null);
            double[] F_Res = null; double[] F_array = null; 
            string topVarName = "", botVarName = "";
            // topVarName joins every unselected item with ", ", in list order; items A, B, C with
            // C selected give "A, B, ", and the TrimEnd below turns it into "A, B".
            for (int sel = 0; sel < lstFrom.Items.Count; sel++)
            {
                if (lstFrom.Items[sel].ToString() != lstFrom.SelectedItem.ToString())
                {
                    topVarName = topVarName + lstFrom.Items[sel].ToString() + ((sel == lstFrom.Items.Count - 1)?"":", ");
                }
            }
            topVarName = topVarName.TrimEnd(new char[] { ',', ' ' });
            botVarName = lstFrom.SelectedItem.ToString();
            // Holds one entry, the zero-based VAR column of the selected variable; with headers
            // GDP, CPI, Rate and CPI selected, the match is at j = 2 and 1 is stored.
            int[] topCntrl = new int[lstFrom.SelectedItems.Count]; 
            for (int i = 0; i < lstFrom.SelectedItems.Count; i++)
            {
                for (int j = 1; j <= Y; j++)
                {
                    if(lstFrom.SelectedItems[i].ToString() == varHeaders[j - 1]) {
                        topCntrl[i] = j - 1; break;
                    }
                }
            }
            // Sized to every item but the selected one, and filled in list order with the column
            // indexes of the unselected variables.
            int[] botCntrl = new int[lstFrom.Items.Count - 1]; 
            int botIndex = 0;
            for (int i = 0; i < lstFrom.Items.Count; i++)
            {
                for (int j = 1; j <= Y; j++)
                {
                    if (lstFrom.Items[i].ToString() != lstFrom.SelectedItem.ToString() && lstFrom.Items[i].ToString() == varHeaders[j - 1])
                    {
                        botCntrl[botIndex++] = j - 1; break;
                    }
                }
            }


            // Only the top-left cell of the output range is used as the anchor; all later cells
            // are placed relative to it.
            Excel.Range cellO = Globals.ThisAddIn.mOutputSheet.Cells[Globals.ThisAddIn.mOutputRange.Row, Globals.ThisAddIn.mOutputRange.Column];
            activeSheet = Globals.ThisAddIn.mOutputSheet;

            Excel.Range cell_1, cell_2, rng;
            Excel.Borders border;

            // Only a single selected variable gets this far: the check at the top keeps the dialog
            // open, before any sheet is added, for none or several.
            if (lstFrom.SelectedItems.Count == 1)
            {
                // The code reads F_Res as F-statistic [0], the two degrees of freedom [1] and [2],
                // and p-value [3]; F_array as chi-squared statistic [0], degrees of freedom [1]
                // and p-value [2], and guards against F_array being left null.
                STAT.Causality_Test(topCntrl, Y, P, Globals.ThisAddIn.mForecastType.ToLower(), C, Y_estim, Z, ref F_Res, ref F_array, null, null, 1, null, false, 100);
                cellO.Value = "Granger Causality Test Results";
                cellO.Font.Bold = true;
                cellO.Cells[2, 1] = "Level of significance: 0.05";
                cellO.Cells[3, 1] = "Degrees of freedom 1 = " + F_Res[1];
                cellO.Cells[4, 1] = "Degrees of freedom 2 = " + F_Res[2];
                cellO.Cells[5, 1] = "Null Hypothesis: " + topVarName.Trim() + " Do not Granger-causes " + botVarName.Trim();
                // With the title in row r, rows r+1 to r+4 hold the notes and this moves the
                // anchor to row r+5, where the 2-row by 5-column table starts.
                cellO = cellO.Cells[6, 1];

                cell_1 = (Excel.Range)activeSheet.Cells[cellO.Row, cellO.Column];
                cell_2 = (Excel.Range)activeSheet.Cells[cellO.Row + 1, cellO.Column + 4];
                rng = activeSheet.get_Range(cell_1, cell_2);
                rng.Columns.AutoFit();
                rng.Rows.AutoFit();
                rng.EntireColumn.AutoFit();

                border = rng.Borders;
                border.LineStyle = Excel.XlLineStyle.xlContinuous;
                border.Weight = 2d;
                rng.Cells[1, 1] = "Null Hypothesis (H0)";
                rng.Cells[1, 2] = "F-Statistic";
                rng.Cells[1, 3] = "p-value";
                rng.Cells[1, 4] = "Result";
                rng.Cells[1, 5] = "Does a causal relationship exist?";

                rng.Cells[2, 1] = topVarName.Trim() + " => " + botVarName.Trim();
                rng.Cells[2, 2] = Math.Round(F_Res[0], 4);
                // A tiny value such as 0.00003 rounds to 0 at four places, so the cell is
                // rewritten with the unrounded figure rather than showing 0.
                if (rng.Cells[2, 2].Value == 0.0) { rng.Cells[2, 2] = F_Res[0]; }
                rng.Cells[2, 3] = Math.Round(F_Res[3], 4);
                if (rng.Cells[2, 3].Value == 0.0) { rng.Cells[2, 3] = F_Res[3]; }
                rng.Cells[2, 5].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
                // The 0.05 cut-off is the level printed in the notes above.
                if (F_Res[3] < 0.05)
                {
                    rng.Cells[2, 4] = "Reject H0";
                    rng.Cells[2, 5] = "Yes";
                }
                else
                {
                    rng.Cells[2, 4] = "Fail to reject H0";
                    rng.Cells[2, 5] = "No";
                }

                // Relative to the table's first row r+5 this is row r+8, which leaves row r+7
                // blank between the two sections.
                cellO = cellO.Cells[4, 1];
                cellO.Value = "Instantaneous Causality Test Results"; 
                cellO.Font.Bold = true;
                cellO.Cells[2, 1] = "Level of significance: 0.05";
                cellO.Cells[3, 1] = "Degrees of freedom: " + (F_array != null ? F_array[1].ToString() : "").ToString();
                cellO.Cells[4, 1] = "Null Hypothesis: No instantaneous causality between: " + topVarName.Trim() + " and " + botVarName.Trim();
                // The second table begins four rows below its title, after three note rows.
                cellO = cellO.Cells[5,1]; 
                cell_1 = (Excel.Range)activeSheet.Cells[cellO.Row, cellO.Column];
                cell_2 = (Excel.Range)activeSheet.Cells[cellO.Row + 1, cellO.Column + 4];
                rng = activeSheet.get_Range(cell_1, cell_2);
                rng.Columns.AutoFit();
                rng.Rows.AutoFit();
                rng.EntireColumn.AutoFit();

                border = rng.Borders;
                border.LineStyle = Excel.XlLineStyle.xlContinuous;
                border.Weight = 2d;
                rng.Cells[1, 1] = "Null Hypothesis (H0)";
                rng.Cells[1, 2] = "Chi-squared Statistic";
                rng.Cells[1, 3] = "p-value";
                rng.Cells[1, 4] = "Result";
                rng.Cells[1, 5] = "Does a causal relationship exist?";

                rng.Cells[2, 1] = topVarName.Trim() + " not => " + botVarName.Trim();
                // With no F_array the statistic and p-value cells hold 0 and the Result and answer
                // cells get a single space.
                rng.Cells[2, 2] = (F_array != null ? Math.Round(F_array[0], 4) : 0);
                if (rng.Cells[2, 2].Value == 0.0) { rng.Cells[2, 2] = (F_array != null ? F_array[0] : 0); }
                rng.Cells[2, 3] = (F_array != null ? Math.Round(F_array[2], 4) : 0);
                if (rng.Cells[2, 3].Value == 0.0) { rng.Cells[2, 3] = (F_array != null ? F_array[2] : 0); }
                rng.Cells[2, 5].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
                if (F_array != null)
                {
                    if (F_array[2] < 0.05)
                    {
                        rng.Cells[2, 4] = "Reject H0";
                        rng.Cells[2, 5] = "Yes";
                    }
                    else
                    {
                        rng.Cells[2, 4] = "Fail to reject H0";
                        rng.Cells[2, 5] = "No";
                    }
                }
                else
                {
                    rng.Cells[2, 4] = " ";
                    rng.Cells[2, 5] = " ";
                }
            }
            else
            {
                return;
            }

            // Reached only after both tables are written; every failed check above returns with
            // the dialog still open.
            this.Close();

        }

        /// <summary>
        /// Choosing an output range also switches the mode to Current Worksheet, which clears the
        /// sheet-name box through its CheckedChanged handler.
        /// </summary>
        private void btnRange3_Click(object sender, EventArgs e)
        {
            errorProvider1.Clear();

            rdoOutRange.Checked = true;

            try
            {
                // Type 8 asks Excel for a range; if the prompt returns something that cannot be
                // assigned as a range, such as on cancel, the exception is swallowed and
                // selectedRange keeps its previous value.
                selectedRange = app.InputBox("Select Output Location", "Select a Cell/Range", Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, 8);
                this.Focus();
            }
            catch (Exception)
            { }

            if (selectedRange != null && selectedRange.get_Address(Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing) != null)
            {
                // The default address is absolute, so a block such as "$B$2:$D$4" is cut at the
                // colon to its first cell, "$B$2".
                if (selectedRange.get_Address(Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing).Contains(":"))
                {
                    txtOutCell.Text = selectedRange.get_Address(Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing).Substring(0, selectedRange.get_Address(Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing).IndexOf(":"));
                }
                else
                {
                    txtOutCell.Text = selectedRange.get_Address(Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSelectNewRange_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Together with the handler below, this keeps text in only the box of the checked mode.
        /// </summary>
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
        /// Entering either text box checks its radio button, and that in turn clears the other box.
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
