/*
 * Runs the dialog in which the user sorts the columns or rows of the chosen worksheet range into
 * forecast (dependent) and explanatory (independent) series, and sets the data frequency and
 * forecast horizon. On load it converts the input range into rangeTable, lists the usable series
 * in lstData and restores earlier choices and settings from Globals.ThisAddIn. The four arrow
 * handlers move items between lstData and the two target lists. On OK it writes the frequency,
 * horizon, the forecast and exogenous tables and matrices, and the variable lists back into
 * Globals.ThisAddIn. It then stores the same settings as custom document properties on the
 * workbook and can start a quick report. ThisAddIn is the shared state throughout, and OK depends
 * on ndDate and rangeTable having been filled by the load handler.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace AutoStat
{
    public partial class frmAssignData : Form
    {
        /// <summary>
        /// Captured once, when the form is constructed, so later changes to the active sheet do not
        /// affect it; the OK handler reactivates this sheet after closing.
        /// </summary>
        public Microsoft.Office.Interop.Excel.Worksheet
                activeSheet = Globals.ThisAddIn.Application.ActiveSheet;
        /// <summary>
        /// Workbook whose custom document properties receive the saved settings when OK succeeds.
        /// </summary>
        public Microsoft.Office.Interop.Excel.Workbook
                activeWorkBook = Globals.ThisAddIn.Application.ActiveWorkbook;
        public Microsoft.Office.Interop.Excel._Application app = Globals.ThisAddIn.Application;
        public Microsoft.Office.Interop.Excel.Range selectedRange;
        /// <summary>
        /// Table built from the input range during load; its first column holds the time, number or
        /// row values, and the OK handler copies its columns by name into the forecast and
        /// exogenous tables.
        /// </summary>
        public DataTable rangeTable;
        /// <summary>
        /// First and last values of rangeTable's first column, parsed as dates; they stay at
        /// DateTime.MinValue (year 1) when parsing fails, which is what the Year &gt; 1900 tests
        /// detect.
        /// </summary>
        public DateTime stDate;
        public DateTime ndDate;
        /// <summary>
        /// End date of the forecast, taken either from txtFCastTo or computed from ndDate plus the
        /// spinner count.
        /// </summary>
        public DateTime dateFCastTo;

        public frmAssignData()
        {
            InitializeComponent();
            // Because the buttons carry dialog results, a click closes a modal dialog unless the
            // handler resets DialogResult to None, which the OK handler does on every validation
            // failure.
            btnOK.DialogResult = DialogResult.OK;
            btnCancel.DialogResult = DialogResult.Cancel;
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside its range, so
            // the stored horizon must lie between 0 and the designer maximum of 10000.
            txtFreqAhead.Value = Globals.ThisAddIn.mForecastHorizon;
            this.Refresh();
        }

        private void frmAssignData_Load(object sender, EventArgs e)
        {
            // Called before any of the ThisAddIn range and flags below are read, since every
            // branch depends on them.
            Globals.ThisAddIn.LoadSelectionData();

            // Counter for letters given to the numeric columns found when there is no series
            // column: 0 gives "A", 1 gives "B".
            int alphabet = 0;

            // The outer branch picks the orientation: vertical data has one variable per column,
            // horizontal data one per row. Within each, headers decide whether names come from the
            // first cell or are generated letters, and the series flags decide whether the first
            // column or row is skipped.
            if (!Globals.ThisAddIn.mHorizontalData)
            {

          if (Globals.ThisAddIn.mHasHeaders)
            {  if (Globals.ThisAddIn.mHasTimeSeries) {     
                 // The loop uses the first Cells index as the column and the second as the row, so
                 // it reads the header row across the columns from the second one on, skipping the
                 // time column.
                 rangeTable = Globals.ThisAddIn.ConvertRangeToDataTable(Globals.ThisAddIn.mInputDataRange, true, true, false);
                    for (int i = 2; i <= Globals.ThisAddIn.mInputDataRange.Columns.Count;
                    i++)
                {
                   // Removing commas keeps each name whole when the chosen lists are later joined
                   // with commas and split again on load.
                   lstData.Items.Add(Globals.ThisAddIn.mInputDataRange.Cells[i][1].Value2.ToString().Replace(",", ""));
                }}
                else if (Globals.ThisAddIn.mHasNumericSeries)
            {
                 rangeTable = Globals.ThisAddIn.ConvertRangeToDataTable(Globals.ThisAddIn.mInputDataRange, true, false, false);
                    for (int i = 2; i <= Globals.ThisAddIn.mInputDataRange.Columns.Count;
                    i++)
                {
                   lstData.Items.Add(Globals.ThisAddIn.mInputDataRange.Cells[i][1].Value2.ToString().Replace(",", ""));
                }
            } else {
                 rangeTable = Globals.ThisAddIn.ConvertRangeToDataTable(Globals.ThisAddIn.mInputDataRange, true, false, false);
                    // With no time or numeric series column, every column is checked, and only
                    // those whose second-row value is a double are listed; an empty second-row
                    // cell has a null Value, and GetType on it throws.
                    for (int i = 1; i <= Globals.ThisAddIn.mInputDataRange.Columns.Count;
                    i++)
                {   if (Globals.ThisAddIn.mInputDataRange.Cells[i][2].Value.GetType().ToString().ToLower().Contains("double") == true) {
                   lstData.Items.Add(Globals.ThisAddIn.mInputDataRange.Cells[i][1].Value2.ToString().Replace(",", ""));
                   } 
                }
            }
            }
            else if (Globals.ThisAddIn.mHasTimeSeries)
            {
                 rangeTable = Globals.ThisAddIn.ConvertRangeToDataTable(Globals.ThisAddIn.mInputDataRange, false, true, false);
                for (int i = 2; i <= Globals.ThisAddIn.mInputDataRange.Columns.Count; i++)
                {
                    // Names are generated letters: i = 2 gives char 65, "A", i = 3 gives "B", so
                    // the first data column after the series column is "A".
                    lstData.Items.Add(((char)(i + 63)).ToString());
                }
            } 
             else if (Globals.ThisAddIn.mHasNumericSeries)
            {
                 rangeTable = Globals.ThisAddIn.ConvertRangeToDataTable(Globals.ThisAddIn.mInputDataRange, false, false, false);
                for (int i = 2; i <= Globals.ThisAddIn.mInputDataRange.Columns.Count; i++)
                {
                    lstData.Items.Add(((char)(i + 63)).ToString());
                }
            } else 
            {  alphabet = 0;
                 // Only double-valued columns get letters, numbered consecutively: for columns of
                 // text, number, number the list holds "A" and "B".
                 rangeTable = Globals.ThisAddIn.ConvertRangeToDataTable(Globals.ThisAddIn.mInputDataRange, false, false, false);
                for (int i = 1; i <= Globals.ThisAddIn.mInputDataRange.Columns.Count; i++)
                {  if (Globals.ThisAddIn.mInputDataRange.Cells[i][2].Value.GetType().ToString().ToLower().Contains("double") == true) 
                    { lstData.Items.Add(((char)(alphabet + 65)).ToString());
                     alphabet = alphabet + 1;}

                }
            }
            }
            else
            {
                // Mirror of the vertical branch with rows and columns exchanged, so names come
                // from the first column and the row index runs over Rows.Count.
                if (Globals.ThisAddIn.mHasHeaders)
            {
            if (Globals.ThisAddIn.mHasTimeSeries)
            {
            rangeTable = Globals.ThisAddIn.ConvertRangeToDataTable(Globals.ThisAddIn.mInputDataRange, true, true, true);
                for (int i = 2; i <= Globals.ThisAddIn.mInputDataRange.Rows.Count; i++)
                {
                  // Here the first index is fixed at 1 and the second walks the rows, reading the
                  // first cell of each row from the second row on.
                  lstData.Items.Add(Globals.ThisAddIn.mInputDataRange.Cells[1][i].Value2.ToString().Replace(",", ""));
                }
            } 
            else if (Globals.ThisAddIn.mHasNumericSeries)
            {
                 rangeTable = Globals.ThisAddIn.ConvertRangeToDataTable(Globals.ThisAddIn.mInputDataRange, true, false, true);
                    for (int i = 2; i <= Globals.ThisAddIn.mInputDataRange.Rows.Count;
                    i++)
                {
                   lstData.Items.Add(Globals.ThisAddIn.mInputDataRange.Cells[1][i].Value2.ToString().Replace(",", ""));
                }
            } else {
                 rangeTable = Globals.ThisAddIn.ConvertRangeToDataTable(Globals.ThisAddIn.mInputDataRange, true, false, true);
                    for (int i = 1; i <= Globals.ThisAddIn.mInputDataRange.Rows.Count;
                    i++)
                {   if (Globals.ThisAddIn.mInputDataRange.Cells[2][i].Value.GetType().ToString().ToLower().Contains("double") == true) {
                      lstData.Items.Add(Globals.ThisAddIn.mInputDataRange.Cells[1][i].Value2.ToString().Replace(",", ""));
                   } 
                }
            }
            }
            else if (Globals.ThisAddIn.mHasTimeSeries)
            {
             rangeTable = Globals.ThisAddIn.ConvertRangeToDataTable(Globals.ThisAddIn.mInputDataRange, false, true, true);
                for (int i = 2; i <= Globals.ThisAddIn.mInputDataRange.Rows.Count; i++)
                {
                    // Same letter scheme as the vertical case: row 2 gives "A".
                    lstData.Items.Add(((char)(i + 63)).ToString());
                }
            }
         else if (Globals.ThisAddIn.mHasNumericSeries)
            {
               rangeTable = Globals.ThisAddIn.ConvertRangeToDataTable(Globals.ThisAddIn.mInputDataRange, false, false, true);
                for (int i = 2; i <= Globals.ThisAddIn.mInputDataRange.Rows.Count; i++)
                {
                    lstData.Items.Add(((char)(i + 63)).ToString());
                }
            }
            else 
            {  alphabet = 0;
                 rangeTable = Globals.ThisAddIn.ConvertRangeToDataTable(Globals.ThisAddIn.mInputDataRange, false, false, true);
                // Rows whose second-column value is not a double are skipped and do not use up a
                // letter.
                for (int i = 1; i <= Globals.ThisAddIn.mInputDataRange.Rows.Count; i++)
                {  if (Globals.ThisAddIn.mInputDataRange.Cells[2][i].Value.GetType().ToString().ToLower().Contains("double") == true) 
                    { lstData.Items.Add(((char)(alphabet + 65)).ToString());
                     alphabet = alphabet + 1;}

                }
            }
            }

            #region Check if we can pre-populate the Forecast and Explanatory fields.

            // The saved lists are comma-separated names; each one that matches a listed item moves
            // that item from lstData to lstForecast, and names with no match are ignored.
            if (Globals.ThisAddIn.mDependentVariables != null)
            {
                const char delim = ',';
                foreach (var item in Globals.ThisAddIn.mDependentVariables.Split(delim))
                {
                    for (int j = 0; j < lstData.Items.Count; j++)
                    {
                        if (lstData.Items[j].ToString() == item.Trim())
                        {
                            // The trimmed saved name is added, which equals the matched item, so
                            // the moved text is exactly what the list showed.
                            lstForecast.Items.Add(item.Trim());
                            lstData.Items.RemoveAt(j);
                            // Stepping back after RemoveAt makes the loop test the item that slid
                            // into position j; without it a following duplicate would be skipped.
                            j--;
                        }
                    }
                }
            }

            // Runs after the dependent pass, so a name present in both saved lists stays in the
            // forecast list, because the first pass has already taken it out of lstData.
            if (Globals.ThisAddIn.mIndependentVariables != null)
            {
                const char delim = ',';
                foreach (var item in Globals.ThisAddIn.mIndependentVariables.Split(delim))
                {
                    for (int j = 0; j < lstData.Items.Count; j++)
                    {
                        if (lstData.Items[j].ToString() == item.Trim())
                        {
                            lstExplanatory.Items.Add(item.Trim());
                            lstData.Items.RemoveAt(j);
                            j--;
                        }
                    }
                }
            }

            #endregion

            // Overrides the value set in the constructor only when a positive horizon is stored;
            // zero keeps the spinner at whatever was set there.
            if (Globals.ThisAddIn.mForecastHorizon > 0)
            {
                txtFreqAhead.Value = Globals.ThisAddIn.mForecastHorizon;
            }

            if (lstData.Items.Count > 0)
            { lstData.SelectedIndex = 0; }

            // The detected seasonal frequency (24, 48, 52, 12, 4 or 1 per cycle) is written to
            // ThisAddIn before any user choice, so the combo starts on the detected value.
            Globals.ThisAddIn.mFrequency = Globals.ThisAddIn.AutoGenerateSeasonality(rangeTable);
                // Row 0 must exist, so rangeTable needs at least one row or this throws.
                DateTime.TryParse(rangeTable.Rows[0][0].ToString(), out stDate);
                DateTime.TryParse(rangeTable.Rows[rangeTable.Rows.Count - 1][0].ToString(), out ndDate);
                // A frequency of 1 means no seasonal cycle; every other value marks the data as
                // seasonal.
                if (Globals.ThisAddIn.mFrequency == 1) { Globals.ThisAddIn.mHasSeason = false; }
                else { Globals.ThisAddIn.mHasSeason = true; }
                // Selecting an item here fires cmbFrequency_SelectedIndexChanged, which sets
                // lblUnitsAhead; the branches below may then overwrite that label.
                switch (Globals.ThisAddIn.mFrequency)
                {
                    case 1:
                        // Frequency 1 with both ends parsed as real dates is read as yearly data
                        // (index 6); otherwise it is left Undefined (index 0).
                        if (stDate.Year>1900 && ndDate.Year>1900)
                    {cmbFrequency.SelectedIndex = 6;}
                        else {cmbFrequency.SelectedIndex = 0;}
                        break;
                    case 24:
                        cmbFrequency.SelectedIndex = 1;
                        break;
                    case 48:
                        cmbFrequency.SelectedIndex = 2;
                        break;
                    case 52:
                        cmbFrequency.SelectedIndex = 3;
                        break;
                    case 12:
                        cmbFrequency.SelectedIndex = 4;
                        break;
                    case 4:
                        cmbFrequency.SelectedIndex = 5;
                        break;
                    // Frequencies not listed in the combo fall back to Undefined.
                    default:
                        cmbFrequency.SelectedIndex = 0;
                        break;
                }

              // Dated data shows the range as dates and proposes the first forecast date as one
              // period after the last date.
              if (stDate.Year>1900 && ndDate.Year>1900)  {

                    // The same format is the one the OK handler asks the user to match when typing
                    // the end date.
                    txtRangeFrom.Text = stDate.ToString("dd-MMM-yy HH:mm");

                    txtRangeTo.Text = ndDate.ToString("dd-MMM-yy HH:mm");

                    switch (Globals.ThisAddIn.mFrequency)
                    {
                        case 1:
                            // Yearly or undefined dated data gets no proposed start date, so
                            // txtFCastFrom keeps its previous text.
                            lblUnitsAhead.Text = "Periods ahead";
                            break;
                        case 24:
                            txtFCastFrom.Text =
                                (ndDate.AddHours(1)).ToString("dd-MMM-yy HH:mm");
                            lblUnitsAhead.Text = "Hours ahead.";
                            break;
                        case 48:
                            txtFCastFrom.Text =
                                (ndDate.AddMinutes(30)).ToString("dd-MMM-yy HH:mm");
                            lblUnitsAhead.Text = "½ Hours ahead.";
                            break;
                        case 52:
                            txtFCastFrom.Text =
                                (ndDate.AddDays(7)).ToString("dd-MMM-yy HH:mm");
                            lblUnitsAhead.Text = "Weeks ahead.";
                            break;
                        case 12:
                            txtFCastFrom.Text =
                                (ndDate.AddMonths(1)).ToString("dd-MMM-yy HH:mm");
                            lblUnitsAhead.Text = "Months ahead.";
                            break;
                        case 4:
                            txtFCastFrom.Text =
                                (ndDate.AddMonths(3)).ToString("dd-MMM-yy HH:mm");
                            lblUnitsAhead.Text = "Quarters ahead.";
                            break;
                        default:
                            txtFCastFrom.Text = "N/A";
                            lblUnitsAhead.Text = "";
                            break;
                    } }
               else   if (Globals.ThisAddIn.mHasNumericSeries)
            {
                     // Numeric series show their first and last index values as plain text instead
                     // of dates.
                     txtRangeFrom.Text = rangeTable.Rows[0][0].ToString();

                    txtRangeTo.Text = rangeTable.Rows[rangeTable.Rows.Count - 1][0].ToString();

 
                      txtFCastFrom.Text =( 
                            Convert.ToDouble((rangeTable.Rows[rangeTable.Rows.Count - 1][0].ToString())) +
                            ((Convert.ToDouble((rangeTable.Rows[rangeTable.Rows.Count - 1][0].ToString())) -
                            Convert.ToDouble((rangeTable.Rows[rangeTable.Rows.Count - 2][0].ToString()))))).ToString();
                            lblUnitsAhead.Text = "Units Ahead";
            } else 
            {
                // With neither dates nor numeric index, the range is shown as row positions: 120
                // rows give 1 to 120, and the forecast starts at 121.
                txtRangeFrom.Text = "1";
                    txtRangeTo.Text = (rangeTable.Rows.Count).ToString();

                      txtFCastFrom.Text =
                            (rangeTable.Rows.Count+1).ToString();
                            lblUnitsAhead.Text = "Units Ahead";
                // Repeats the selection from above; if the index is unchanged the combo raises no
                // change event, so the "Units Ahead" text set just before remains.
                switch (Globals.ThisAddIn.mFrequency)
                    {
                        case 1:
                         if (stDate.Year>1900 && ndDate.Year>1900)
                        {cmbFrequency.SelectedIndex = 6;break; }
                        else {cmbFrequency.SelectedIndex = 0;break;}
                        
                        case 24:
                            cmbFrequency.SelectedIndex = 1;
                            break;
                        case 48:
                            cmbFrequency.SelectedIndex = 2;
                            break;
                        case 52:
                            cmbFrequency.SelectedIndex = 3;
                            break;
                        case 12:
                            cmbFrequency.SelectedIndex = 4;
                            break;
                        case 4:
                            cmbFrequency.SelectedIndex = 5;
                            break;
                        default:
                            cmbFrequency.SelectedIndex = 0;
                            break;
                    }

            }
            

                // Without a time series and with at most one series left in lstData, the frequency
                // choice is locked at what was detected.
                if (!Globals.ThisAddIn.mHasTimeSeries && lstData.Items.Count <= 1)
                {
                    cmbFrequency.Enabled = false;
                }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Clears any error marks left by a failed OK attempt; the Cancel result was already
            // attached in the constructor.
            errorProvider1.Clear();

            Close();
        }

        private void btnFCAddOne_Click(object sender, EventArgs e)
        {
            // Multi-select lists: all selected items move together, and nothing happens when
            // nothing is selected.
            if (lstData.SelectedItems.Count > 0)
            {
                // Texts are copied first, while the selection is intact, because removing items
                // changes SelectedItems.
                for (int i = 0; i < lstData.SelectedIndices.Count; i++)
                {
                    lstForecast.Items.Add(lstData.SelectedItems[i].ToString());
                }
                // The paired decrement and increment leave i at 0, so each pass removes the first
                // still-selected item until the selection is empty: with items 1 and 3 selected,
                // item 1 goes, then the old item 3 at its new position 2.
                for (int i = 0; i < lstData.SelectedIndices.Count; i--, i++)
                {
                    lstData.Items.RemoveAt(lstData.SelectedIndices[i]);
                }

                lstData.Focus();
                // Reselecting the first remaining item keeps a selection ready for the next click.
                if (lstData.Items.Count > 0)
                    lstData.SelectedIndex = 0;
            }
        }

        private void btnFCRemOne_Click(object sender, EventArgs e)
        {
            if (lstForecast.SelectedItems.Count > 0)
            {
                for (int i = 0; i < lstForecast.SelectedIndices.Count; i++)
                {
                    // Items come back at the end of lstData, not in their original position, since
                    // Add appends.
                    lstData.Items.Add(lstForecast.SelectedItems[i].ToString());
                }
                // Same remove-first-selected loop as in the add handler, applied to the forecast
                // list.
                for (int i = 0; i < lstForecast.SelectedIndices.Count; i--, i++)
                {
                    lstForecast.Items.RemoveAt(lstForecast.SelectedIndices[i]);
                }

                lstForecast.Focus();
                // When the forecast list empties, the selection moves to lstData so the arrows
                // still have something to act on.
                if (lstForecast.Items.Count > 0)
                    lstForecast.SelectedIndex = 0;
                else { if (lstData.Items.Count > 0) lstData.SelectedIndex = 0; }
            }
        }

        private void btnEXPAddOne_Click(object sender, EventArgs e)
        {
            // Same flow as the forecast add, targeting the explanatory list.
            if (lstData.SelectedItems.Count > 0)
            {
                for (int i = 0; i < lstData.SelectedIndices.Count; i++)
                {
                    lstExplanatory.Items.Add(lstData.SelectedItems[i].ToString());
                }
                for (int i = 0; i < lstData.SelectedIndices.Count; i--, i++)
                {
                    // Removes selected items one at a time from the front of the selection until
                    // none remain.
                    lstData.Items.RemoveAt(lstData.SelectedIndices[i]);
                }

                lstData.Focus();
                if (lstData.Items.Count > 0)
                    lstData.SelectedIndex = 0;
            }
        }

        private void btnEXPRemOne_Click(object sender, EventArgs e)
        {
            // Mirror of the forecast removal for the explanatory list.
            if (lstExplanatory.SelectedItems.Count > 0)
            {
                for (int i = 0; i < lstExplanatory.SelectedIndices.Count; i++)
                {
                    lstData.Items.Add(lstExplanatory.SelectedItems[i].ToString());
                }
                for (int i = 0; i < lstExplanatory.SelectedIndices.Count; i--, i++)
                {
                    lstExplanatory.Items.RemoveAt(lstExplanatory.SelectedIndices[i]);
                }

                lstExplanatory.Focus();
                if (lstExplanatory.Items.Count > 0)
                    lstExplanatory.SelectedIndex = 0;
                else { if (lstData.Items.Count > 0) lstData.SelectedIndex = 0; }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {

            int i;

            // Clears marks from a previous attempt so only current problems are shown.
            errorProvider1.Clear();

            // The user's combo choice overrides the detected frequency; Undefined (0), Yearly (6)
            // and any other index all map to 1.
            switch (cmbFrequency.SelectedIndex)
            {
                case 0:
                    Globals.ThisAddIn.mFrequency = 1;
                    break;
                case 1:
                    Globals.ThisAddIn.mFrequency = 24;
                    break;
                case 2:
                    Globals.ThisAddIn.mFrequency = 48;
                    break;
                case 3:
                    Globals.ThisAddIn.mFrequency = 52;
                    break;
                case 4:
                    Globals.ThisAddIn.mFrequency = 12;
                    break;
                case 5:
                    Globals.ThisAddIn.mFrequency = 4;
                    break;
                case 6:
                    Globals.ThisAddIn.mFrequency = 1;
                    break;
                default:
                    Globals.ThisAddIn.mFrequency = 1;
                    break;
            }

            // A spinner value of 0 means the forecast end comes from the typed date; any positive
            // value is a count of periods and the date is ignored.
            if (txtFreqAhead.Value == 0)
            {
                try
                {
                    // Convert.ToDateTime throws on empty or unparsable text, so an empty end date
                    // is reported here as a format problem.
                    dateFCastTo = Convert.ToDateTime(txtFCastTo.Text);
                }
                catch (Exception)
                {
                    errorProvider1.SetError(txtFCastTo, "Please use the same date format as the Forcast From Date !");
                    txtFCastTo.Focus();
                    // Resetting DialogResult keeps the dialog open despite the button's OK result.
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }
                // The horizon is the whole number of periods between the last data date and the
                // end date, truncated toward zero: hourly data with 5.5 hours between gives 5,
                // weekly with 21 days gives 3.
                switch (Globals.ThisAddIn.mFrequency)
                {
                    // For frequency 1 the stored horizon is left as it was.
                    case 1:
                        break;
                    case 24:
                        Globals.ThisAddIn.mForecastHorizon =
                            (int)((dateFCastTo - ndDate).TotalHours);
                        break;
                    case 48:
                        Globals.ThisAddIn.mForecastHorizon =
                            (int)((dateFCastTo - ndDate).TotalMinutes / 30);
                        break;
                    case 52:
                        Globals.ThisAddIn.mForecastHorizon =
                            (int)((dateFCastTo - ndDate).TotalDays / 7);
                        break;
                    case 12:
                        Globals.ThisAddIn.mForecastHorizon =
                        (int)((dateFCastTo - ndDate).TotalDays / 30);
                        break;
                    case 4:
                        Globals.ThisAddIn.mForecastHorizon =
                        (int)((dateFCastTo - ndDate).TotalDays / 90);
                        break;
                }

            }
            else
            {
                // Starts at the last data date, which frequency 1 keeps as the end date.
                dateFCastTo = ndDate;
                switch (Globals.ThisAddIn.mFrequency)
                {
                    case 24:
                        dateFCastTo = ndDate.AddHours((double)(txtFreqAhead.Value));
                        break;
                    case 48:
                        // Half-hours: a count of 5 adds 150 minutes.
                        dateFCastTo = ndDate.AddMinutes((double)(txtFreqAhead.Value * 30));
                        break;
                    case 52:
                        dateFCastTo = ndDate.AddDays((double)(txtFreqAhead.Value * 7));
                        break;
                    case 12:
                        // Calendar months, so the end date keeps the day of month where it exists.
                        dateFCastTo = ndDate.AddMonths((int)txtFreqAhead.Value);
                        break;
                    case 4:
                        dateFCastTo = ndDate.AddMonths((int)(txtFreqAhead.Value * 3));
                        break;
                    case 1:
                        break;
                }

                // The spinner count becomes the horizon directly, whatever the frequency.
                Globals.ThisAddIn.mForecastHorizon = (int)txtFreqAhead.Value;
            }

            // At least one forecast variable is required; explanatory variables are optional.
            if (lstForecast.Items.Count == 0)
            {
                errorProvider1.SetError(lstForecast, "Please select one or more forecast variables !");
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            // Requires either a typed end date or a nonzero count before any data tables are
            // touched.
            if ((txtFCastTo.Text.Length <= 0) && (txtFreqAhead.Value == 0))
            {
                errorProvider1.SetError(txtFreqAhead, "Please enter either the end period or the number of units you wish to forecast !");
                txtFreqAhead.Focus();
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            try
            {

                // Existing tables are emptied of rows and columns, or created on first use.
                if (Globals.ThisAddIn.mDtInputData != null)
                {
                    Globals.ThisAddIn.mDtInputData.Clear();
                    Globals.ThisAddIn.mDtInputData.Columns.Clear();
                }
                else
                {
                    Globals.ThisAddIn.mDtInputData = new DataTable();
                }

                if (Globals.ThisAddIn.mDtForecastVariables != null)
                {
                    Globals.ThisAddIn.mDtForecastVariables.Clear();
                    Globals.ThisAddIn.mDtForecastVariables.Columns.Clear();
                } else
                {
                    Globals.ThisAddIn.mDtForecastVariables = new DataTable();
                }

                //From time to time the users' environment might use a different separator
                //therefore we need to convert the selected range into a DataTable.

            
                Globals.ThisAddIn.mDtInputData = rangeTable.Copy();
                // Built from the whole converted range, before the forecast table is filled from
                // it.
                Globals.ThisAddIn.mMtInputForecast =
                    Globals.ThisAddIn.ConvertDtToMatrix(rangeTable, true);

                // The first column of rangeTable is carried over as the first column of the
                // forecast table. The selected series follow it, each named after its own data
                // column ("A" for the first), as LoadData names them.
                Globals.ThisAddIn.mDtForecastVariables.Columns.Add(rangeTable.Columns[0].ColumnName.ToString());

                // Header lists are reused across runs, so they are cleared to stop names from an
                // earlier run being kept.
                if (Globals.ThisAddIn.mForecastColumnHeaders == null)
                {
                    Globals.ThisAddIn.mForecastColumnHeaders = new System.Collections.Generic.List<string>();
                }
                else
                {
                    Globals.ThisAddIn.mForecastColumnHeaders.Clear();
                }

                for (i = 0; i < lstForecast.Items.Count; i++)
                {
                    // The display names are kept in order, while the table column receives a
                    // letter from the name's position in mColumnHeaders: index 1 gives char 65,
                    // "A", index 2 gives "B"; a name absent from that list gives -1 + 64 = 63, the
                    // character '?'.
                    Globals.ThisAddIn.mForecastColumnHeaders.Add(lstForecast.Items[i].ToString());
                    Globals.ThisAddIn.mDtForecastVariables.Columns.Add(((char)(Globals.ThisAddIn.mColumnHeaders.IndexOf(lstForecast.Items[i].ToString()) + 64)).ToString());
                }

                //Need to select from the rangeTable (Converted) the appropriate columns!

                int numOfCols = (Globals.ThisAddIn.mDtForecastVariables.Columns.Count);

                // Each rangeTable row becomes one row of the forecast table, with values picked by
                // matching column names.
                foreach (DataRow dr in rangeTable.Rows)
                {
                    // Slots with no matching rangeTable column stay null in the new row.
                    object[] col = new object[numOfCols];

                    for (int j = 0; j < numOfCols; j++)
                    {
                        for (int q = 0; q < rangeTable.Columns.Count; q++)
                        {

                            // Match by name, so the letter column names created above must equal
                            // rangeTable's column names.
                            if (Globals.ThisAddIn.mDtForecastVariables.Columns[j].ToString()
                                == rangeTable.Columns[q].ColumnName)
                            {

                                // Text with "/" or ":" is treated as a date and anything else as a
                                // number; a failed conversion stores 0. For example, "01/02/2020"
                                // becomes a DateTime, "12.5" becomes 12.5, and "n/a" fails as a
                                // date and gives 0.
                                if (dr[q].ToString().Contains("/") || dr[q].ToString().Contains(":"))
                                {
                                    try
                                    {
                                        col[j] = Convert.ToDateTime(dr[q].ToString());
                                    }
                                    catch (Exception)
                                    {
                                        col[j] = 0;
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        col[j] = Convert.ToDouble(dr[q].ToString());
                                    }
                                    catch (Exception)
                                    {
                                        col[j] = 0;
                                    }
                                }
                            }
                        }
                    }
                    // The row array has one slot per column, so its order follows the column order
                    // set above.
                    Globals.ThisAddIn.mDtForecastVariables.Rows.Add(col);
                   
                }

                 // An independent copy, so later changes to the forecast table do not alter the
                 // output data.
                 Globals.ThisAddIn.mForecastOutputData = Globals.ThisAddIn.mDtForecastVariables.Copy();
                Globals.ThisAddIn.mMatrix = Globals.ThisAddIn.ConvertDtToMatrix(Globals.ThisAddIn.mDtForecastVariables, true);

                // Built fresh on every OK, so no columns carry over between runs.
                DataTable dtExogenColNames = new DataTable();
                // With no explanatory variables, the exogenous table and matrix are set to null
                // and mHasExog to false.
                if (lstExplanatory.Items.Count > 0)
                {
                    if (Globals.ThisAddIn.mExogenColumnHeaders == null)
                    {
                        {
                            Globals.ThisAddIn.mExogenColumnHeaders = new System.Collections.Generic.List<string>();
                        }
                    }
                    else
                    {

                        Globals.ThisAddIn.mExogenColumnHeaders.Clear();
                    }

                    for (i = 0; i < lstExplanatory.Items.Count; i++)
                    {
                        Globals.ThisAddIn.mExogenColumnHeaders.Add(lstExplanatory.Items[i].ToString());

                        // Same letter mapping as for the forecast columns: position in
                        // mColumnHeaders plus 64.
                        dtExogenColNames.Columns.Add(((char)(Globals.ThisAddIn.mColumnHeaders.IndexOf(lstExplanatory.Items[i].ToString()) + 64)).ToString());
                    }

                    //Need to select from the rangeTable (Converted) the appropriate columns!

                    numOfCols = (dtExogenColNames.Columns.Count);
                    foreach (DataRow dr in rangeTable.Rows)
                    {
                        object[] col = new object[numOfCols];

                        for (int j = 0; j < numOfCols; j++)
                        {
                            for (int q = 0; q < rangeTable.Columns.Count; q++)
                            {
                                if (dtExogenColNames.Columns[j].ColumnName == rangeTable.Columns[q].ColumnName)
                                {
                                    // Exogenous values must convert to double; there is no
                                    // fallback to 0 here, so non-numeric text throws and the outer
                                    // catch reports it.
                                    col[j] = Convert.ToDouble(dr[q].ToString());
                                }
                            }
                        }

                        dtExogenColNames.Rows.Add(col);
                    }

                    // The matrix is built from the explanatory table alone, without the first
                    // column of rangeTable.
                    Globals.ThisAddIn.mMtInputExog =
                        Globals.ThisAddIn.ConvertDtToMatrix(dtExogenColNames, false);

                    // A copy is stored so the shared table is independent of this local one.
                    Globals.ThisAddIn.mDtExogenVariables = dtExogenColNames.Copy();
                    Globals.ThisAddIn.mHasExog = true;
                }
                else
                {
                    Globals.ThisAddIn.mDtExogenVariables = null;
                    Globals.ThisAddIn.mMtInputExog = null;
                    Globals.ThisAddIn.mHasExog = false;
                }

                //Set default OOB at 10% of the dataset, can be overridden in the Command Area.
                Globals.ThisAddIn.mOutOfSampleIndex =
                    Convert.ToInt16(Globals.ThisAddIn.mDtInputData.Rows.Count * 0.1);

                //Disable the button so that the generation of the model does not get stuck.

                btnOK.Enabled = false;
                
                // Decides between updating the existing properties and adding new ones, using
                // AutoStatRange as the marker.
                bool propertiesExist = false;
                
                #region Custom Document Properties

                // Custom document properties are saved with the workbook, so these settings
                // persist with the file.
                var customProperties = (Microsoft.Office.Core.DocumentProperties)activeWorkBook.CustomDocumentProperties;
                foreach (Microsoft.Office.Core.DocumentProperty prop in customProperties)
                {
                    if (prop.Name == "AutoStatRange")
                    {
                        propertiesExist = true;
                        break;
                    }
                }

                var dependentVars = new string[lstForecast.Items.Count];
                var independentVars = new string[lstExplanatory.Items.Count];

                // The list items are copied into string arrays; items are strings because every
                // Add above passes a string.
                lstForecast.Items.CopyTo(dependentVars, 0);
                lstExplanatory.Items.CopyTo(independentVars, 0);

                // The comma-joined lists are what the load handler splits on commas to restore the
                // selection the next time the dialog opens.
                Globals.ThisAddIn.mDependentVariables = dependentVars.Length > 0 ? string.Join(",", dependentVars) : "";
                Globals.ThisAddIn.mIndependentVariables = independentVars.Length > 0 ? string.Join(",", independentVars) : "";

                // The condition reduces to: more than one dependent variable (a comma in the list)
                // or any explanatory variables; only then is the lag recomputed.
                if ((Globals.ThisAddIn.mDependentVariables.Contains(',') || !(Globals.ThisAddIn.mDependentVariables.Contains(',')) && (Globals.ThisAddIn.mHasExog)))
                        {
                  Globals.ThisAddIn.mVARLag = Globals.ThisAddIn.AutoGenerateVARLag();
                    }

                // Updating sets only properties whose names match a case below; other properties,
                // including the QR ones, keep their stored values.
                if (propertiesExist)
                {
                    // Any exception while writing values ends the loop silently, so properties
                    // after the failing one keep their old values.
                    try
                    {
                        // Tag the added properties accordingly. Modify the Value.
                        foreach (Microsoft.Office.Core.DocumentProperty prop in customProperties)
                        {
                            switch(prop.Name)
                            {
                                case "AutoStatRange":
                                    prop.Value = Globals.ThisAddIn.mStrInputDataRange.ToString();
                                    break;
                                case "AutoStatInputSheetName":
                                    prop.Value = Globals.ThisAddIn.mStrInputSheetName.ToString();
                                    break;
                                case "AutoStatHeaders":                                    
                                    prop.Value = Globals.ThisAddIn.mHasHeaders ? "Yes" : "No";
                                    break;
                                case "AutoStatHorizontal":                                
                                    prop.Value = Globals.ThisAddIn.mHorizontalData ? "Yes" : "No";
                                    break;
                                case "AutoStatTimeSeries":                                
                                    prop.Value = Globals.ThisAddIn.mHasTimeSeries ? "Yes" : "No";
                                    break;
                                case "AutoStatDependent":                                
                                    prop.Value = dependentVars.Length > 0 ? string.Join(",", dependentVars) : "";
                                    break;
                                case "AutoStatIndependent":                                
                                    prop.Value = independentVars.Length > 0 ? string.Join(",", independentVars) : "";
                                    break;
                                case "AutoStatFrequency":
                                    prop.Value = Globals.ThisAddIn.mFrequency.ToString();
                                    break;
                                case "AutoStatFHorizon":
                                    prop.Value = Globals.ThisAddIn.mForecastHorizon.ToString();
                                    break;
                                case "AutoStatLag":
                                    prop.Value = Globals.ThisAddIn.mVARLag.ToString();
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Normally, throws a numerical error but nothing needs to be done.
                    }
                }
                else
                {
                    // All fourteen properties are added as strings, booleans saved as "Yes" or
                    // "No"; an exception during Add skips every property after it.
                    try
                    {
                        // Create/save custom properties.
                        customProperties.Add("AutoStatRange"         , false, Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeString, Globals.ThisAddIn.mStrInputDataRange.ToString());
                        customProperties.Add("AutoStatInputSheetName", false, Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeString, Globals.ThisAddIn.mStrInputSheetName.ToString());
                        customProperties.Add("AutoStatHeaders"       , false, Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeString, Globals.ThisAddIn.mHasHeaders ? "Yes" : "No");
                        customProperties.Add("AutoStatHorizontal"    , false, Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeString, Globals.ThisAddIn.mHorizontalData ? "Yes" : "No");
                        customProperties.Add("AutoStatTimeSeries"    , false, Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeString, Globals.ThisAddIn.mHasTimeSeries ? "Yes" : "No");
                        customProperties.Add("AutoStatDependent"     , false, Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeString, dependentVars.Length > 0 ? string.Join(",", dependentVars) : "");
                        customProperties.Add("AutoStatIndependent"   , false, Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeString, independentVars.Length > 0 ? string.Join(",", independentVars) : "");
                        customProperties.Add("AutoStatFrequency"     , false, Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeString, Globals.ThisAddIn.mFrequency.ToString());
                        customProperties.Add("AutoStatFHorizon"      , false, Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeString, Globals.ThisAddIn.mForecastHorizon.ToString());
                        customProperties.Add("AutoStatLag"           , false, Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeString, Globals.ThisAddIn.mVARLag.ToString());
                        customProperties.Add("AutoStatQRErrorBand"   , false, Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeString, Globals.ThisAddIn.mQRErrorBands ? "Yes" : "No");
                        customProperties.Add("AutoStatQROOSTest"     , false, Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeString, Globals.ThisAddIn.mQROOSTest ? "Yes" : "No");
                        customProperties.Add("AutoStatQRModelRank"   , false, Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeString, Globals.ThisAddIn.mQRModelRank ? "Yes" : "No");
                        customProperties.Add("AutoStatQRFCastData"   , false, Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeString, Globals.ThisAddIn.mQRFCastData ? "Yes" : "No");
                    }
                    catch (Exception)
                    {
                        // Suppress normal error from importing system.
                    }                
                }

                #endregion

                // Re-enabled before closing so the form is usable again if it is shown another
                // time.
                btnOK.Enabled = true;
                this.Close();

                // Returns focus to the sheet captured when the form was built.
                activeSheet.Activate();

                // The quick report starts only after the settings above have been stored in
                // ThisAddIn and the form is closed.
                if (chkQuickReport.Checked)
                {
                   Globals.Ribbons.AutoStatRibbon.GenerateQuickReportNew();
                }
            }
            catch (Exception ex)
            {
                 // Any failure in building the tables or properties is shown with its stack trace,
                 // and the dialog stays open.
                 Globals.ThisAddIn.ShowErrorDialog(ex.Message + "\n\nStack Trace:\n" + ex.StackTrace);
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
        }

        /// <summary>
        /// Also fires when the load handler sets SelectedIndex, so the label the load handler
        /// writes afterwards for dated data wins over this one.
        /// </summary>
        private void cmbFrequency_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cmbFrequency.SelectedIndex)
            {
                // Index 0, Undefined, is labelled as generic units.
                case 0:
                    lblUnitsAhead.Text = "Units ahead";
                    break;
                case 1:
                    lblUnitsAhead.Text = "Hours ahead.";
                    break;
                case 2:
                    lblUnitsAhead.Text = "½ Hours ahead.";
                    break;
                case 3:
                    lblUnitsAhead.Text = "Weeks ahead.";
                    break;
                case 4:
                    lblUnitsAhead.Text = "Months ahead.";
                    break;
                case 5:
                    lblUnitsAhead.Text = "Quarters ahead.";
                    break;
                case 6:
                    // Yearly shows "Years Ahead", although the OK handler maps it to frequency 1
                    // and computes no end date for it.
                    lblUnitsAhead.Text = "Years Ahead";
                    break;
                default:
                    lblUnitsAhead.Text = "";
                    break;
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Hands the help page address to the shell, which opens it with the system's default
            // handler.
            System.Diagnostics.Process.Start(
              "http://tutorials.example/autostattutorial.php?dc=DefineVarHelp");
        }
    }
}
