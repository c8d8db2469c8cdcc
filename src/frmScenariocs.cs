/*
 * Builds what-if scenarios for the forecasts of explanatory variables and shows their effect on
 * the forecasts of the dependent variables. Each scenario is stored as rows of dtScenarios,
 * mirrored onto a very hidden worksheet. Choosing a model computes the base forecasts of the
 * explanatory variables (matrixBaseExogForecast) and of the dependent variables
 * (matrixBaseForecast). Choosing a scenario or variable loads its saved row into the editor,
 * derives the changed series with ForecastScenarioValues and draws chart1. Preview copies the base
 * explanatory forecast for each scenario, applies all of that scenario's saved rows, reruns the
 * model through forecastDependantVariables and draws chart2; OK turns either result into a
 * worksheet table and an Excel chart. The handlers call one another directly, so the shared fields
 * and the selections of lstScenarios, lstExpVariables, cmbFrom and cmbTo carry state between them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using MathNet.Numerics;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.LinearAlgebra.Double;
using PAG;
using DataTable = System.Data.DataTable;
using Label = System.Windows.Forms.Label;
using Point = System.Drawing.Point;
using Series = System.Windows.Forms.DataVisualization.Charting.Series;

namespace AutoStat
{
    public partial class frmScenariocs : Form
    {
        /// <summary>
        /// One row per scenario and explanatory variable. The 13 columns are created in the load
        /// handler and read mostly by index: 0 scenario name, 1 variable name, 2 "Range" or
        /// "Value", 3 range address, 4 count of recent observations to average, 6 fixed change, 8
        /// percentage or amount, 9 "Pcnt" or "Amt", 10 unit label, and 11 and 12 the first and last
        /// forecast-period labels of the span. Columns 5 and 7 are always saved empty.
        /// </summary>
        public DataTable dtScenarios;
        /// <summary>
        /// Very hidden sheet named AutoStatScenarios that mirrors dtScenarios row for row in
        /// columns A to M; it is read once on load and rewritten in full after each save or delete.
        /// </summary>
        public Worksheet shtScenarios;
        /// <summary>
        /// Sheet that was active when the form was built; scenario range addresses and the output
        /// cell are resolved against it, not against whichever sheet is active later.
        /// </summary>
        public Worksheet activeSheet;
        public _Application app;
        /// <summary>
        /// Set to "Add" or "Amd" while a save decides between a new scenario and an amended one;
        /// selection and model changes reset it to an empty string.
        /// </summary>
        public string _ScnAddAmd = "";
        /// <summary>
        /// Period labels, twice the forecast horizon long. The first half labels the last historic
        /// rows and the second half the forecast periods; only the second half is offered in
        /// cmbFrom and cmbTo.
        /// </summary>
        public string[] xAxisValues;
        /// <summary>
        /// Per-row flag the load handler uses to list each scenario name once.
        /// </summary>
        public bool fnd;

        /// <summary>
        /// Dependent-variable forecasts from the selected model with unchanged explanatory
        /// forecasts; Preview reads one column of it, chosen by the index selected in
        /// cmbDependantVar.
        /// </summary>
        public Matrix<double> matrixBaseForecast;
        /// <summary>
        /// Output of the latest forecastDependantVariables call; Preview overwrites it once per
        /// scenario and reads it straight afterwards.
        /// </summary>
        public Matrix<double> matrixBaseRevForecast;
        /// <summary>
        /// Model forecasts of every explanatory variable, with one column per lstExpVariables item
        /// in the same order and the horizon's periods in its first rows. A null value makes
        /// ForecastScenarioValues rebuild the base forecasts before it uses them.
        /// </summary>
        public Matrix<double> matrixBaseExogForecast;
        /// <summary>
        /// Single-column forecast of the selected variable under the selected scenario. It is null
        /// when that pair has no saved row; chart1 then draws no red scenario line, and OK reuses
        /// the base column.
        /// </summary>
        public Matrix<double> matrixScenarioExogForecast;
        /// <summary>
        /// Runs the VAR model. The model handlers create their neural-network, SVR and
        /// nearest-neighbour objects as locals named like the fields that follow.
        /// </summary>
        public StatModel autoStat;
        public BPNN.ComputeNeuralNet modelBPNN;
        public ML_SVR_OFS_Library.svr_pag modelSVR;
        public KNN.KNN_pattern_matching modelKNN;

        /// <summary>
        /// One colour per scenario position in Preview, for positions 0 to 24; the same colour is
        /// used for the scenario's line and for its legend glyph.
        /// </summary>
        public Color[] chartColors = new Color[25];

        /// <summary>
        /// Prepares the add-in data the form relies on before InitializeComponent runs, then
        /// finishes the layout and finds or creates the scenario sheet. The order matters: cmbFrom
        /// and cmbTo are created first because generateXAxisValues fills them, and LoadData runs
        /// before generateXAxisValues, which reads the forecast table and the horizon from the
        /// add-in.
        /// </summary>
        public frmScenariocs() {
            dtScenarios = new DataTable();
            activeSheet = Globals.ThisAddIn.Application.ActiveSheet;
            app = Globals.ThisAddIn.Application;
            _ScnAddAmd = "";
            autoStat = new StatModel();
            chartColors[0] = Color.FromArgb(71, 47, 73);
            chartColors[1] = Color.FromArgb(47, 127, 124);
            chartColors[2] = Color.FromArgb(194, 165, 121);
            chartColors[3] = Color.FromArgb(230, 50, 61);
            chartColors[4] = Color.FromArgb(4, 48, 73);
            chartColors[5] = Color.FromArgb(163, 128, 74);
            chartColors[6] = Color.FromArgb(108, 21, 37);
            chartColors[7] = Color.FromArgb(94, 70, 42);
            chartColors[8] = Color.FromArgb(95, 113, 91);
            chartColors[9] = Color.FromArgb(87, 41, 26);
            chartColors[10] = Color.FromArgb(151, 17, 50);
            chartColors[11] = Color.FromArgb(150, 139, 85);
            chartColors[12] = Color.FromArgb(173, 122, 15);
            chartColors[13] = Color.FromArgb(231, 104, 121);
            chartColors[14] = Color.FromArgb(156, 160, 75);
            chartColors[15] = Color.FromArgb(210, 151, 21);
            chartColors[16] = Color.FromArgb(222, 136, 113);
            chartColors[17] = Color.FromArgb(61, 94, 41);
            chartColors[18] = Color.FromArgb(191, 122, 29);
            chartColors[19] = Color.FromArgb(149, 117, 104);
            chartColors[20] = Color.FromArgb(81, 87, 25);
            chartColors[21] = Color.FromArgb(213, 80, 35);
            chartColors[22] = Color.FromArgb(95, 44, 61);
            chartColors[23] = Color.FromArgb(107, 100, 54);
            chartColors[24] = Color.FromArgb(171, 74, 21);

            // InitializeComponent does not create cmbFrom or cmbTo, so both are built here; the
            // location is a placeholder until the labels they sit beside exist.
            cmbFrom = new ComboBox();
            cmbFrom.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbFrom.FormattingEnabled = true;
            cmbFrom.Location = new System.Drawing.Point(1, 1);
            cmbFrom.Name = "cmbFrom";
            cmbFrom.Size = new System.Drawing.Size(92, 21);
            cmbFrom.TabIndex = 64;

            cmbTo = new ComboBox();
            cmbTo.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTo.FormattingEnabled = true;
            cmbTo.Location = new System.Drawing.Point(1, 1);
            cmbTo.Name = "cmbTo";
            cmbTo.Size = new System.Drawing.Size(92, 21);
            cmbTo.TabIndex = 66;
            this.Refresh();
            this.Refresh();
            Globals.ThisAddIn.LoadData();
            generateXAxisValues();
            // Runs after generateXAxisValues, which touches only cmbFrom, cmbTo and xAxisValues,
            // none of which this call creates.
            InitializeComponent();

            // cmbFrom starts at the right edge of its label and cmbTo 5 pixels past its own, each
            // raised 2 pixels to line up with the label text. Adding them to grpVariables makes
            // them follow that group's enabled state.
            cmbFrom.Location = new Point(lblAppFrom.Location.X + lblAppFrom.Width, lblAppFrom.Location.Y - 2);
            cmbTo.Location = new Point(lblAppTo.Location.X + lblAppTo.Width + 5, lblAppTo.Location.Y - 2);
            grpVariables.Controls.Add(cmbFrom);
            grpVariables.Controls.Add(cmbTo);

            txtSheetName.Text = Globals.ThisAddIn.GetNextWorksheetName("Scenario Analysis");

            // Restores the last output choice saved by the OK button; any other value leaves the
            // designer default, the current worksheet.
            if (Globals.ThisAddIn.mOutput == "Range")
            {
                rdoOutRange.Checked = true;
                rdoOutSheet.Checked = false;
            }
            else if (Globals.ThisAddIn.mOutput == "Sheet")
            {
                rdoOutRange.Checked = false;
                rdoOutSheet.Checked = true;
                txtOutCell.Text = "";
            }

            //Find Out If Sheet Exists
            bool rtFnd = false;
            // Looks for the scenario store by exact sheet name and stops at the first match.
            foreach (Worksheet ws in app.Worksheets)
            {
                if (ws.Name == "AutoStatScenarios")
                {
                    rtFnd = true;
                    shtScenarios = (Worksheet)ws;
                    break;
                }
            }
            // No store exists yet, so a new sheet is added with screen updating off and made very
            // hidden, which keeps it out of Excel's ordinary unhide list. The new sheet is empty,
            // so the load handler reads no scenarios from it.
            if (!rtFnd)
            {
                Globals.ThisAddIn.Application.ScreenUpdating = false;
                shtScenarios = (Worksheet)Globals.ThisAddIn.Application.Worksheets.Add(
                Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                shtScenarios.Name = "AutoStatScenarios";
                shtScenarios.Visible = XlSheetVisibility.xlSheetVeryHidden;
                Globals.ThisAddIn.Application.ScreenUpdating = true;
            }
            else
            {
                foreach (Worksheet ws in Globals.ThisAddIn.Application.Worksheets)
                {
                    if (ws.Name == "AutoStatScenarios")
                    {
                        shtScenarios = ws;
                    }
                }
            }
            // Shows the horizon that Save compares a selected range's row count with.
            lblFHorizon.Text = "Forecast Horizon: " + Globals.ThisAddIn.mForecastHorizon.ToString().Trim();
            // Selecting the first model raises the handler wired to cmbModel, which computes the
            // base forecasts at once; lstExpVariables has no selection yet, so nothing is plotted.
            cmbModel.SelectedIndex = 0;

        }

        /// <summary>
        /// Creates the dtScenarios schema, reads the saved scenarios, fills the lists and selects
        /// their first entries, which in turn runs the forecasting and plotting handlers. The
        /// columns must exist before readDataFromSpreadSheet because it adds rows as positional
        /// arrays.
        /// </summary>
        private void frmScenariocs_Load(object sender, EventArgs e)
        {
            // This column order is the order of the sheet columns and of every positional row
            // array and index in this class, so a new column belongs at the end or every index
            // shifts.
            dtScenarios.Columns.Add("ScnName", System.Type.GetType("System.String"));
            dtScenarios.Columns.Add("VarName", System.Type.GetType("System.String"));
            dtScenarios.Columns.Add("ValueType", System.Type.GetType("System.String"));
            dtScenarios.Columns.Add("DataRange", System.Type.GetType("System.String"));
            dtScenarios.Columns.Add("AvgObservations", System.Type.GetType("System.Double"));
            dtScenarios.Columns.Add("AddSubFix", System.Type.GetType("System.String"));
            dtScenarios.Columns.Add("AddSubFixValue", System.Type.GetType("System.Double"));
            dtScenarios.Columns.Add("AddSubPcnt", System.Type.GetType("System.String"));
            dtScenarios.Columns.Add("AddSubPcntPcnt", System.Type.GetType("System.Double"));
            dtScenarios.Columns.Add("AddSubPcntValue", System.Type.GetType("System.String"));
            dtScenarios.Columns.Add("AddSubPcntSeason", System.Type.GetType("System.String"));
            dtScenarios.Columns.Add("ApplyFrom", System.Type.GetType("System.String"));
            dtScenarios.Columns.Add("ApplyTo", System.Type.GetType("System.String"));

            readDataFromSpreadSheet();

            // label10 is set to the selected variable's name by the explanatory-variable handler
            // and starts empty.
            label10.Text = "";

            // A scenario has one row per changed variable, so names repeat in dtScenarios; each
            // name is listed once, in the order of its first row.
            lstScenarios.Items.Clear();
            foreach (DataRow drs in dtScenarios.Rows)
            {
                fnd = false;
                for (int i = 0; i < lstScenarios.Items.Count; i++)
                {
                    if (lstScenarios.Items[i].ToString() == drs[0].ToString())
                    {
                        fnd = true;
                    }
                }
                if (!fnd)
                    lstScenarios.Items.Add(drs[0].ToString());
            }

            // The designer's placeholder items are replaced by the explanatory headers. An item's
            // index is used as the column index into mMtInputExog, matrixBaseExogForecast and
            // mDtExogenVariables, so this order is relied on.
            lstExpVariables.Items.Clear();
            for (int j = 0; j < Globals.ThisAddIn.mExogenColumnHeaders.Count; j++)
            {
                lstExpVariables.Items.Add(Globals.ThisAddIn.mExogenColumnHeaders[j].ToString());
            }

            // An entry's index here is the column read from matrixBaseForecast and
            // matrixBaseRevForecast.
            for (int j = 0; j < Globals.ThisAddIn.mForecastColumnHeaders.Count; j++)
            {
                cmbDependantVar.Items.Add(Globals.ThisAddIn.mForecastColumnHeaders[j].ToString());
            }

            // Both charts show the history and then the forecast, horizon points each, so the x
            // axis spans twice the horizon.
            chart1.Series.Clear();
            chart1.ChartAreas[0].AxisX.Maximum = Globals.ThisAddIn.mForecastHorizon * 2;

            chart2.Series.Clear();
            chart2.ChartAreas[0].AxisX.Maximum = Globals.ThisAddIn.mForecastHorizon * 2;
            // Placeholder series until the first preview; model and dependent-variable changes
            // clear chart2 again.
            Series s3 = new System.Windows.Forms.DataVisualization.Charting.Series()
            {
                Name = "Base Scenario",
                Color = System.Drawing.Color.Blue,
                IsVisibleInLegend = false,
                IsXValueIndexed = true,
                ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line
            };
            chart2.Series.Add(s3);

            lstScenarios.Focus();
            // Selecting the first scenario raises its handler, which selects the first variable
            // and draws chart1 for that pair.
            if (lstScenarios.Items.Count > 0)
                lstScenarios.SelectedIndex = 0;
            // Recomputes the base forecasts now that lstExpVariables holds the real headers, and
            // plots chart1 if a variable is already selected.
            cmbModel_SelectedIndexChanged(this, null);
            // Index 0 requires at least one explanatory header. When the selection changes, this
            // raises the variable handler, which loads any saved row and plots chart1.
            lstExpVariables.SelectedIndex = 0;
            if (cmbDependantVar.Items.Count > 0)
                cmbDependantVar.SelectedIndex = 0;


            // Maps the data frequency to the default unit for percentage changes: 1 to Unit, 24 to
            // Hour, 48 to ½ Hour, 52 to Week, 12 to Month and 4 to Quarter. Any other value gives
            // Unit, so Year is never the default.
            switch (Globals.ThisAddIn.mFrequency)
            {
                case 1:
                    cmbFrequency.SelectedIndex = 0; break;
                case 24:
                    cmbFrequency.SelectedIndex = 1; break;
                case 48:
                    cmbFrequency.SelectedIndex = 2; break;
                case 52:
                    cmbFrequency.SelectedIndex = 3; break;
                case 12:
                    cmbFrequency.SelectedIndex = 4; break;
                case 4:
                    cmbFrequency.SelectedIndex = 5; break;
                default:
                    cmbFrequency.SelectedIndex = 0; break;
            }
        }

        /// <summary>
        /// Writes the forecast periods with the base forecast and each saved scenario's forecast of
        /// the chosen variable, and a line chart of them, at the chosen output place; with "Charts
        /// only" the chart alone, its series holding the values themselves.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Clears the marks left by an earlier failed attempt, so only this attempt's errors
            // show.
            errorProvider1.Clear();

            // New-sheet output: the name must not be empty and, once trimmed, must not equal any
            // existing sheet name as an exact string.
            if (rdoOutSheet.Checked == true)
            {
                if (txtSheetName.Text.Length == 0)
                {
                    errorProvider1.SetError(txtSheetName, "Please enter the name of the new worksheet !");
                    txtSheetName.Focus();
                    return;
                }
                foreach (Worksheet sheet in app.Worksheets)
                {
                    if (sheet.Name == txtSheetName.Text.Trim())
                    {
                        errorProvider1.SetError(txtSheetName, "Worksheet already exists !");
                        txtSheetName.Focus();
                        return;
                    }
                }

                // Stores the choice in the add-in; the constructor reads it to restore the radio
                // buttons next time.
                this.txtOutCell.Text = "";
                Globals.ThisAddIn.mOutput = "Sheet";
                Globals.ThisAddIn.mOutputSheetName = txtSheetName.Text;

                // The new sheet takes Excel's default position, before the active sheet, and
                // output starts at its A1.
                Worksheet mSheetNew = (Worksheet)app.Worksheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                Globals.ThisAddIn.mOutputSheet = mSheetNew;
                Globals.ThisAddIn.mOutputSheet.Name = txtSheetName.Text;
                Globals.ThisAddIn.mOutputRange = (Range)Globals.ThisAddIn.mOutputSheet.get_Range("A1", Type.Missing);
            }
            else if (rdoOutRange.Checked == true)
            {
                // Current-sheet output: an address is required and must resolve on activeSheet.
                // get_Range throws on an invalid address, and the error is shown on the picker
                // button.
                if (txtOutCell.Text.Length == 0)
                {
                    errorProvider1.SetError(btnRange3, "Please select the Output Cell/Range !");
                    txtOutCell.Focus();
                    return;
                }
                this.txtSheetName.Text = "";
                Globals.ThisAddIn.mOutput = "Range";
                Globals.ThisAddIn.mOutputCell = txtOutCell.Text;
                // The cell is on the sheet the form opened on, where the scenario ranges are read
                // too.
                Globals.ThisAddIn.mOutputSheet = activeSheet;
                try
                {
                    Globals.ThisAddIn.mOutputRange = (Range)this.activeSheet.get_Range(txtOutCell.Text.Trim(), Type.Missing);
                }
                catch (System.Exception)
                {
                    errorProvider1.SetError(btnRange3, "Please select a valid Output Cell/Range !");
                    txtOutCell.Focus();
                    return;
                }
            }

            // Any failure while building the output is shown in an error dialog, and the form
            // stays open; it closes only after the chart has been made.
            try
            {
                int horizon = Globals.ThisAddIn.mForecastHorizon;
                string varName;
                // Column 0 holds the base forecast, column i + 1 scenario i's.
                double[][] forecasts = new double[lstScenarios.Items.Count + 1][];
                if (chkOutDep.Checked)
                {
                    // The preview forecasts the dependent variable under every scenario. Its series
                    // hold the history then the forecast: one per scenario in list order, then the
                    // base forecast.
                    btnPreview_Click(this, null);
                    varName = cmbDependantVar.Text;
                    // The series whose index equals the scenario count is the orange line of
                    // history plus matrixBaseForecast. With two scenarios and a horizon of 6 it
                    // holds 12 points, and Skip(6) leaves the six forecast values.
                    forecasts[0] = chart2.Series[lstScenarios.Items.Count].Points.Skip(horizon).Select(p => p.YValues[0]).ToArray();
                    for (int i = 0; i < lstScenarios.Items.Count; i++)
                    {
                        forecasts[i + 1] = chart2.Series[i].Points.Skip(horizon).Select(p => p.YValues[0]).ToArray();
                    }
                }
                else
                {
                    varName = lstExpVariables.Text;
                    // Kept because selecting each scenario below resets lstExpVariables to its
                    // first item.
                    int expVar = lstExpVariables.SelectedIndex;
                    forecasts[0] = matrixBaseExogForecast.Column(expVar).SubVector(0, horizon).ToArray();
                    // Each scenario is selected with this variable, which loads its saved periods and
                    // works out its forecast; a scenario that does not change the variable keeps the
                    // base.
                    for (int i = 0; i < lstScenarios.Items.Count; i++)
                    {
                        // Changing the scenario raises its handler, which resets to the first
                        // variable. The variable is then restored and its handler called directly,
                        // because setting an unchanged index raises no event. When the loop ends,
                        // the last scenario stays selected in the form.
                        lstScenarios.SelectedIndex = i;
                        lstExpVariables.SelectedIndex = expVar;
                        lstExpVariables_SelectedIndexChanged(this, null);
                        forecasts[i + 1] = (matrixScenarioExogForecast != null ? matrixScenarioExogForecast.Column(0).SubVector(0, horizon).ToArray() : forecasts[0]);
                    }
                }
                // The second half of the labels are the forecast periods; with a horizon of 10,
                // these are labels 10 to 19.
                string[] periods = xAxisValues.Skip(horizon).Take(horizon).ToArray();

                // Top-left cell of the output range, so a multi-cell selection is anchored at its
                // first cell.
                Range cellO = (Range)Globals.ThisAddIn.mOutputSheet.Cells[Globals.ThisAddIn.mOutputRange.Row, Globals.ThisAddIn.mOutputRange.Column];
                if (!chkOutData.Checked)
                {
                    // Under the title a header row, then one row per forecast period.
                    string[] headers = new[] { "Period", "Base" }.Concat(lstScenarios.Items.Cast<object>().Select(item => item.ToString())).ToArray();
                    // The period is in column 0 and forecast i in column i + 1, so the width is
                    // the forecast count plus one.
                    object[,] cells = new object[horizon, headers.Length];
                    for (int j = 0; j < horizon; j++)
                    {
                        cells[j, 0] = periods[j];
                        for (int i = 0; i < forecasts.Length; i++)
                        {
                            cells[j, i + 1] = forecasts[i][j];
                        }
                    }
                    Globals.Ribbons.AutoStatRibbon.WriteTable(Globals.ThisAddIn.mOutputSheet, cellO.Row, cellO.Column, "Scenario Analysis: " + varName + " (" + cmbModel.Text + ")", headers, cells);
                }

                // Placed by Excel's standard column width (48 points) and row height (15 points):
                // beside the table, or at the output cell when there is no table.
                ChartObjects charts = (ChartObjects)Globals.ThisAddIn.mOutputSheet.ChartObjects(Type.Missing);
                // With a table, the left offset is cellO's column plus the forecast count plus
                // one, which leaves one empty column after the table. For output at column B with
                // one scenario, the table fills B to D and the chart starts at column F. Without a
                // table, the chart starts at cellO itself. The chart is 480 by 288 points.
                Chart chart = charts.Add(48 * (cellO.Column + (chkOutData.Checked ? -1 : forecasts.Length + 1)), 15 * (cellO.Row - 1), 480, 288).Chart;
                chart.HasTitle = true;
                chart.ChartTitle.Text = varName + " - Scenario Analysis";
                // One chart series per forecast, the base first, each named like its table header.
                SeriesCollection lines = (SeriesCollection)chart.SeriesCollection();
                for (int i = 0; i < forecasts.Length; i++)
                {
                    Microsoft.Office.Interop.Excel.Series line = lines.NewSeries();
                    line.Name = (i == 0 ? "Base" : lstScenarios.Items[i - 1].ToString());
                    // With Charts only, the values are embedded as arrays. Otherwise each series
                    // points at its table column, so edits to those cells change the chart.
                    if (chkOutData.Checked)
                    {
                        line.Values = forecasts[i];
                        line.XValues = periods;
                    }
                    else
                    {
                        // The table's periods and forecasts start two rows below the title.
                        line.Values = Globals.ThisAddIn.mOutputSheet.get_Range(cellO.Cells[3, i + 2], cellO.Cells[horizon + 2, i + 2]);
                        line.XValues = Globals.ThisAddIn.mOutputSheet.get_Range(cellO.Cells[3, 1], cellO.Cells[horizon + 2, 1]);
                    }
                }
            }
            catch (System.Exception error)
            {
                Globals.ThisAddIn.ShowErrorDialog(error.Message + "\n\nStack Trace:\n" + error.StackTrace);
                return;
            }

            this.Close();
        }

        /// <summary>
        /// Closes without writing any output; saved scenarios stay on the hidden sheet, because
        /// each save writes it at once.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Adds a new scenario name to the list only; nothing is stored until Save Scenario writes
        /// its first variable row. A name is rejected when it is empty, or when, after trimming, it
        /// equals a scenario already in dtScenarios (case-sensitive).
        /// </summary>
        private void btnScnAdd_Click(object sender, EventArgs e)
        {
            errorProvider1.Clear();
            if (txtScnName.Text.Length == 0)
            {
                errorProvider1.SetError(txtScnName, "Please enter a Scenario");
                return;
            }
            bool fnd = false;
            for (int j = 0; j < dtScenarios.Rows.Count; j++)
            {
                if (dtScenarios.Rows[j][0].ToString() == txtScnName.Text.Trim())
                    fnd = true;
            }

            if (fnd)
            {
                errorProvider1.SetError(txtScnName, "A Scenario with that name already exists !");
                return;
            }
            else
            {
                // Selecting the new item raises the scenario handler. With no saved row for the
                // name, ForecastScenarioValues returns null, and chart1 shows only the history and
                // the base.
                lstScenarios.Items.Add(txtScnName.Text.Trim());
                lstScenarios.SelectedIndex = lstScenarios.Items.Count - 1;
                txtScnName.Text = "";
            }
            errorProvider1.Clear();
            // Clears the editor so the new scenario starts with no changes.
            txtRange.Text = "";
            cmbPcntAmt.Text = "Pcnt";
            txtFixed.Value = 0;
            txtAvg.Value = 0;
            txtPcnt.Value = 0;

            _ScnAddAmd = "Add";

            lstExpVariables.SelectedIndex = 0;
            rdoRV1.Enabled = true;
            rdoRV2.Enabled = true;

            // Re-enables saving and the mode buttons, which deleting the last scenario turns off.
            btnScnSave.Enabled = true;
        }

        private void btnScnDel_Click(object sender, EventArgs e)
        {
            errorProvider1.Clear();
            if (lstScenarios.Items.Count > 0 && lstScenarios.SelectedItem.ToString().Length > 0 && MessageBox.Show("Are you sure you want to delete this Scenario ?", "AutoStat", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                // The name is kept before its list item goes, which clears the selection.
                string scnName = lstScenarios.SelectedItem.ToString();
                for (int j = 0; j < dtScenarios.Rows.Count; j++)
                {
                    if (dtScenarios.Rows[j][0].ToString() == scnName)
                    {
                        dtScenarios.Rows[j].Delete();
                        // Delete removes an added row outright, so the next row is now at j.
                        j--;

                        for (int i = 0; i < lstScenarios.Items.Count; i++)
                        {
                            if (lstScenarios.Items[i].ToString() == scnName)
                                lstScenarios.Items.RemoveAt(i);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Validates the editor, inserts or updates the row for the selected scenario and variable,
        /// writes the whole table to the hidden sheet, and reloads the editor and chart1.
        /// </summary>
        private void btnScnSave_Click(object sender, EventArgs e)
        {
            errorProvider1.Clear();
            if (lstScenarios.SelectedIndex < 0)
            {
                errorProvider1.SetError(lstScenarios, "Please select your scenario !");
                txtScnName.Focus();
                return;
            }

            if (lstExpVariables.SelectedIndex < 0)
            {
                errorProvider1.SetError(lstExpVariables, "Please select an explanatory variable !");
                lstExpVariables.Focus();
                return;
            }
            // The range checks run only in range mode with an address entered; an empty address is
            // saved as a Range row with no address.
            if (rdoRV1.Checked && txtRange.Text.Length > 0)
            {
                Range range;
                try
                {
                    range = activeSheet.Range[txtRange.Text];
                }
                catch (System.Exception)
                {
                    errorProvider1.SetError(btnRange, "Please select a valid range !");
                    txtRange.Focus();
                    return;
                }

                // The range must be one column of values with exactly as many rows as the horizon;
                // a horizon of 12 needs 12 rows.
                if (range.Columns.Count > 1)
                {
                    errorProvider1.SetError(btnRange, "You cannot select more than one column of values !");
                    txtRange.Focus();
                    return;
                }
            
                if (range.Rows.Count < Globals.ThisAddIn.mForecastHorizon || range.Rows.Count > Globals.ThisAddIn.mForecastHorizon)
                {
                    errorProvider1.SetError(btnRange, "Make sure the number of rows of data is equal to " + Globals.ThisAddIn.mForecastHorizon.ToString().Trim() + "(the Forecast Horizon) !");
                    txtRange.Focus();
                    return;
                }

                // Only the first cell is tested. It must hold a number, which Excel returns as a
                // Double; an empty cell, or text such as a header, fails.
                if (range.Cells[1][1].Value == null || range.Cells[1][1].Value.GetType().ToString().ToLower().Contains("double") == false)
                {
                    errorProvider1.SetError(btnRange, "AutoStat detected Non Numeric Data in the explanatory variable forecast. Please do not include headers in this range) !");
                    txtRange.Focus();
                    return;
                }
                
                range = null;
            }

            // The span's end may equal its start, giving a single period, but may not come before
            // it; the indices are positions among the forecast-period labels.
            if (cmbTo.SelectedIndex < cmbFrom.SelectedIndex)
            {
                errorProvider1.SetError(cmbTo, "Please select a valid range !");
                cmbTo.Focus();
                return;
            }

            // Any saved row with this scenario name makes this an amendment, even when the
            // variable is new to the scenario; the amend branch then appends a row for that
            // variable.
            _ScnAddAmd = "Add";
            for (int j = 0; j < dtScenarios.Rows.Count; j++)
            {
                if (dtScenarios.Rows[j][0].ToString() == lstScenarios.Text.Trim())
                {
                    _ScnAddAmd = "Amd"; break;
                }
            }
            if (_ScnAddAmd == "Add")
            {
                // Row in column order. Only the fields of the chosen option carry a value, and the
                // rest are 0 or empty; readers pick the option by the first field that is neither
                // empty nor "0", so a change of exactly 0 is stored like no change. The average
                // count is converted to a 16-bit integer.
                object[] rw = { lstScenarios.Text.ToString(), lstExpVariables.Text.ToString(), (rdoRV1.Checked ? "Range" : "Value"), (rdoRV1.Checked ? txtRange.Text.Trim() : ""), (rdoRV2.Checked && rdoAF1.Checked ? System.Convert.ToInt16(txtAvg.Text.Trim()) : 0), "", (rdoRV2.Checked && rdoAF2.Checked ? System.Convert.ToDecimal(txtFixed.Text.Trim()) : 0), "", (rdoRV2.Checked && rdoAF3.Checked ? System.Convert.ToDecimal(txtPcnt.Text.Trim()) : 0), ((rdoRV2.Checked && rdoAF3.Checked) ? cmbPcntAmt.Text.ToString() : ""), ((rdoRV2.Checked && rdoAF3.Checked) ? cmbFrequency.Text.ToString() : ""), cmbFrom.Text.ToString(), cmbTo.Text.ToString() };
                dtScenarios.Rows.Add(rw);
                writeDataToSpreadSheet();
                lstScenarios.SelectedIndex = lstScenarios.Items.Count - 1;
            }
            else
            {
                // Updates the first row that matches both scenario and variable in place; if none
                // matches, a row for this variable is appended under the existing scenario.
                bool fExst = false;
                for (int j = 0; j < dtScenarios.Rows.Count; j++)
                {
                    if (dtScenarios.Rows[j][0].ToString() == lstScenarios.Text.ToString().Trim() && dtScenarios.Rows[j][1].ToString() == lstExpVariables.Text.ToString())
                    {
                        fExst = true;

                        dtScenarios.Rows[j][2] = (rdoRV1.Checked ? "Range" : "Value");
                        dtScenarios.Rows[j][3] = (rdoRV1.Checked ? txtRange.Text.Trim() : "");
                        dtScenarios.Rows[j][4] = (rdoRV2.Checked && rdoAF1.Checked ? System.Convert.ToInt16(txtAvg.Text.Trim()) : 0);
                        dtScenarios.Rows[j][5] = "";
                        dtScenarios.Rows[j][6] = (rdoRV2.Checked && rdoAF2.Checked ? System.Convert.ToDouble(txtFixed.Text.Trim()) : 0);
                        dtScenarios.Rows[j][7] = "";
                        dtScenarios.Rows[j][8] = (rdoRV2.Checked && rdoAF3.Checked ? System.Convert.ToDouble(txtPcnt.Text.Trim()) : 0);
                        dtScenarios.Rows[j][9] = (rdoRV2.Checked && rdoAF3.Checked ? cmbPcntAmt.Text.ToString() : "");
                        dtScenarios.Rows[j][10] = (rdoRV2.Checked && rdoAF3.Checked ? cmbFrequency.Text.ToString() : "");
                        dtScenarios.Rows[j][11] = cmbFrom.Text.ToString();
                        dtScenarios.Rows[j][12] = cmbTo.Text.ToString();
                        break;
                    }
                }
                if (!fExst)
                {
                    object[] rw = { lstScenarios.Text.ToString(), lstExpVariables.Text.ToString(), (rdoRV1.Checked ? "Range" : "Value"), (rdoRV1.Checked ? txtRange.Text.Trim() : ""), (rdoRV2.Checked && rdoAF1.Checked ? System.Convert.ToInt16(txtAvg.Text.Trim()) : 0), "", (rdoRV2.Checked && rdoAF2.Checked ? System.Convert.ToDouble(txtFixed.Text.Trim()) : 0), "", (rdoRV2.Checked && rdoAF3.Checked ? System.Convert.ToDouble(txtPcnt.Text.Trim()) : 0), (rdoRV2.Checked && rdoAF3.Checked ? cmbPcntAmt.Text.ToString() : ""), (rdoRV2.Checked && rdoAF3.Checked ? cmbFrequency.Text.ToString() : ""), cmbFrom.Text.ToString(), cmbTo.Text.ToString() };
                    dtScenarios.Rows.Add(rw);
                }
                writeDataToSpreadSheet();
            }

            // The list returns to the first scenario. Its handler runs only if the index changes,
            // so the variable handler is also called directly below to reload the editor and
            // chart1.
            lstScenarios.SelectedIndex = 0;
            txtScnName.Text = "";
            _ScnAddAmd = "";
            txtScnName.Focus();

            lstScenarios.Refresh();
            lstExpVariables_SelectedIndexChanged(this, null);
        }

        private void btnVarAdd_Click(object sender, EventArgs e)
        {
            errorProvider1.Clear();
            if (txtScnName.Text.Length <= 0)
            {
                errorProvider1.SetError(txtScnName, "Please enter a name for your scenario !");
                txtScnName.Focus();
                return;
            }
            bool vFnd = false;

            for (int i = 0; i < Globals.ThisAddIn.mDtExogenVariables.Columns.Count; i++)
            {
                for (int j = 0; j < lstExpVariables.Items.Count; j++)
                {
                    if (Globals.ThisAddIn.mExogenColumnHeaders[i].ToString() == lstExpVariables.Items[j].ToString())
                        vFnd = true;
                }
            }
            grpVariables.Enabled = true;
            rdoRV1.Checked = true;
            rdoAF1.Checked = true;
            toggleRangeValue(this, null);
            toggleAvgFixed(this, null);
        }

        /// <summary>
        /// Enables the input group of the chosen mode, and enables the average/fixed/percent
        /// options only in value mode. Both mode buttons are wired here, so a switch runs it twice;
        /// the result depends only on the current checked states.
        /// </summary>
        private void toggleRangeValue(object sender, EventArgs e)
        {
            if (rdoRV1.Checked)
            {
                grpRange.Enabled = true;
                grpValue.Enabled = false;
                rdoAF1.Enabled = false;
                rdoAF2.Enabled = false;
                rdoAF3.Enabled = false;
                // Also brings the inputs inside the value group into line with the selected
                // option.
                toggleAvgFixed(this, null);
            }
            if (rdoRV2.Checked)
            {
                grpRange.Enabled = false;
                grpValue.Enabled = true;
                rdoAF1.Enabled = true;
                rdoAF2.Enabled = true;
                rdoAF3.Enabled = true;
                toggleAvgFixed(this, null);
            }
        }

        /// <summary>
        /// Enables only the input of the selected option: the observation count, the fixed amount,
        /// or the percentage with its Pcnt/Amt and unit lists. In range mode grpValue is disabled,
        /// which disables these inputs whatever their own Enabled value is.
        /// </summary>
        private void toggleAvgFixed(object sender, EventArgs e)
        {
            if (rdoAF1.Checked)
            {
                txtFixed.Enabled = false;
                cmbFrequency.Enabled = false;
                cmbPcntAmt.Enabled = false;
                txtPcnt.Enabled = false;
                txtAvg.Enabled = true;
            }
            if (rdoAF2.Checked)
            {
                txtFixed.Enabled = true;
                cmbFrequency.Enabled = false;
                cmbPcntAmt.Enabled = false;
                txtPcnt.Enabled = false;
                txtAvg.Enabled = false;

            }
            if (rdoAF3.Checked)
            {
                txtFixed.Enabled = false;
                cmbFrequency.Enabled = true;
                cmbPcntAmt.Enabled = true;
                txtPcnt.Enabled = true;
                txtAvg.Enabled = false;
            }
        }

        /// <summary>
        /// Loads dtScenarios from the hidden sheet, reading the used area cell by cell from A1, one
        /// sheet row per table row. Rows whose column A is empty are skipped, so an empty sheet
        /// adds nothing.
        /// </summary>
        private void readDataFromSpreadSheet()
        {
            // Only this range's worksheet matters: the range is replaced by the sheet's used
            // range, whose row and column counts bound the loops.
            Range range = shtScenarios.Range["A1:P10000"];
            range = range.Worksheet.UsedRange;
            for (int j = 0; j < range.Rows.Count; j++)
            {
                // Values are added by position, so sheet column i + 1 fills table column i.
                object[] line = new object[range.Columns.Count];
                for (int i = 0; i < range.Columns.Count; i++)
                {
                    line[i] = shtScenarios.Cells[j + 1, i + 1].Value2;
                }
                if (line[0] != null)
                    dtScenarios.Rows.Add(line);
            }
        }

        /// <summary>
        /// Rewrites the hidden sheet from dtScenarios: it clears A1:P10000, then writes each row
        /// from row 1 with screen updating off. Because the area is cleared first, deleted rows
        /// disappear from the sheet.
        /// </summary>
        private void writeDataToSpreadSheet()
        {
            app.ScreenUpdating = false;
            Range range = shtScenarios.Range["A1:P10000"];

            range.Clear();

            int i = 1;

            foreach (DataRow row in dtScenarios.Rows)
            {
                shtScenarios.Cells[i, 1] = row["ScnName"].ToString();
                shtScenarios.Cells[i, 2] = row["VarName"].ToString();
                shtScenarios.Cells[i, 3] = row["ValueType"].ToString();
                shtScenarios.Cells[i, 4] = row["DataRange"].ToString();
                shtScenarios.Cells[i, 5] = row["AvgObservations"].ToString();
                shtScenarios.Cells[i, 6] = row["AddSubFix"].ToString();
                // The fixed and percentage values are written as text with two decimals and group
                // separators under the current culture; 2.5 becomes "2.50".
                shtScenarios.Cells[i, 7] = Convert.ToDecimal(row["AddSubFixValue"].ToString()).ToString("N2");
                shtScenarios.Cells[i, 8] = row["AddSubPcnt"].ToString();
                shtScenarios.Cells[i, 9] = Convert.ToDecimal(row["AddSubPcntPcnt"].ToString()).ToString("N2");
                shtScenarios.Cells[i, 10] = row["AddSubPcntValue"].ToString();
                shtScenarios.Cells[i, 11] = row["AddSubPcntSeason"].ToString();
                shtScenarios.Cells[i, 12] = row["ApplyFrom"].ToString();
                shtScenarios.Cells[i, 13] = row["ApplyTo"].ToString();
                i++;
            }
            app.ScreenUpdating = true;
        }

        /// <summary>
        /// Lets the user pick the scenario's value range in Excel. InputBox type 8 returns a Range;
        /// cancelling returns False, the conversion throws, and the catch leaves userRange null, so
        /// txtRange is unchanged. The form drops TopMost during the pick so the workbook stays
        /// reachable.
        /// </summary>
        private void btnRange_Click(object sender, EventArgs e)
        {
            errorProvider1.Clear();
            Range userRange = null;

            try
            {

                this.TopMost = false;
                userRange = app.InputBox("Select Data Range", "Select a Range", Type.Missing, Type.Missing,
                Type.Missing, Type.Missing, Type.Missing, 8);
                this.Focus();
                this.TopMost = true;
            }
            catch (System.Exception)
            {

            }
            if (userRange != null && userRange.get_Address(Missing.Value, Missing.Value, XlReferenceStyle.xlA1) != null)
            {
                // Stores a sheet-qualified address such as 'Data'!$B$2:$B$13, with the sheet name
                // quoted so that names containing spaces still parse.
                txtRange.Text = "'" + userRange.Worksheet.Name + "'!" + userRange.get_Address(Missing.Value, Missing.Value, XlReferenceStyle.xlA1);
            }

        }

        /// <summary>
        /// Picks the output cell. A multi-cell address keeps only its first cell, so $C$5:$E$9
        /// becomes $C$5; the address carries no sheet name, and OK resolves it on activeSheet.
        /// </summary>
        private void btnRange3_Click(object sender, EventArgs e)
        {
            errorProvider1.Clear();
            // Choosing a cell implies output to the current sheet.
            rdoOutRange.Checked = true;
            Range userRange = null;
            try
            {
                userRange = app.InputBox("Select Output Location", "Select a Cell/Range", Type.Missing, Type.Missing,
                Type.Missing, Type.Missing, Type.Missing, 8);
                this.Focus();
            }
            catch (System.Exception)
            {

            }
            if (userRange != null && userRange.get_Address(Missing.Value, Missing.Value, XlReferenceStyle.xlA1) != null)
            {
                if (userRange.get_Address(Missing.Value, Missing.Value, XlReferenceStyle.xlA1).Contains(":"))
                    txtOutCell.Text = userRange.get_Address(Missing.Value, Missing.Value, XlReferenceStyle.xlA1).Substring(0, userRange.get_Address(Missing.Value, Missing.Value, XlReferenceStyle.xlA1).IndexOf(":"));
                else
                    txtOutCell.Text = userRange.get_Address(Missing.Value, Missing.Value, XlReferenceStyle.xlA1);
            }

        }

        /// <summary>
        /// Each scenario opens on its first variable. The variable handler is called directly
        /// because setting an index that is already 0 raises no event.
        /// </summary>
        private void lstScenarios_SelectedIndexChanged(object sender, EventArgs e)
        {
            _ScnAddAmd = "";

            if (lstExpVariables.Items.Count > 0)
            {
                lstExpVariables.SelectedIndex = 0;
                lstExpVariables_SelectedIndexChanged(this, null);
            }
        }

        /// <summary>
        /// Loads the saved row for the selected scenario and variable into the editor, or leaves
        /// the defaults when no row exists, then rebuilds matrixScenarioExogForecast and redraws
        /// chart1. Errors are shown in a dialog rather than thrown to the caller.
        /// </summary>
        private void lstExpVariables_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (lstExpVariables.SelectedItem != null)
                {
                    label10.Text = lstExpVariables.Text.ToString();
                    // Defaults: no changes, and a span covering the whole horizon from the first
                    // to the last forecast label; cmbTo must hold horizon items.
                    cmbPcntAmt.Text = "Pcnt";
                    txtRange.Text = "";
                    txtFixed.Value = 0;
                    txtAvg.Value = 0;
                    txtPcnt.Value = 0;
                    cmbFrom.SelectedIndex = 0;
                    cmbTo.SelectedIndex = Globals.ThisAddIn.mForecastHorizon - 1;

                    for (int j = 0; j < dtScenarios.Rows.Count; j++)
                    {
                        if (dtScenarios.Rows[j][0].ToString() == lstScenarios.Text.Trim() && dtScenarios.Rows[j][1].ToString() == lstExpVariables.Text.ToString())
                        {
                            // The span is restored by label text; a saved label missing from the
                            // list leaves the default for that end.
                            for (int i = 0; i < cmbFrom.Items.Count; i++)
                            {
                                if (cmbFrom.Items[i].ToString() == dtScenarios.Rows[j][11].ToString())
                                    cmbFrom.SelectedIndex = i;
                            }
                            for (int i = 0; i < cmbTo.Items.Count; i++)
                            {
                                if (cmbTo.Items[i].ToString() == dtScenarios.Rows[j][12].ToString())
                                    cmbTo.SelectedIndex = i;
                            }
                            // A Range row restores its address and stops. A value row checks the
                            // average count, then the fixed change, then the percentage, and takes
                            // the first that is neither empty nor "0"; when all are, the editor
                            // stays at its defaults.
                            if (dtScenarios.Rows[j][2].ToString() == "Range")
                            {
                                rdoRV1.Checked = true;
                                rdoRV2.Checked = false;
                                txtRange.Text = dtScenarios.Rows[j][3].ToString();
                                break;
                            }
                            else
                            {
                                rdoRV2.Checked = true;
                                rdoRV1.Checked = false;
                                txtRange.Text = "";
                                if (dtScenarios.Rows[j][4].ToString() != "" && dtScenarios.Rows[j][4].ToString() != "0")
                                {
                                    rdoAF1.Checked = true;
                                    rdoAF2.Checked = false;
                                    rdoAF3.Checked = false;
                                    cmbPcntAmt.Text = "Pcnt";
                                    txtFixed.Value = 0;
                                    txtAvg.Value = System.Convert.ToDecimal(System.Convert.ToDouble(dtScenarios.Rows[j][4].ToString()));
                                    txtPcnt.Value = 0;
                                    toggleAvgFixed(this, null);
                                    break;
                                }
                                else
                                {
                                    if (dtScenarios.Rows[j][6].ToString() != "" && dtScenarios.Rows[j][6].ToString() != "0")
                                    {
                                        rdoAF1.Checked = false;
                                        rdoAF2.Checked = true;
                                        rdoAF3.Checked = false;
                                        cmbPcntAmt.Text = "Pcnt";
                                        txtFixed.Value = System.Convert.ToDecimal(System.Convert.ToDouble(dtScenarios.Rows[j][6].ToString()));
                                        txtAvg.Value = 0;
                                        txtPcnt.Value = 0;
                                        toggleAvgFixed(this, null);
                                        break;
                                    }
                                    else
                                    {
                                        if (dtScenarios.Rows[j][8].ToString() != "" && dtScenarios.Rows[j][8].ToString() != "0")
                                        {
                                            rdoAF1.Checked = false;
                                            rdoAF2.Checked = false;
                                            rdoAF3.Checked = true;
                                            cmbPcntAmt.Text = dtScenarios.Rows[j][9].ToString();
                                            cmbFrequency.Text = dtScenarios.Rows[j][10].ToString();
                                            txtFixed.Value = 0;
                                            txtAvg.Value = 0;
                                            txtPcnt.Value = System.Convert.ToDecimal(System.Convert.ToDouble(dtScenarios.Rows[j][8].ToString()));
                                            toggleAvgFixed(this, null);
                                            break;
                                        }
                                        else
                                            break;

                                    }

                                } //dtScenarios.Rows[j][4].ToString() != ""

                            }
                        }

                    } //dtScenarios.Rows.Count

                    // Runs after the span is restored, because ForecastScenarioValues reads the
                    // current cmbFrom and cmbTo indices.
                    matrixScenarioExogForecast = ForecastScenarioValues();
                    plotExplanatoryForecast();
                }
            }
            catch (System.Exception error)
            {
                Globals.ThisAddIn.ShowErrorDialog(error.Message + "\n\nStack Trace:\n" + error.StackTrace);
            }
        }
        
        /// <summary>
        /// Recomputes the base forecasts for the model named in cmbModel, then the selected
        /// scenario's explanatory series and chart1, and clears chart2 because any preview is now
        /// stale. cmbModel_SelectedIndexChanged_1, the handler wired to the list, repeats these
        /// steps; this one is called directly from the load handler and from
        /// ForecastScenarioValues.
        /// </summary>
        private void cmbModel_SelectedIndexChanged(object sender, EventArgs e)
        {
             try
            {
                _ScnAddAmd = "";

                // Refresh paints the status at once, because the models run on the UI thread
                // before the handler returns.
                lblStatus.Text = "Processing...";
                lblStatus.Refresh();
                
                // The first column of the forecast table is the period column, so the model
                // matrices have one column fewer.
                int inputVariablesNROW = Globals.ThisAddIn.mDtForecastVariables.Rows.Count;
                int inputVariablesNCOL = Globals.ThisAddIn.mDtForecastVariables.Columns.Count - 1;
                int lag = Globals.ThisAddIn.mVARLag;
                string forecastType = Globals.ThisAddIn.mForecastType.ToLower();

                Matrix<double> m_x = Globals.ThisAddIn.mMatrix;

                Matrix<double> forecasts = new DenseMatrix(Globals.ThisAddIn.mForecastHorizon, inputVariablesNCOL);
                Matrix<double> fitted = new DenseMatrix(inputVariablesNROW, inputVariablesNCOL);
                Matrix<double> unBiasedFitted = new DenseMatrix(inputVariablesNROW, inputVariablesNCOL);
                Matrix<double> diagnostics = new DenseMatrix(inputVariablesNROW, 10);

                // Seasonal start position for dated series whose frequency is not 1; only the VAR
                // call uses it.
                int starter = 1;
                if (Globals.ThisAddIn.mFrequency == 1)
                {
                    starter = 1;
                }
                else
                {
                    if (Globals.ThisAddIn.mHasTimeSeries == true)
                    {
                        starter = Globals.ThisAddIn.GetStarter(System.Convert.ToDateTime(Globals.ThisAddIn.mDtForecastVariables.Rows[0][0].ToString()));
                    }
                }

                switch (cmbModel.Text.ToString())
                {
                    case "Vector Auto Regression ARIMA/VAR":

                       
                        matrixBaseExogForecast = null;
                        // The explanatory variables are forecast with the method code that matches
                        // the chosen model. The field is nulled first, so a failing call leaves it
                        // null rather than holding the previous model's forecast.
                        matrixBaseExogForecast = Globals.ThisAddIn.ForecastExogVariables(Globals.ThisAddIn.mMtInputExog, Globals.ThisAddIn.mForecastHorizon, (int)PAGFArima.arima); 
                              
                        // VAR receives the historic explanatory matrix and its base forecast as
                        // external inputs, and its results land in forecasts through the ref
                        // argument. The season length is mFrequency only when the data has a
                        // season; otherwise it is 1.
                        autoStat.VAR_forecast(m_x, lag, Globals.ThisAddIn.mForecastHorizon, ref forecasts,
                        ref fitted, ref unBiasedFitted,
                        starter, Globals.ThisAddIn.ci, forecastType.ToLower(), ((Globals.ThisAddIn.mHasSeason) ? Globals.ThisAddIn.mFrequency : 1), Globals.ThisAddIn.mMtInputExog, matrixBaseExogForecast);


                        matrixBaseForecast = forecasts;
                        break;

                    case "Back Propagation Neural Network (BPNN)":

                        matrixBaseExogForecast = null;
                        matrixBaseExogForecast = Globals.ThisAddIn.ForecastExogVariables(Globals.ThisAddIn.mMtInputExog, Globals.ThisAddIn.mForecastHorizon, (int)PAGFArima.ann); 
                       

                        int[] candidateLags_BPNN = new[] {5, 2, 3 };

                        Matrix<double> exogVariables_BPNN = m_x;

                        // The historic explanatory columns are appended to the training matrix
                        // only when the add-in holds an explanatory forecast matrix.
                        if (Globals.ThisAddIn.mMtInputExogFcast != null)
                            exogVariables_BPNN = exogVariables_BPNN.Append(Globals.ThisAddIn.mMtInputExog);
               

                        // A local, separate from the field of the same name.
                        BPNN.ComputeNeuralNet modelBPNN = new BPNN.ComputeNeuralNet(exogVariables_BPNN, Globals.ThisAddIn.mForecastHorizon);

                        Matrix<double> forec_BPNN = modelBPNN.ForecastAhead(Globals.ThisAddIn.mForecastHorizon);

                        matrixBaseForecast = forec_BPNN;
                        break;

                    case "Support Vector Regression":

                        matrixBaseExogForecast = null;
                        matrixBaseExogForecast = Globals.ThisAddIn.ForecastExogVariables(Globals.ThisAddIn.mMtInputExog, Globals.ThisAddIn.mForecastHorizon, (int)PAGFArima.svr); 
                       
   
                        Matrix<double> exogVariables_SVR = m_x;

                        if (Globals.ThisAddIn.mMtInputExogFcast != null)
                            exogVariables_SVR = exogVariables_SVR.Append(Globals.ThisAddIn.mMtInputExog);
                        
                        ML_SVR_OFS_Library.svr_pag modelSVR = new ML_SVR_OFS_Library.svr_pag();
                        // The base forecast is the matrix returned through the first out argument.
                        modelSVR.TrainAndPredict(exogVariables_SVR, Globals.ThisAddIn.mForecastHorizon, out fitted, out diagnostics, 2, 10);

                        matrixBaseForecast = fitted;
                        break;

                    case "k-Nearest Neighbour":

                        matrixBaseExogForecast = null;
                        matrixBaseExogForecast = Globals.ThisAddIn.ForecastExogVariables(Globals.ThisAddIn.mMtInputExog, Globals.ThisAddIn.mForecastHorizon, (int)PAGFArima.knn); 
                      

                        Matrix<double> exogVariables_KNN = m_x;

                         if (Globals.ThisAddIn.mMtInputExogFcast != null)
                            exogVariables_KNN = exogVariables_KNN.Append(Globals.ThisAddIn.mMtInputExog);
                       
                        KNN.KNN_pattern_matching modelKNN = new KNN.KNN_pattern_matching(exogVariables_KNN);
                        modelKNN.ForecastAhead(Globals.ThisAddIn.mForecastHorizon);

                        // The nearest-neighbour result is read from the model's forecast member
                        // after ForecastAhead.
                        matrixBaseForecast = modelKNN.forecast;

                        break;
                }

                lblStatus.Text = "";
                lblStatus.Refresh();

                // Skipped while no explanatory variable is selected, as during construction.
                if (lstExpVariables.SelectedIndex >= 0)
                {
                    matrixScenarioExogForecast = ForecastScenarioValues();
                    plotExplanatoryForecast();
                }

                chart2.Series.Clear();
                chart2.Invalidate();
            }

            catch (System.Exception error)
            {
                Globals.ThisAddIn.ShowErrorDialog(error.Message + "\n\nStack Trace:\n" + error.StackTrace);
            }
         
        }

        /// <summary>
        /// Builds 2 × horizon period labels for the charts and the OK output, and fills cmbFrom and
        /// cmbTo with the forecast half. The forecast table needs more rows than the horizon,
        /// because the anchor row index is Count − horizon − 1.
        /// </summary>
        private void generateXAxisValues()
        {
            DateTime[,] xAxisDates = new DateTime[Globals.ThisAddIn.mForecastHorizon * 2, 1];
            int[,] xAxisInts = new int[Globals.ThisAddIn.mForecastHorizon * 2, 1];

            int tFreq = Globals.ThisAddIn.mFrequency;
            DateTime tStart = new DateTime();
            int iStart = 0;

            // Labels start one step after row (Count - horizon - 1) of the data, so the first
            // horizon labels are the last rows' periods. For example, with 100 rows and a horizon
            // of 10, the anchor is row 89 and the first label is row 90's period.
            if (Globals.ThisAddIn.mHasTimeSeries == false)
                iStart = System.Convert.ToInt32(Globals.ThisAddIn.mDtForecastVariables.Rows[Globals.ThisAddIn.mDtForecastVariables.Rows.Count - Globals.ThisAddIn.mForecastHorizon - 1][0]);
            else
                tStart = System.Convert.ToDateTime(Globals.ThisAddIn.mDtForecastVariables.Rows[Globals.ThisAddIn.mDtForecastVariables.Rows.Count - Globals.ThisAddIn.mForecastHorizon - 1][0].ToString());


            // Integer periods count up by 1 from the anchor. Dated periods step by the data
            // frequency: 24 by 60 minutes, 48 by 30 minutes, 52 by 7 days, 12 by one month, 4 by
            // three months and 1 by twelve months; any other frequency leaves the dates at their
            // default value.
            for (int i = 0; i < Globals.ThisAddIn.mForecastHorizon * 2; i++)
            {
                if (Globals.ThisAddIn.mHasTimeSeries == false)
                {
                    xAxisInts[i, 0] = ((i == 0) ? iStart + 1 : xAxisInts[i - 1, 0] + 1);
                }
                else
                {
                    switch (tFreq)
                    {
                        case 24:
                            xAxisDates[i, 0] = ((i == 0) ? tStart.AddMinutes(60) : xAxisDates[i - 1, 0].AddMinutes(60));
                            break;
                        case 48:
                            xAxisDates[i, 0] = ((i == 0) ? tStart.AddMinutes(30) : xAxisDates[i - 1, 0].AddMinutes(30));
                            break;
                        case 52:
                            xAxisDates[i, 0] = ((i == 0) ? tStart.AddDays(7) : xAxisDates[i - 1, 0].AddDays(7));
                            break;
                        case 12:
                            xAxisDates[i, 0] = ((i == 0) ? tStart.AddMonths(1) : xAxisDates[i - 1, 0].AddMonths(1));
                            break;
                        case 4:
                            xAxisDates[i, 0] = ((i == 0) ? tStart.AddMonths(3) : xAxisDates[i - 1, 0].AddMonths(3));
                            break;
                        case 1:
                            xAxisDates[i, 0] = ((i == 0) ? tStart.AddMonths(12) : xAxisDates[i - 1, 0].AddMonths(12));
                            break;
                    }
                }
            }

            // Convert to a single dimension string array
            List<string> xAxisValuesList = new List<string>();
            string txtXAxisVal = "";
            for (int i = 0; i < Globals.ThisAddIn.mForecastHorizon * 2; i++)
            {
                if (Globals.ThisAddIn.mHasTimeSeries == true)
                {
                    // Dates are written as day-month-year text, with hours and minutes when the
                    // date field holds a time. Save stores this same text as ApplyFrom and
                    // ApplyTo, so saved spans are matched against labels built this way.
                    txtXAxisVal = (Globals.ThisAddIn.mHasTimeInDateField == false ? xAxisDates[i, 0].ToString("dd-MMM-yy") : xAxisDates[i, 0].ToString("dd-MMM-yy HH:mm"));
                    xAxisValuesList.Add(txtXAxisVal);
                    // Labels from the horizon on are forecast periods: with an anchor value of 40
                    // and a horizon of 5, the labels are 41 to 50, and the span lists get 46 to
                    // 50.
                    if (i >= Globals.ThisAddIn.mForecastHorizon)
                    {
                        cmbFrom.Items.Add((Globals.ThisAddIn.mHasTimeInDateField == false ? xAxisDates[i, 0].ToString("dd-MMM-yy") : xAxisDates[i, 0].ToString("dd-MMM-yy HH:mm")));
                        cmbTo.Items.Add((Globals.ThisAddIn.mHasTimeInDateField == false ? xAxisDates[i, 0].ToString("dd-MMM-yy") : xAxisDates[i, 0].ToString("dd-MMM-yy HH:mm")));
                    }
                }
                else
                {
                    txtXAxisVal = xAxisInts[i, 0].ToString();
                    xAxisValuesList.Add(txtXAxisVal);
                    if (i >= Globals.ThisAddIn.mForecastHorizon)
                    {
                        cmbFrom.Items.Add(xAxisInts[i, 0].ToString());
                        cmbTo.Items.Add(xAxisInts[i, 0].ToString());
                    }
                }
            }

            xAxisValues = xAxisValuesList.ToArray();

            // The default span is the whole horizon, from the first forecast label to label
            // horizon − 1.
            if (cmbFrom.Items.Count > 0)
            {
                cmbFrom.SelectedIndex = 0;
            }
            if (cmbTo.Items.Count > 0)
            {
                cmbTo.SelectedIndex = Globals.ThisAddIn.mForecastHorizon - 1;
            }
        }

        /// <summary>
        /// Draws chart2: the history and base forecast of the chosen dependent variable, then one
        /// line per scenario. Each scenario line comes from rerunning the model on the base
        /// explanatory forecast changed by all of that scenario's saved rows. Series are added for
        /// the scenarios in list order, then the orange base series, then the blue history, an
        /// order the OK button relies on.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            try
            {
                
                // Four slots for the history and base lines and two per scenario, holding each
                // line's maximum and minimum for the y axis.
                double[] chartMax = new double[(lstScenarios.Items.Count * 2) + 4];
                lblStatus2.Text = "Processing...";
                lblStatus2.Refresh();

                forecastDependantVariables(matrixBaseExogForecast);

                chart2.Series.Clear();
                System.Windows.Forms.DataVisualization.Charting.Series s1 = new System.Windows.Forms.DataVisualization.Charting.Series()
                {
                    Name = "Base",
                    Color = System.Drawing.Color.Blue,
                    IsVisibleInLegend = false,
                    ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line,
                    BorderWidth = 3,
                    LegendText = "Base"
                };
                System.Windows.Forms.DataVisualization.Charting.Series s2 = new System.Windows.Forms.DataVisualization.Charting.Series()
                {
                    Name = "Forecast",
                    Color = System.Drawing.Color.Orange,
                    IsVisibleInLegend = false,
                    ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line,
                    BorderWidth = 3,
                    LegendText = "Forecast"
                };

                // Position of the dependent variable among all column headers, less 1 for the
                // period column; it stays 0 when no header matches, and the last match wins.
                int indVar = 0;
                // Get the selected inputs from the combo box. 
                for (int i = 0; i < Globals.ThisAddIn.mColumnHeaders.Count; i++)
                {
                    if (cmbDependantVar.Text == Globals.ThisAddIn.mColumnHeaders[i].ToString())
                    {
                        indVar = i - 1;
                    }
                }
                // The history is the last horizon rows of mMtInputForecast in that column, placed
                // on labels 0 to horizon − 1.
                double[,] arrOutput = Globals.ThisAddIn.mMtInputForecast.SubMatrix(Globals.ThisAddIn.mMtInputForecast.RowCount - Globals.ThisAddIn.mForecastHorizon,
                    Globals.ThisAddIn.mForecastHorizon, indVar, 1).ToArray();

                for (int j = 0; j < arrOutput.Length; j++)
                {
                    s1.Points.AddXY(xAxisValues[j], Math.Round(System.Convert.ToDouble(arrOutput[j, 0].ToString()), 5));
                    s2.Points.AddXY(xAxisValues[j], Math.Round(System.Convert.ToDouble(arrOutput[j, 0].ToString()), 5));
                }

                // The base forecast column is chosen by cmbDependantVar's index, not by indVar,
                // and is placed on labels horizon to 2 × horizon − 1, after the orange line's copy
                // of the history.
                double[,] arrScnOutput = matrixBaseForecast.SubMatrix(matrixBaseForecast.RowCount - Globals.ThisAddIn.mForecastHorizon,
                    Globals.ThisAddIn.mForecastHorizon, cmbDependantVar.SelectedIndex, 1).ToArray();

                for (int i = 0; i < arrScnOutput.Length; i++)
                {
                    s2.Points.AddXY(xAxisValues[i + Globals.ThisAddIn.mForecastHorizon], Math.Round(System.Convert.ToDouble(arrScnOutput[i, 0].ToString()), 5));
                }

                chartMax[0] = s1.Points.FindMaxByValue().YValues[0];
                chartMax[1] = s1.Points.FindMinByValue().YValues[0];
                chartMax[2] = s2.Points.FindMaxByValue().YValues[0];
                chartMax[3] = s2.Points.FindMinByValue().YValues[0];



                // The last preview's legend labels, and the fonts made for them, are released.
                foreach (Label legend in panel1.Controls.Cast<Label>().ToList())
                {
                    legend.Font.Dispose();
                    legend.Dispose();
                }
                panel1.Controls.Clear();
                // Legend rows are 24 pixels apart: history at 0, base at 24, and scenario k at 48
                // + 24k, each text label set 5 pixels lower than its glyph to line up.
                Label lbl1 = new Label();
                Label lbl2 = new Label();

                lbl1.ForeColor = Color.FromArgb(0, 0, 255);
                lbl1.Text = "n";
                lbl1.AutoSize = false;
                lbl1.Height = 24;
                lbl1.Width = 24;

                lbl2.Text = "-Historic Data";
                lbl2.AutoSize = true;
                lbl2.Height = 24;
                lbl2.Width = 80;

                lbl1.Font = new System.Drawing.Font("Wingdings", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                lbl2.Font = new System.Drawing.Font("MS Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                lbl2.ForeColor = System.Drawing.Color.Gray;

                lbl1.Left = 3;
                lbl2.Left = lbl1.Left + 24;
                lbl1.Top = 0;
                lbl2.Top = 5;

                panel1.Controls.Add(lbl1);
                panel1.Controls.Add(lbl2);

                Label lbl3 = new Label();
                Label lbl4 = new Label();

                lbl3.ForeColor = Color.FromArgb(236, 160, 47);
                lbl3.Text = "n";
                lbl3.AutoSize = false;
                lbl3.Height = 24;
                lbl3.Width = 24;

                lbl4.Text = "-Base Forecast";
                lbl4.AutoSize = true;
                lbl4.Height = 24;
                lbl4.Width = 80;

                lbl3.Font = new System.Drawing.Font("Wingdings", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                lbl4.Font = new System.Drawing.Font("MS Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                lbl4.ForeColor = System.Drawing.Color.Gray;

                lbl3.Left = 3;
                lbl4.Left = lbl3.Left + 24;
                lbl3.Top = 24;
                lbl4.Top = 24 + 5;

                panel1.Controls.Add(lbl3);
                panel1.Controls.Add(lbl4);


                for (int currLine = 0; currLine < lstScenarios.Items.Count; currLine++)
                {
                    Label lb1 = new Label();
                    Label lb2 = new Label();

                    lb1.ForeColor = chartColors[currLine];
                    lb1.Text = "n";
                    lb1.AutoSize = false;
                    lb1.Height = 24;
                    lb1.Width = 24;

                    lb2.Text = "-" + lstScenarios.Items[currLine].ToString();
                    lb2.AutoSize = true;
                    lb2.Height = 24;
                    lb2.Width = 80;

                    lb1.Font = new System.Drawing.Font("Wingdings", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    lb2.Font = new System.Drawing.Font("MS Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    lb2.ForeColor = System.Drawing.Color.Gray;

                    lb1.Left = 3;
                    lb2.Left = lb1.Left + 24;
                    lb1.Top = currLine * 24 + 48;
                    lb2.Top = currLine * 24 + 48 + 5;

                    panel1.Controls.Add(lb1);
                    panel1.Controls.Add(lb2);

                    System.Windows.Forms.DataVisualization.Charting.Series s3 = new System.Windows.Forms.DataVisualization.Charting.Series()
                    {
                        Name = "Scnario" + currLine.ToString(),
                        Color = chartColors[currLine],
                        IsVisibleInLegend = false,
                        ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line,
                        BorderWidth = 3,
                        LegendText = lstScenarios.Items[currLine].ToString(),
                    };


                    // Each scenario starts from its own copy of the base explanatory forecast, so
                    // one scenario's changes never reach the next.
                    Matrix<double> scnExogForecast = new DenseMatrix(matrixBaseExogForecast.RowCount, matrixBaseExogForecast.ColumnCount);
                    matrixBaseExogForecast.CopyTo(scnExogForecast);

                    double freqUnit = 0;

                    // Every saved row of this scenario changes the column of its variable, which
                    // is found by matching names against lstExpVariables.
                    for (int y = 0; y < lstExpVariables.Items.Count; y++)
                    {
                        for (int z = 0; z < dtScenarios.Rows.Count; z++)
                        {
                            if (dtScenarios.Rows[z][0].ToString() == lstScenarios.Items[currLine].ToString() && dtScenarios.Rows[z][1].ToString() == lstExpVariables.Items[y].ToString())
                            {
                                // The span saved with this scenario's row, which the editor shows
                                // for it: a label no longer listed gives the whole horizon.
                                int applyFrom = cmbFrom.Items.IndexOf(dtScenarios.Rows[z][11].ToString());
                                int applyTo = cmbTo.Items.IndexOf(dtScenarios.Rows[z][12].ToString());
                                if (applyTo < 0) { applyTo = Globals.ThisAddIn.mForecastHorizon - 1; }
                                for (int x = 0; x < scnExogForecast.RowCount; x++)
                                {
                                    // Unit factor for the percentage option; rows saved without a
                                    // unit give 1.
                                    freqUnit = getFrequencyUnit(dtScenarios.Rows[z][10].ToString());
                                    if (dtScenarios.Rows[z][2].ToString() == "Range")
                                    {
                                        if (dtScenarios.Rows[z][3].ToString().Length > 0)
                                        {
                                            DataTable rtInput = Globals.ThisAddIn.ConvertRangeToDataTable(activeSheet.Range[dtScenarios.Rows[z][3].ToString()], false, false, false);
                                            // The span's indices are forecast rows. Rows outside
                                            // the span keep the base value.
                                            if (x >= applyFrom && x <= applyTo)
                                            {
                                                scnExogForecast[x, y] = System.Convert.ToDouble(rtInput.Rows[x][1].ToString());
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The options are applied fixed first, then percentage,
                                        // then average, but Save stores only one of them as
                                        // non-zero. The fixed option adds the saved amount to each
                                        // period in the span.
                                        if (dtScenarios.Rows[z][6].ToString() != "" && dtScenarios.Rows[z][6].ToString() != "0")
                                        {
                                            if (x >= applyFrom && x <= applyTo)
                                            {
                                                scnExogForecast[x, y] = scnExogForecast[x, y] + System.Convert.ToDouble(dtScenarios.Rows[z][6].ToString());
                                            }
                                            else
                                            {
                                                scnExogForecast[x, y] = scnExogForecast[x, y];
                                            }
                                        }
                                        if (dtScenarios.Rows[z][8].ToString() != "" && dtScenarios.Rows[z][8].ToString() != "0")
                                        {
                                            if (dtScenarios.Rows[z][9].ToString() == "Pcnt")
                                            {
                                                if (x >= applyFrom && x <= applyTo)
                                                {
                                                    // Pcnt adds that percentage of the current value,
                                                    // scaled by the unit factor: 200 with 5 and a factor
                                                    // of 1 gives 210. Amt adds amount × factor. Periods
                                                    // outside the span keep their value.
                                                    scnExogForecast[x, y] = scnExogForecast[x, y] + (scnExogForecast[x, y] * (System.Convert.ToDouble(dtScenarios.Rows[z][8].ToString()) / 100) * freqUnit);
                                                }
                                                else
                                                {
                                                    scnExogForecast[x, y] = scnExogForecast[x, y];
                                                }
                                            }
                                            else
                                            {
                                                if (x >= applyFrom && x <= applyTo)
                                                {
                                                    scnExogForecast[x, y] = scnExogForecast[x, y] + (System.Convert.ToDouble(dtScenarios.Rows[z][8].ToString()) * freqUnit);
                                                }
                                                else
                                                {
                                                    scnExogForecast[x, y] = scnExogForecast[x, y];
                                                }
                                            }
                                        }

                                        if (dtScenarios.Rows[z][4].ToString() != "" && dtScenarios.Rows[z][4].ToString() != "0")
                                        {
                                            // Average option: the mean of the last N historic
                                            // values of the variable replaces each period in the
                                            // span; with N = 3 and values 10, 12 and 14, the mean
                                            // is 12.
                                            double iL_Count = 0;
                                            double iL_Sum = 0;
                                            int pos1 = 0;
                                            for (int i = 0; i < lstExpVariables.Items.Count; i++)
                                            {
                                                if (lstExpVariables.Items[i].ToString() == dtScenarios.Rows[z][1].ToString())
                                                {
                                                    pos1 = i; break;
                                                }
                                            }
                                            // Starting N rows before the end of the historic table
                                            // makes the loop cover exactly the last N rows.
                                            for (int i = (Globals.ThisAddIn.mDtExogenVariables.Rows.Count - System.Convert.ToInt32(dtScenarios.Rows[z][4].ToString())); i < Globals.ThisAddIn.mDtExogenVariables.Rows.Count; i++)
                                            {
                                                iL_Sum = iL_Sum + System.Convert.ToDouble(Globals.ThisAddIn.mDtExogenVariables.Rows[i][pos1].ToString());
                                                iL_Count++;
                                            }
                                            if (iL_Count > 0)
                                            {
                                                if (x >= applyFrom && x <= applyTo)
                                                {
                                                    scnExogForecast[x, y] = (iL_Sum / iL_Count);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }
                    // Reruns the model with this scenario's inputs, which leaves the result in
                    // matrixBaseRevForecast.
                    forecastDependantVariables(scnExogForecast);

                    double[,] arrOutput2 = Globals.ThisAddIn.mMtInputForecast.SubMatrix(Globals.ThisAddIn.mMtInputForecast.RowCount - Globals.ThisAddIn.mForecastHorizon,
                    Globals.ThisAddIn.mForecastHorizon, indVar, 1).ToArray();

                    for (int j = 0; j < arrOutput2.Length; j++)
                    {
                        s3.Points.AddXY(xAxisValues[j], Math.Round(System.Convert.ToDouble(arrOutput2[j, 0].ToString()), 5));
                    }
                    double[,] arrScnOutput2 = matrixBaseRevForecast.SubMatrix(matrixBaseRevForecast.RowCount - Globals.ThisAddIn.mForecastHorizon,
                    Globals.ThisAddIn.mForecastHorizon, cmbDependantVar.SelectedIndex, 1).ToArray();

                    for (int i = 0; i < arrScnOutput2.Length; i++)
                    {
                        s3.Points.AddXY(xAxisValues[i + Globals.ThisAddIn.mForecastHorizon], Math.Round(System.Convert.ToDouble(arrScnOutput2[i, 0].ToString()), 5));
                    }
                    // Slots 2 × currLine + 4 and 2 × currLine + 5, so scenario 1 uses slots 6 and
                    // 7.
                    chartMax[currLine + (4 + currLine)] = s3.Points.FindMaxByValue().YValues[0];
                    chartMax[currLine + (5 + currLine)] = s3.Points.FindMinByValue().YValues[0];

                    chart2.Series.Add(s3);
                    s3 = null;
                }

                chart2.ChartAreas[0].AxisY.Maximum = MathNet.Numerics.Statistics.Statistics.Maximum(chartMax);
                chart2.ChartAreas[0].AxisY.Minimum = MathNet.Numerics.Statistics.Statistics.Minimum(chartMax);

                // Labels every (2 × horizon / 21 + 1)th point, using integer division: a horizon
                // of 24 gives 48 / 21 = 2, so every third label is shown.
                chart2.ChartAreas[0].AxisX.Interval = System.Convert.ToInt16((xAxisValues.Length / 21)) + 1;
                chart2.ChartAreas[0].BackColor = Color.FromArgb(255, 255, 255);
                chart2.ChartAreas[0].BackSecondaryColor = Color.FromArgb(235, 235, 235);
                chart2.ChartAreas[0].BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
                // Dragging across the chart selects an x range, as the chart's tooltip describes.
                chart2.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;

                chart2.Series.Add(s2);
                chart2.Series.Add(s1);
                chart2.ChartAreas[0].RecalculateAxesScale();
                chart2.Invalidate();
                lblStatus2.Text = "";
                lblStatus2.Refresh();
            }
            catch (System.Exception error)
            {
                Globals.ThisAddIn.ShowErrorDialog(error.Message + "\n\nStack Trace:\n" + error.StackTrace);
            }
        }
        /// <summary>
        /// Draws chart1 for the selected variable: blue history, orange history plus base forecast
        /// and, when matrixScenarioExogForecast is set, a red line of history plus the scenario
        /// forecast. The y axis spans the minimum and maximum of all the lines drawn.
        /// </summary>
        private void plotExplanatoryForecast()
        {
            //Plot Chart
            double[] chartMax;
            // Two slots, a maximum and a minimum, for each line drawn.
            if (matrixScenarioExogForecast != null)
                chartMax = new double[6];
            else
                chartMax = new double[4];

            chart1.Series.Clear();

            Series s1 = new System.Windows.Forms.DataVisualization.Charting.Series()
            {
                Name = "Base History",
                Color = System.Drawing.Color.Blue,
                IsVisibleInLegend = false,
                ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line,
                BorderWidth = 3,
                LegendText = "History"
            };
            // The history is the last horizon rows of the variable's column in mMtInputExog.
            double[,] arrOutput = Globals.ThisAddIn.mMtInputExog.SubMatrix(Globals.ThisAddIn.mMtInputExog.RowCount - Globals.ThisAddIn.mForecastHorizon,
            Globals.ThisAddIn.mForecastHorizon, lstExpVariables.SelectedIndex, 1).ToArray();
            for (int j = 0; j < arrOutput.Length; j++)
            {
                s1.Points.AddXY(xAxisValues[j], Math.Round(System.Convert.ToDouble(arrOutput[j, 0].ToString()), 5));
            }
            chartMax[0] = s1.Points.FindMaxByValue().YValues[0];
            chartMax[1] = s1.Points.FindMinByValue().YValues[0];

            Series s2 = new System.Windows.Forms.DataVisualization.Charting.Series()
            {
                Name = "Base Scenario",
                Color = System.Drawing.Color.Orange,
                IsVisibleInLegend = false,
                ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line,
                BorderWidth = 3,
                LegendText = "Base"
            };
            chart1.Series.Add(s2);

            // The base forecast is the first horizon rows of matrixBaseExogForecast, placed after
            // the history.
            double[,] arrScnOutput = matrixBaseExogForecast.SubMatrix(0, Globals.ThisAddIn.mForecastHorizon,
            lstExpVariables.SelectedIndex, 1).ToArray();
            for (int i = 0; i < arrOutput.Length; i++)
            {
                s2.Points.AddXY(xAxisValues[i], Math.Round(System.Convert.ToDouble(arrOutput[i, 0].ToString()), 5));
            }

            for (int i = 0; i < arrScnOutput.Length; i++)
            {
                s2.Points.AddXY(xAxisValues[i + Globals.ThisAddIn.mForecastHorizon], Math.Round(System.Convert.ToDouble(arrScnOutput[i, 0].ToString()), 5));
            }

            chartMax[2] = s2.Points.FindMaxByValue().YValues[0];
            chartMax[3] = s2.Points.FindMinByValue().YValues[0];

            Series s3;

            if (matrixScenarioExogForecast != null)
            {
                s3 = new System.Windows.Forms.DataVisualization.Charting.Series()
                {

                    Name = "Forecasted",
                    Color = System.Drawing.Color.Red,
                    IsVisibleInLegend = false,
                    ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line,
                    BorderWidth = 2,
                    LegendText = "Forecast"
                };

                for (int j = 0; j < arrOutput.Length; j++)
                {
                    s3.Points.AddXY(xAxisValues[j], Math.Round(System.Convert.ToDouble(arrOutput[j, 0].ToString()), 5));
                }
                // The scenario part is drawn only when its values sum to more than 0. An all-zero
                // column, as from a matched row with no option set, draws history only, and so
                // does a column such as -5 and 3, whose sum is -2.
                double isForecastEmpty = 0;
                for (int i = 0; i < matrixScenarioExogForecast.RowCount; i++)
                {
                    isForecastEmpty = isForecastEmpty + System.Convert.ToDouble(matrixScenarioExogForecast[i, 0].ToString());
                }

                if (isForecastEmpty > 0)
                {
                    for (int i = 0; i < matrixScenarioExogForecast.RowCount; i++)
                    {
                        s3.Points.AddXY(xAxisValues[i + Globals.ThisAddIn.mForecastHorizon],
                    Math.Round(System.Convert.ToDouble(matrixScenarioExogForecast[i, 0].ToString()), 5));
                    }
                }
                chartMax[4] = s3.Points.FindMaxByValue().YValues[0];
                chartMax[5] = s3.Points.FindMinByValue().YValues[0];
                chart1.Series.Add(s3);
            }



            chart1.ChartAreas[0].AxisY.Minimum = MathNet.Numerics.Statistics.Statistics.Minimum(chartMax);
            chart1.ChartAreas[0].AxisY.Maximum = MathNet.Numerics.Statistics.Statistics.Maximum(chartMax);

            chart1.ChartAreas[0].AxisX.Interval = System.Convert.ToInt16((xAxisValues.Length / 21)) + 1;
            chart1.ChartAreas[0].BackColor = Color.FromArgb(255, 255, 255);
            chart1.ChartAreas[0].BackSecondaryColor = Color.FromArgb(235, 235, 235);
            chart1.ChartAreas[0].BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;

            // The history line is added last, after the other lines.
            chart1.Series.Add(s1);

            chart1.ChartAreas[0].RecalculateAxesScale();
            chart1.Invalidate();
        }
        /// <summary>
        /// Returns the selected variable's forecast under the selected scenario as one column with
        /// one row per base forecast period, or null when no saved row matches the pair. Periods
        /// inside the span now selected in cmbFrom and cmbTo take the change, and the others copy
        /// the base. A null base forecast is first rebuilt through the model handler.
        /// </summary>
        private Matrix<double> ForecastScenarioValues()
        {
            if (matrixBaseExogForecast == null)
            {
                this.cmbModel_SelectedIndexChanged(this, null);
            }
            DataTable rtInput = null;
            int iForecastHorizon = Globals.ThisAddIn.mForecastHorizon;
            Matrix<double> exogenForecast = null;
            double freqUnit = 0;

            for (int j = 0; j < dtScenarios.Rows.Count; j++)
            {
                if (dtScenarios.Rows[j][0].ToString() == lstScenarios.Text.Trim() && dtScenarios.Rows[j][1].ToString() == lstExpVariables.Text.ToString())
                {
                    // A new zero column is made for each matching row, so if rows repeat, the last
                    // one wins; a matched row with no address and no option returns zeros.
                    exogenForecast = new DenseMatrix(matrixBaseExogForecast.RowCount, 1);
                    freqUnit = getFrequencyUnit(dtScenarios.Rows[j][10].ToString());

                    if (dtScenarios.Rows[j][2].ToString() == "Range")
                    {
                        if (dtScenarios.Rows[j][3].ToString().Length > 0)
                        {
                            // The value for period jj is column 1 of row jj of the table converted
                            // from the saved range on activeSheet.
                            rtInput = Globals.ThisAddIn.ConvertRangeToDataTable(activeSheet.Range[dtScenarios.Rows[j][3].ToString()], false, false, false);
                            for (int jj = 0; jj < matrixBaseExogForecast.RowCount; jj++)
                            {
                                if (jj >= cmbFrom.SelectedIndex && jj <= cmbTo.SelectedIndex)
                                {
                                    exogenForecast[jj, 0] = System.Convert.ToDouble(rtInput.Rows[jj][1].ToString());
                                }
                                else
                                    exogenForecast[jj, 0] = matrixBaseExogForecast[jj, lstExpVariables.SelectedIndex];
                            }
                        }

                    }
                    else
                    {
                        // Average option: the mean of the last N historic values replaces the
                        // span; N = 4 over 8, 9, 10 and 13 gives 10.
                        if (dtScenarios.Rows[j][4].ToString() != "" && dtScenarios.Rows[j][4].ToString() != "0")
                        {
                            double iL_Count = 0;
                            double iL_Sum = 0;
                            for (int i = (Globals.ThisAddIn.mDtExogenVariables.Rows.Count - System.Convert.ToInt32(dtScenarios.Rows[j][4].ToString())); i < Globals.ThisAddIn.mDtExogenVariables.Rows.Count; i++)
                            {
                                iL_Sum = iL_Sum + System.Convert.ToDouble(Globals.ThisAddIn.mDtExogenVariables.Rows[i][lstExpVariables.SelectedIndex].ToString());
                                iL_Count++;
                            }
                            for (int i = 0; i < matrixBaseExogForecast.RowCount; i++)
                            {
                                if (iL_Count > 0)
                                {
                                    if (i >= cmbFrom.SelectedIndex && i <= cmbTo.SelectedIndex)
                                    {
                                        exogenForecast[i, 0] = (iL_Sum / iL_Count);
                                    }
                                    else
                                        exogenForecast[i, 0] = matrixBaseExogForecast[i, lstExpVariables.SelectedIndex];
                                }
                            }
                        }
                        // Fixed option: base plus the amount, so 50 with 2.5 gives 52.5. Each
                        // option rewrites every row, so a later non-zero option replaces an
                        // earlier one.
                        if (dtScenarios.Rows[j][6].ToString() != "" && dtScenarios.Rows[j][6].ToString() != "0")
                        {
                            for (int i = 0; i < matrixBaseExogForecast.RowCount; i++)
                            {
                                if (i >= cmbFrom.SelectedIndex && i <= cmbTo.SelectedIndex)
                                {
                                    exogenForecast[i, 0] = matrixBaseExogForecast[i, lstExpVariables.SelectedIndex] + System.Convert.ToDouble(dtScenarios.Rows[j][6].ToString());
                                }
                                else
                                    exogenForecast[i, 0] = matrixBaseExogForecast[i, lstExpVariables.SelectedIndex];
                            }
                        }
                        // Percentage option. Pcnt gives base × (1 + p / 100 × factor) and Amt
                        // gives base + p × factor. With a factor of 12 (Month on yearly data), 2
                        // Pcnt on 100 gives 124.
                        if (dtScenarios.Rows[j][8].ToString() != "" && dtScenarios.Rows[j][8].ToString() != "0")
                        {
                            for (int i = 0; i < matrixBaseExogForecast.RowCount; i++)
                            {
                                if (dtScenarios.Rows[j][9].ToString() == "Pcnt")
                                {
                                    if (i >= cmbFrom.SelectedIndex && i <= cmbTo.SelectedIndex)
                                    {
                                        exogenForecast[i, 0] = matrixBaseExogForecast[i, lstExpVariables.SelectedIndex] + (matrixBaseExogForecast[i, lstExpVariables.SelectedIndex] * (System.Convert.ToDouble(dtScenarios.Rows[j][8].ToString()) / 100) * freqUnit);
                                    }
                                    else
                                        exogenForecast[i, 0] = matrixBaseExogForecast[i, lstExpVariables.SelectedIndex];
                                }
                                else
                                {
                                    if (i >= cmbFrom.SelectedIndex && i <= cmbTo.SelectedIndex)
                                    {
                                        exogenForecast[i, 0] = matrixBaseExogForecast[i, lstExpVariables.SelectedIndex] + (System.Convert.ToDouble(dtScenarios.Rows[j][8].ToString()) * freqUnit);
                                    }
                                    else
                                        exogenForecast[i, 0] = matrixBaseExogForecast[i, lstExpVariables.SelectedIndex];
                                }
                            }
                        }
                    }
                }

            }
            return exogenForecast;
        }

        /// <summary>
        /// Factor that scales a change entered per chosen unit, the cmbFrequency label, to one
        /// period of the data; it is looked up by label and then by mFrequency. For example, Month
        /// on yearly data (mFrequency 1) gives 12, and Quarter on monthly data gives 0.333333. Unit
        /// and any unlisted label, including the empty text saved for other options, give 1; a
        /// listed label with an unlisted mFrequency gives 0, which cancels the change.
        /// </summary>
        private double getFrequencyUnit(string freq)
        {
            double freqUnit = 0;

            switch (freq)
            {
                case "Unit":
                    freqUnit = 1;
                    break;

                case "Hour":
                    switch (Globals.ThisAddIn.mFrequency)
                    {
                        case 1:
                            freqUnit = 8736;
                            break;
                        case 4:
                            freqUnit = 2184;
                            break;
                        case 12:
                            freqUnit = 728;
                            break;
                        case 24:
                            freqUnit = 1;
                            break;
                        case 48:
                            freqUnit = 2;
                            break;
                        case 52:
                            freqUnit = 168;
                            break;
                    }
                    break;

                case "½ Hour":
                    switch (Globals.ThisAddIn.mFrequency)
                    {
                        case 1:
                            freqUnit = 17472;
                            break;
                        case 4:
                            freqUnit = 4368;
                            break;
                        case 12:
                            freqUnit = 1456;
                            break;
                        case 24:
                            freqUnit = 2;
                            break;
                        case 48:
                            freqUnit = 1;
                            break;
                        case 52:
                            freqUnit = 336;
                            break;
                    }
                    break;

                case "Week":
                    switch (Globals.ThisAddIn.mFrequency)
                    {
                        case 1:
                            freqUnit = 52;
                            break;
                        case 4:
                            freqUnit = 13;
                            break;
                        case 12:
                            freqUnit = 4.3333;
                            break;
                        case 24:
                            freqUnit = 0.00595238;
                            break;
                        case 48:
                            freqUnit = 0.00297619;
                            break;
                        case 52:
                            freqUnit = 1;
                            break;
                    }
                    break;

                case "Month":
                    switch (Globals.ThisAddIn.mFrequency)
                    {
                        case 1:
                            freqUnit = 12;
                            break;
                        case 4:
                            freqUnit = 3;
                            break;
                        case 12:
                            freqUnit = 1;
                            break;
                        case 24:
                            freqUnit = 0.00137362;
                            break;
                        case 48:
                            freqUnit = 0.000686813;
                            break;
                        case 52:
                            freqUnit = 0.230769;
                            break;
                    }
                    break;

                case "Quarter":
                    switch (Globals.ThisAddIn.mFrequency)
                    {
                        case 1:
                            freqUnit = 4;
                            break;
                        case 4:
                            freqUnit = 1;
                            break;
                        case 12:
                            freqUnit = 0.333333;
                            break;
                        case 24:
                            freqUnit = 0.000457875;
                            break;
                        case 48:
                            freqUnit = 0.000228938;
                            break;
                        case 52:
                            freqUnit = 0.076923;
                            break;
                    }
                    break;

                case "Year":
                    switch (Globals.ThisAddIn.mFrequency)
                    {
                        case 1:
                            freqUnit = 1;
                            break;
                        case 4:
                            freqUnit = 0.25;
                            break;
                        case 12:
                            freqUnit = 0.083333;
                            break;
                        case 24:
                            freqUnit = 0.000114469;
                            break;
                        case 48:
                            freqUnit = 0.000057234;
                            break;
                        case 52:
                            freqUnit = 0.0192307;
                            break;
                    }
                    break;
                default:
                    freqUnit = 1;
                    break;
            }
            return freqUnit;
        }

        /// <summary>
        /// Reruns the selected model with the given explanatory forecast and stores the dependent
        /// forecasts in matrixBaseRevForecast; Preview calls it once per scenario. VAR takes the
        /// forecast directly. The other models train on the history with the historic explanatory
        /// columns appended, then forecast with the given values placed at exogColumns.
        /// </summary>
        private void forecastDependantVariables(Matrix<double> exogenForecast)
        {
            int inputVariablesNROW = Globals.ThisAddIn.mDtForecastVariables.Rows.Count;
            int inputVariablesNCOL = Globals.ThisAddIn.mDtForecastVariables.Columns.Count - 1;
            //******************** GET AUTOSTAT PARAMETERS **********************
            int lag = Globals.ThisAddIn.mVARLag;
            string forecastType = Globals.ThisAddIn.mForecastType.ToLower();

            Matrix<double> m_x = Globals.ThisAddIn.mMatrix;

            Matrix<double> forecasts = new DenseMatrix(Globals.ThisAddIn.mForecastHorizon, inputVariablesNCOL);
            Matrix<double> fitted = new DenseMatrix(inputVariablesNROW, inputVariablesNCOL);
            Matrix<double> unBiasedFitted = new DenseMatrix(inputVariablesNROW, inputVariablesNCOL);
            Matrix<double> diagnostics = new DenseMatrix(inputVariablesNROW, 10);
            // Filled, in header order, with the model column of each explanatory variable; sized
            // by the explanatory count.
            int[] exogColumns = new int[lstExpVariables.Items.Count];

            int starter = 1;
            if (Globals.ThisAddIn.mFrequency == 1)
            {
                starter = 1;
            }
            else
            {
                if (Globals.ThisAddIn.mHasTimeSeries == true)
                {
                    starter = Globals.ThisAddIn.GetStarter(System.Convert.ToDateTime(Globals.ThisAddIn.mDtForecastVariables.Rows[0][0].ToString()));
                }
            }
            int position = 0;

            switch (cmbModel.Text.ToString())
            {
                case "Vector Auto Regression ARIMA/VAR":

                    autoStat.VAR_forecast(m_x, lag, Globals.ThisAddIn.mForecastHorizon, ref forecasts,
                      ref fitted, ref unBiasedFitted,
                      starter, Globals.ThisAddIn.ci, forecastType.ToLower(), ((Globals.ThisAddIn.mHasSeason) ? Globals.ThisAddIn.mFrequency : 1), Globals.ThisAddIn.mMtInputExog, exogenForecast);

                    matrixBaseRevForecast = forecasts;
                    break;

                case "Back Propagation Neural Network (BPNN)":
                    int[] candidateLags_BPNN = new[] { 5, 2, 3 };
                    Matrix<double> exogVariables_BPNN = m_x;

                    exogVariables_BPNN = exogVariables_BPNN.Append(Globals.ThisAddIn.mMtInputExog);

                    BPNN.ComputeNeuralNet modelBPNN = new BPNN.ComputeNeuralNet(exogVariables_BPNN);

                    Matrix<double> forec_BPNN = modelBPNN.ForecastAhead(Globals.ThisAddIn.mForecastHorizon);

                    // Each header that names an explanatory variable contributes its index less 1
                    // for the period column: headers Date, Sales, Price and Temp, with explanatory
                    // Price and Temp, give 2 and 3.
                    position = 0;
                    for (int i = 0; i < Globals.ThisAddIn.mColumnHeaders.Count; i++)
                    {
                        for (int j = 0; j < lstExpVariables.Items.Count; j++)
                        {
                            if (Globals.ThisAddIn.mColumnHeaders[i].ToString() == lstExpVariables.Items[j].ToString())
                            {
                                exogColumns[position] = i - 1; position++;
                            }
                        }
                    }

                    matrixBaseRevForecast = modelBPNN.ForecastAhead_scenario(Globals.ThisAddIn.mForecastHorizon, exogColumns, exogenForecast);
                    break;

                case "Support Vector Regression":

                    Matrix<double> exogVariables_SVR = m_x;

                    exogVariables_SVR = exogVariables_SVR.Append(Globals.ThisAddIn.mMtInputExog);

                    ML_SVR_OFS_Library.svr_pag modelSVR = new ML_SVR_OFS_Library.svr_pag();
                    modelSVR.TrainAndPredict(exogVariables_SVR, Globals.ThisAddIn.mForecastHorizon, out fitted, out diagnostics, 2, 10);

                    position = 0;
                    for (int i = 0; i < Globals.ThisAddIn.mColumnHeaders.Count; i++)
                    {
                        for (int j = 0; j < lstExpVariables.Items.Count; j++)
                        {
                            if (Globals.ThisAddIn.mColumnHeaders[i].ToString() == lstExpVariables.Items[j].ToString())
                            {
                                exogColumns[position] = i - 1; position++;
                            }
                        }
                    }

                    matrixBaseRevForecast = modelSVR.ForecastAhead_scenario(Globals.ThisAddIn.mForecastHorizon, exogColumns, exogenForecast);

                    break;

                case "k-Nearest Neighbour":

                    Matrix<double> exogVariables_KNN = m_x;

                    exogVariables_KNN = exogVariables_KNN.Append(Globals.ThisAddIn.mMtInputExog);

                    KNN.KNN_pattern_matching modelKNN = new KNN.KNN_pattern_matching(exogVariables_KNN);
                    modelKNN.ForecastAhead(Globals.ThisAddIn.mForecastHorizon);

                    // Replaced below by the scenario forecast.
                    matrixBaseRevForecast = modelKNN.forecast;

                    position = 0;
                    for (int i = 0; i < Globals.ThisAddIn.mColumnHeaders.Count; i++)
                    {
                        for (int j = 0; j < lstExpVariables.Items.Count; j++)
                        {
                            if (Globals.ThisAddIn.mColumnHeaders[i].ToString() == lstExpVariables.Items[j].ToString())
                            {
                                exogColumns[position] = i - 1; position++;
                            }
                        }
                    }

                    matrixBaseRevForecast = modelKNN.ForecastAhead_scenario(Globals.ThisAddIn.mForecastHorizon, exogColumns, exogenForecast);

                    break;
            }
        }

        /// <summary>
        /// The preview belongs to the previous dependent variable, so chart2 is emptied until
        /// Preview runs again.
        /// </summary>
        private void cmbDependantVar_SelectedIndexChanged(object sender, EventArgs e)
        {
            chart2.Series.Clear();
            chart2.Invalidate();
        }

        /// <summary>
        /// Entering either output box selects its radio button, so the OK button validates the box
        /// being edited.
        /// </summary>
        private void txtOutCell_Enter(object sender, EventArgs e)
        {
            rdoOutRange.Checked = true;
        }

        private void txtSheetName_Enter(object sender, EventArgs e)
        {
            rdoOutSheet.Checked = true;
        }

        /// <summary>
        /// Delete removes the selected scenario after confirmation: all its rows leave dtScenarios
        /// and the hidden sheet, its list item goes, and the first remaining scenario is loaded.
        /// </summary>
        private void lstScenarios_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (lstScenarios.SelectedItem != null && MessageBox.Show("Are you sure you want to delete this scenario ?", "Delete Scenario?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Remove all items from list that match the selected scenario, 
                    // because we want to remove all records for this scenario
                    for (int j = 0; j < dtScenarios.Rows.Count; j++)
                    {
                        if (dtScenarios.Rows[j][0].ToString() == lstScenarios.Text.Trim())
                        {
                            dtScenarios.Rows[j].Delete();

                            // Rows in dtScenarios are never accepted, so Delete removes each one
                            // at once; stepping j back keeps the row that moves into position j
                            // from being skipped.
                            j--;
                        }
                    }
                    // Rewrites the store at once; the sheet needs no separate save step.
                    writeDataToSpreadSheet();
                    // Remove item from scenario list
                    lstScenarios.Items.RemoveAt(lstScenarios.SelectedIndex);

                    if (lstScenarios.Items.Count > 0)
                        lstScenarios.SelectedIndex = 0;
                    lstExpVariables_SelectedIndexChanged(this, null);
                }
                /**
                 * If there is one or more scenarios, change Scenario 
                 * to the first selection. If there are none, clear the 
                 * charts.
                 * **/
                if (dtScenarios.Rows.Count > 0)
                {
                    // This runs on every Delete press, even a declined one or one with nothing
                    // selected, and it also re-enables the editing controls.
                    lstScenarios.SelectedIndex = 0;
                    btnScnSave.Enabled = true;
                    rdoRV1.Enabled = true;
                    rdoRV2.Enabled = true;
                    cmbFrom.Enabled = true;
                    cmbTo.Enabled = true;
                }
                else
                {
                    chart1.Series.Clear();
                    chart1.Invalidate();

                    chart2.Series.Clear();
                    chart2.Invalidate();

                    // With no scenario left, editing stays off until btnScnAdd re-enables saving
                    // and the mode buttons.
                    btnScnSave.Enabled = false;
                    rdoRV1.Enabled = false;
                    rdoRV2.Enabled = false;
                    cmbFrom.Enabled = false;
                    cmbTo.Enabled = false;
                }
            }

        }

        /// <summary>
        /// Handler wired to cmbModel. It repeats the steps of cmbModel_SelectedIndexChanged, so a
        /// change to one belongs in both.
        /// </summary>
        private void cmbModel_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                /***************
                 * 0 Vector Auto Regression ARIMA/VAR
                 * 1 Back Propagation Neural Network (BPNN)
                 * 2 Support Vector Regression
                 * 3 k-Nearest Neighbour
                 */
                _ScnAddAmd = "";

                lblStatus.Text = "Processing...";
                lblStatus.Refresh();

                int inputVariablesNROW = Globals.ThisAddIn.mDtForecastVariables.Rows.Count;
                int inputVariablesNCOL = Globals.ThisAddIn.mDtForecastVariables.Columns.Count - 1;
                int lag = Globals.ThisAddIn.mVARLag;
                string forecastType = Globals.ThisAddIn.mForecastType.ToLower();

                Matrix<double> m_x = Globals.ThisAddIn.mMatrix;

                Matrix<double> forecasts = new DenseMatrix(Globals.ThisAddIn.mForecastHorizon, inputVariablesNCOL);
                Matrix<double> fitted = new DenseMatrix(inputVariablesNROW, inputVariablesNCOL);
                Matrix<double> unBiasedFitted = new DenseMatrix(inputVariablesNROW, inputVariablesNCOL);
                Matrix<double> diagnostics = new DenseMatrix(inputVariablesNROW, 10);

                int starter = 1;
                if (Globals.ThisAddIn.mFrequency == 1)
                {
                    starter = 1;
                }
                else
                {
                    if (Globals.ThisAddIn.mHasTimeSeries == true)
                    {
                        starter = Globals.ThisAddIn.GetStarter(System.Convert.ToDateTime(Globals.ThisAddIn.mDtForecastVariables.Rows[0][0].ToString()));
                    }
                }
                switch (cmbModel.Text.ToString())
                {
                    case "Vector Auto Regression ARIMA/VAR":
                        matrixBaseExogForecast = null;
                        matrixBaseExogForecast = Globals.ThisAddIn.ForecastExogVariables(Globals.ThisAddIn.mMtInputExog, Globals.ThisAddIn.mForecastHorizon, (int)PAGFArima.arima); 
                        
                        autoStat.VAR_forecast(m_x, lag, Globals.ThisAddIn.mForecastHorizon, ref forecasts,
                           ref fitted, ref unBiasedFitted,
                           starter, Globals.ThisAddIn.ci, forecastType.ToLower(), ((Globals.ThisAddIn.mHasSeason) ? Globals.ThisAddIn.mFrequency : 1), Globals.ThisAddIn.mMtInputExog, matrixBaseExogForecast);


                        matrixBaseForecast = forecasts;
                        break;

                    case "Back Propagation Neural Network (BPNN)":

                        matrixBaseExogForecast = null;
                        matrixBaseExogForecast = Globals.ThisAddIn.ForecastExogVariables(Globals.ThisAddIn.mMtInputExog, Globals.ThisAddIn.mForecastHorizon, (int)PAGFArima.ann); 
                         
                        int[] candidateLags_BPNN = new[] { 5, 2, 3 };
                        Matrix<double> exogVariables_BPNN = m_x;

                        if (Globals.ThisAddIn.mMtInputExogFcast != null)
                            exogVariables_BPNN = exogVariables_BPNN.Append(Globals.ThisAddIn.mMtInputExog);

                        BPNN.ComputeNeuralNet modelBPNN = new BPNN.ComputeNeuralNet(exogVariables_BPNN, Globals.ThisAddIn.mForecastHorizon);

                        Matrix<double> forec_BPNN = modelBPNN.ForecastAhead(Globals.ThisAddIn.mForecastHorizon);

                        matrixBaseForecast = forec_BPNN;
                        break;

                    case "Support Vector Regression":


                        matrixBaseExogForecast = null;
                        matrixBaseExogForecast = Globals.ThisAddIn.ForecastExogVariables(Globals.ThisAddIn.mMtInputExog, Globals.ThisAddIn.mForecastHorizon, (int)PAGFArima.svr); 
                        
                        Matrix<double> exogVariables_SVR = m_x;

                        if (Globals.ThisAddIn.mMtInputExogFcast != null)
                            exogVariables_SVR = exogVariables_SVR.Append(Globals.ThisAddIn.mMtInputExog);

                        ML_SVR_OFS_Library.svr_pag modelSVR = new ML_SVR_OFS_Library.svr_pag();
                        modelSVR.TrainAndPredict(exogVariables_SVR, Globals.ThisAddIn.mForecastHorizon, out fitted, out diagnostics, 2, 10);

                        matrixBaseForecast = fitted;
                        break;

                    case "k-Nearest Neighbour":


                        matrixBaseExogForecast = null;
                        matrixBaseExogForecast = Globals.ThisAddIn.ForecastExogVariables(Globals.ThisAddIn.mMtInputExog, Globals.ThisAddIn.mForecastHorizon, (int)PAGFArima.knn); 
                        
                        Matrix<double> exogVariables_KNN = m_x;

                        if (Globals.ThisAddIn.mMtInputExogFcast != null)
                            exogVariables_KNN = exogVariables_KNN.Append(Globals.ThisAddIn.mMtInputExog);

                        KNN.KNN_pattern_matching modelKNN = new KNN.KNN_pattern_matching(exogVariables_KNN);
                        modelKNN.ForecastAhead(Globals.ThisAddIn.mForecastHorizon);

                        matrixBaseForecast = modelKNN.forecast;

                        break;
                }

                lblStatus.Text = "";
                lblStatus.Refresh();
                if (lstExpVariables.SelectedIndex >= 0)
                {
                    matrixScenarioExogForecast = ForecastScenarioValues();
                    plotExplanatoryForecast();
                }
                chart2.Series.Clear();
                chart2.Invalidate();
            }

            catch (System.Exception error)
            {
                Globals.ThisAddIn.ShowErrorDialog(error.Message + "\n\nStack Trace:\n" + error.StackTrace);
            }
        }

        /// <summary>
        /// The two chart checkboxes act as a pair with exactly one checked: checking one clears the
        /// other, and clearing one checks the other. The nested event stops because the second
        /// assignment sets a value the box already holds.
        /// </summary>
        private void chkOutExp_CheckedChanged(object sender, EventArgs e)
        {
            if (chkOutExp.Checked)
            {
                chkOutDep.Checked = false;
                return;
            }

            chkOutDep.Checked = true;
        }

        /// <summary>
        /// Mirror of the explanatory checkbox handler; when this box is checked, OK forecasts the
        /// dependent variable, and otherwise it uses the explanatory variable.
        /// </summary>
        private void chkOutDep_CheckedChanged(object sender, EventArgs e)
        {
            if (chkOutDep.Checked)
            {
                chkOutExp.Checked = false;
                return;
            }

            chkOutExp.Checked = true;
        }

        /// <summary>
        /// Opens the scenario-analysis help page with the system's default handler for web
        /// addresses.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://help.example/autostattutorial.php?dc=ScenarioAnalysisHelp");
        }
    }
}
