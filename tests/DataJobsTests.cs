/*
 * Provides the setup helpers that the other test classes share, and tests data selection, range
 * conversion, variable definition, visualisation, data attributes and workbook switching. Start
 * clears the add-in's registry key and opens a CSV in Excel. Select and Define queue a handler
 * with Ui.WhenShown that fills the dialog, then click the ribbon button that shows it. Tests call
 * Select before Define, the order in which the ribbon enables the buttons. They then check the
 * add-in's fields and the workbook through Globals.ThisAddIn.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.Win32;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace AutoStat.Tests
{
    public class DataJobsTests
    {
        /// <summary>
        /// sample.csv is read from the test output folder; it opens as sheet sample, with Date,
        /// Sales, Advertising and Price in A1:D49.
        /// </summary>
        internal static readonly string Sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.csv");

        /// <summary>
        /// Starts Excel with a fresh trial and the CSV open, and returns the ribbon.
        /// </summary>
        internal static AutoStatRibbon Start(string csv)
        {
            // The add-in's settings key is removed first to give each test a fresh trial; false
            // means a missing key raises no error.
            Registry.CurrentUser.DeleteSubKeyTree("Software\\AutoStat", false);
            AutoStatHost.Program.Start(csv);
            return Globals.Ribbons.AutoStatRibbon;
        }

        internal static string Csv(params string[] lines)
        {
            // An eight-character suffix taken from a new GUID gives each call its own file name,
            // so repeated calls do not collide.
            string path = Path.Combine(Path.GetTempPath(), "autostat" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".csv");
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>
        /// Selects range with headers through the Select Data dialog, its first column a key when
        /// keyBox names the check box for one ("chkTimeSeries" or "chkNumericSeries").
        /// </summary>
        internal static void Select(AutoStatRibbon ribbon, string range, string keyBox)
        {
            // The handler is queued before the click, so it is in place when the click shows the
            // dialog.
            Ui.WhenShown<frmSelectData>(f =>
            {
                Ui.Field<TextBox>(f, "txtRange").Text = range;
                Ui.Field<CheckBox>(f, "chkHeaders").Checked = true;
                if (keyBox != null)
                {
                    Ui.Field<CheckBox>(f, keyBox).Checked = true;
                }
                Ui.Field<Button>(f, "btnOK").PerformClick();
            });
            ribbon.btnSelData.PerformClick();
        }

        /// <summary>
        /// Selects the sample's whole table, with headers and dates, through the Select Data dialog.
        /// </summary>
        internal static void SelectSample(AutoStatRibbon ribbon)
        {
            // A1:D49 is the header row and 48 data rows in four columns, and the date column acts
            // as the key.
            Select(ribbon, "A1:D49", "chkTimeSeries");
        }

        /// <summary>
        /// Defines the series to forecast and the explanatory ones through Define Variables,
        /// forecasting horizon periods ahead (the dialog's default when 0).
        /// </summary>
        internal static AutoStatRibbon Define(AutoStatRibbon ribbon, string[] forecast, string[] explanatory, int horizon = 0)
        {
            Ui.WhenShown<frmAssignData>(f =>
            {
                ListBox data = Ui.Field<ListBox>(f, "lstData");
                foreach (string name in forecast.Concat(explanatory))
                {
                    // Clearing the selection first makes each add button move only the one named
                    // series.
                    data.ClearSelected();
                    data.SelectedItem = name;
                    Ui.Field<Button>(f, forecast.Contains(name) ? "btnFCAddOne" : "btnEXPAddOne").PerformClick();
                }
                // A horizon of 0 leaves the dialog's default in place.
                if (horizon > 0)
                {
                    Ui.Field<NumericUpDown>(f, "txtFreqAhead").Value = horizon;
                }
                Ui.Field<Button>(f, "btnOK").PerformClick();
            });
            ribbon.btnDefineData.PerformClick();
            // The ribbon is returned so callers can chain Define after Start and Select.
            return ribbon;
        }

        private static double Cell(int row, int column)
        {
            // Value2 holds dates as OLE Automation numbers, so this also reads the date column; a
            // text cell makes the cast throw.
            return (double)Globals.ThisAddIn.Application.ActiveSheet.Cells[row, column].Value2;
        }

        [Fact]
        public void SelectDataRefusesAnEmptyRangeThenSetsTheStateAndEnablesTheDataButtons()
        {
            Ui.Run(() =>
            {
                AutoStatRibbon ribbon = Start(Sample);
                bool openAfterEmpty = false;
                string error = null;
                Ui.WhenShown<frmSelectData>(f =>
                {
                    // OK with the range still empty must leave the dialog visible and unaccepted,
                    // with an error on the range box.
                    Ui.Field<Button>(f, "btnOK").PerformClick();
                    openAfterEmpty = f.Visible && f.DialogResult != DialogResult.OK;
                    error = Ui.Field<ErrorProvider>(f, "errorProvider1").GetError(Ui.Field<TextBox>(f, "txtRange"));
                    // Then a valid range with headers and dates is entered and accepted in the
                    // same dialog.
                    Ui.Field<TextBox>(f, "txtRange").Text = "$A$1:$D$49";
                    Ui.Field<CheckBox>(f, "chkHeaders").Checked = true;
                    Ui.Field<CheckBox>(f, "chkTimeSeries").Checked = true;
                    Ui.Field<Button>(f, "btnOK").PerformClick();
                });
                ribbon.btnSelData.PerformClick();

                Assert.True(openAfterEmpty);
                Assert.NotEmpty(error);
                ThisAddIn addIn = Globals.ThisAddIn;
                // Excel names the sheet of an opened CSV after the file.
                Assert.Equal("sample", addIn.mStrInputSheetName);
                Assert.Equal("$A$1:$D$49", addIn.mStrInputDataRange);
                Assert.True(addIn.mHasHeaders && addIn.mHasTimeSeries && !addIn.mHorizontalData);
                // 49 rows minus the header row leave 48 data rows.
                Assert.Equal(48, addIn.mDtInputData.Rows.Count);
                Assert.Equal(new[] { "Date", "Sales", "Advertising", "Price" }, addIn.mColumnHeaders);
                Assert.True(ribbon.btnDefineData.Enabled && ribbon.btnDataVis.Enabled && ribbon.btnDecom.Enabled);
                // Auto stays disabled until variables are defined, as the next test confirms.
                Assert.False(ribbon.btnAuto.Enabled);
            });
        }

        [Fact]
        public void ConvertRangeToDataTableKeysTurnsAndNamesTheColumns()
        {
            Ui.Run(() =>
            {
                // Columns A to C hold a keyed table in rows 1 to 4, column D is empty, and E1:H2
                // holds two series, s and t, laid across rows.
                Start(Csv("Year,x,y,,s,1,2,3", "2001,1,10,,t,10,20,30", "2002,2,20", "2003,3,30"));
                ThisAddIn addIn = Globals.ThisAddIn;
                Excel.Worksheet sheet = addIn.Application.ActiveSheet;

                // Headers and a numeric series: the years are the key, the rest named A, B.
                addIn.mHasNumericSeries = true;
                addIn.mInputDataRange = sheet.get_Range("A1:C4");
                // Index takes the years and the value columns are renamed by letter, while
                // mColumnHeaders keeps the header row's names.
                DataTable dt = addIn.ConvertRangeToDataTable(addIn.mInputDataRange, true, false, false);
                Assert.Equal(new[] { "Index", "A", "B" }, dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                Assert.Equal(new object[] { 2003.0, 3.0, 30.0 }, dt.Rows[2].ItemArray);
                Assert.Equal(new[] { "Year", "x", "y" }, addIn.mColumnHeaders);

                // No headers, no key: positions are put in front and the headers are the letters.
                addIn.mHasNumericSeries = false;
                addIn.mInputDataRange = sheet.get_Range("B2:C4");
                dt = addIn.ConvertRangeToDataTable(addIn.mInputDataRange, false, false, false);
                // With no key, the first value is the row position (1 for the first row), followed
                // by x = 1 and y = 10.
                Assert.Equal(new object[] { 1.0, 1.0, 10.0 }, dt.Rows[0].ItemArray);
                Assert.Equal(new[] { "Index", "A", "B" }, addIn.mColumnHeaders);

                // Series across rows with headers in the first column are turned into columns.
                addIn.mInputDataRange = sheet.get_Range("E1:H2");
                // Each of the columns F to H becomes one row, so row 2 holds position 3, s = 3 and
                // t = 30.
                dt = addIn.ConvertRangeToDataTable(addIn.mInputDataRange, true, false, true);
                Assert.Equal(3, dt.Rows.Count);
                Assert.Equal(new object[] { 3.0, 3.0, 30.0 }, dt.Rows[2].ItemArray);
                Assert.Equal(new[] { "Index", "s", "t" }, addIn.mColumnHeaders);

                // A scenario range leaves the headers alone and puts its value in column 1.
                dt = addIn.ConvertRangeToDataTable(sheet.get_Range("C2:C4"), false, false, false);
                Assert.Equal(20.0, dt.Rows[1][1]);
                Assert.Equal("s", addIn.mColumnHeaders[1]);

                // Dates in the first column are the key.
                addIn.Application.Workbooks.Open(Sample);
                addIn.mInputDataRange = addIn.Application.ActiveSheet.get_Range("A1:D49");
                dt = addIn.ConvertRangeToDataTable(addIn.mInputDataRange, true, true, false);
                Assert.Equal(DateTime.FromOADate(Cell(49, 1)), dt.Rows[47][0]);
                // With the date column as key, Sales, Advertising and Price are named A, B and C,
                // so C holds the sheet's column D.
                Assert.Equal(Cell(49, 4), dt.Rows[47]["C"]);
            });
        }

        [Fact]
        public void DefineVariablesFillsTheChosenSeriesAndWritesTheProperties()
        {
            Ui.Run(() =>
            {
                AutoStatRibbon ribbon = Start(Sample);
                SelectSample(ribbon);
                bool refusedEmpty = false;
                Ui.WhenShown<frmAssignData>(f =>
                {
                    // OK before any series is chosen must leave the dialog showing.
                    Ui.Field<Button>(f, "btnOK").PerformClick();
                    refusedEmpty = f.Visible;
                    ListBox data = Ui.Field<ListBox>(f, "lstData");
                    data.ClearSelected();
                    data.SelectedItem = "Price";
                    Ui.Field<Button>(f, "btnFCAddOne").PerformClick();
                    data.ClearSelected();
                    data.SelectedItem = "Sales";
                    Ui.Field<Button>(f, "btnEXPAddOne").PerformClick();
                    Ui.Field<Button>(f, "btnOK").PerformClick();
                });
                ribbon.btnDefineData.PerformClick();

                Assert.True(refusedEmpty);
                Assert.Empty(Ui.Messages);
                ThisAddIn addIn = Globals.ThisAddIn;
                // Only the forecast series is kept beside the index, under its letter C.
                Assert.Equal(new[] { "Index", "C" }, addIn.mDtForecastVariables.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                Assert.Equal(48, addIn.mMatrix.RowCount);
                Assert.Equal(1, addIn.mMatrix.ColumnCount);
                // mMatrix holds Price in sheet order: row 0 is sheet row 2 and row 47 is sheet row
                // 49.
                Assert.Equal(Cell(2, 4), addIn.mMatrix[0, 0]);
                Assert.Equal(Cell(49, 4), addIn.mMatrix[47, 0]);
                // The explanatory Sales values go into mMtInputExog in the same row order.
                Assert.Equal(Cell(49, 2), addIn.mMtInputExog[47, 0]);
                Assert.InRange(addIn.mVARLag, 1, 10);
                Assert.Equal(12, addIn.mFrequency);
                Microsoft.Office.Core.DocumentProperties props = addIn.Application.ActiveWorkbook.CustomDocumentProperties;
                // The choices are stored as custom document properties of the workbook.
                Assert.Equal("Price", props["AutoStatDependent"].Value);
                Assert.Equal("Sales", props["AutoStatIndependent"].Value);
                Assert.Equal("A1:D49", props["AutoStatRange"].Value);
                Assert.True(ribbon.btnAuto.Enabled && ribbon.btnScenario.Enabled);
            });
        }

        [Fact]
        public void DefineVariablesTakesTheChosenFrequencyDropsOldExplanatoryColumnsAndStaysOpenOnAFailure()
        {
            Ui.Run(() =>
            {
                // 40 months from Jan 2015 to Apr 2018: two series to forecast, an explanatory one,
                // and one with a text value.
                Random r = new Random(3);
                // InvariantCulture keeps '.' as the decimal separator whatever the machine's
                // locale; for t = 5 column d gets the text n/a.
                string[] lines = new[] { "Date,a,b,c,d" }.Concat(Enumerable.Range(0, 40).Select(t => string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "{0:yyyy-MM-dd},{1:F3},{2:F3},{3:F3},{4}", new DateTime(2015, 1, 1).AddMonths(t), 10 + r.NextDouble(), 20 + r.NextDouble(), 30 + r.NextDouble(), t == 5 ? "n/a" : "1"))).ToArray();
                AutoStatRibbon ribbon = Start(Csv(lines));
                ThisAddIn addIn = Globals.ThisAddIn;
                // Defining the first 20 rows with c as explanatory leaves a definition in place
                // that the next dialog must replace.
                Select(ribbon, "A1:E21", "chkTimeSeries");
                Define(ribbon, new[] { "a", "b" }, new[] { "c" });

                // All 40 months without c, quarterly, up to a year after the last month.
                Select(ribbon, "A1:E41", "chkTimeSeries");
                Ui.WhenShown<frmAssignData>(f =>
                {
                    Ui.Field<ListBox>(f, "lstExplanatory").SelectedItem = "c";
                    Ui.Field<Button>(f, "btnEXPRemOne").PerformClick();
                    Ui.Field<ComboBox>(f, "cmbFrequency").SelectedItem = "Quarterly";
                    Ui.Field<NumericUpDown>(f, "txtFreqAhead").Value = 0;
                    // Apr 2019 is 12 months after the last date, Apr 2018, which is 4 quarterly
                    // periods; the horizon box is zeroed, and the asserted horizon of 4 matches
                    // this date.
                    Ui.Field<TextBox>(f, "txtFCastTo").Text = new DateTime(2019, 4, 1).ToString("dd-MMM-yy HH:mm");
                    Ui.Field<Button>(f, "btnOK").PerformClick();
                    // If the dialog refused the input, Cancel closes it so the test reaches the
                    // assertions, which then fail.
                    if (f.DialogResult != DialogResult.OK)
                    {
                        Ui.Field<Button>(f, "btnCancel").PerformClick();
                    }
                });
                ribbon.btnDefineData.PerformClick();
                Assert.Empty(Ui.Messages);
                // 40 rows, frequency 4 and horizon 4 show that all months were kept and that the
                // quarterly choice and the forecast date took effect.
                Assert.Equal(new[] { 40, 4, 4 }, new[] { addIn.mMatrix.RowCount, addIn.mFrequency, addIn.mForecastHorizon });

                // A text value among the explanatory ones is shown, and the dialog stays open.
                bool stayedOpen = false;
                Ui.WhenShown<frmAssignData>(f =>
                {
                    Ui.Field<ListBox>(f, "lstData").SelectedItem = "d";
                    Ui.Field<Button>(f, "btnEXPAddOne").PerformClick();
                    Ui.Field<Button>(f, "btnOK").PerformClick();
                    // The n/a in column d makes OK fail; the result is read before Cancel closes
                    // the dialog.
                    stayedOpen = f.DialogResult != DialogResult.OK;
                    Ui.Field<Button>(f, "btnCancel").PerformClick();
                });
                ribbon.btnDefineData.PerformClick();
                Assert.True(stayedOpen);
                Assert.NotEmpty(Ui.Messages);
            });
        }

        [Fact]
        public void DataVisualizationDecomposesTheSeriesIntoPartsThatAddBack()
        {
            Ui.Run(() =>
            {
                AutoStatRibbon ribbon = Start(Sample);
                SelectSample(ribbon);
                ribbon.btnDataVis.PerformClick();

                frmDecomposition form = Application.OpenForms.OfType<frmDecomposition>().Single();
                Chart chart = Ui.Field<Chart>(form, "chart1");
                Assert.Equal(new[] { "Sales", "Trend", "Seasonal", "Remainder" }, chart.Series.Select(s => s.Name));
                // y(s, t) reads point t of chart series s: 0 Sales, 1 Trend, 2 Seasonal, 3
                // Remainder.
                Func<int, int, double> y = (s, t) => chart.Series[s].Points[t].YValues[0];

                // The trend at period 7 is the 2 x 12 centred average of periods 1 to 13.
                double average = (Cell(2, 2) / 2 + Enumerable.Range(3, 11).Sum(r => Cell(r, 2)) + Cell(14, 2) / 2) / 12;
                Assert.Equal(average, y(1, 6), 9);
                // A centred 12-term average has no value for the first 6 and last 6 of the 48
                // points, so indices 5 and 42 are the nearest undefined ones.
                Assert.True(double.IsNaN(y(1, 5)) && double.IsNaN(y(1, 42)));
                // Over the 36 points that have a trend, the three parts must add back to Sales to
                // 9 decimals.
                for (int t = 6; t < 42; t++)
                {
                    Assert.Equal(y(0, t), y(1, t) + y(2, t) + y(3, t), 9);
                }
                // The seasonal values over one 12-period cycle sum to zero.
                Assert.Equal(0, Enumerable.Range(0, 12).Sum(t => y(2, t)), 9);
            });
        }

        [Fact]
        public void DataAttributesDescribeEachVariable()
        {
            Ui.Run(() =>
            {
                // The values 2, 4, 4, 4, 5, 5, 7, 9 have mean 5 and squared deviations summing to
                // 32, so the sample standard deviation is √(32/7) ≈ 2.1381, with minimum 2 and
                // maximum 9.
                AutoStatRibbon ribbon = Start(Csv("x", "2", "4", "4", "4", "5", "5", "7", "9"));
                Ui.WhenShown<frmSelectData>(f =>
                {
                    Ui.Field<TextBox>(f, "txtRange").Text = "A1:A9";
                    Ui.Field<CheckBox>(f, "chkHeaders").Checked = true;
                    Ui.Field<Button>(f, "btnOK").PerformClick();
                });
                ribbon.btnSelData.PerformClick();
                // The Decom button is the one that opens frmDataAttributes.
                ribbon.btnDecom.PerformClick();

                frmDataAttributes form = Application.OpenForms.OfType<frmDataAttributes>().Single();
                DataGridViewRow row = Ui.Field<DataGridView>(form, "dgvAttributes").Rows.Cast<DataGridViewRow>().Single();
                object[] values = row.Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray();
                Assert.Equal("x", values[0]);
                // The count is converted to Int64 so the check holds whatever integer type the
                // grid cell stores.
                Assert.Equal(8L, Convert.ToInt64(values[1]));
                Assert.Equal(new[] { 5.0, 2.1381, 2.0, 9.0, 0.8185, 0.9406 }, values.Skip(2).Select(Convert.ToDouble));
            });
        }

        [Fact]
        public void SwitchingWorkbooksRestoresEachOnesSettings()
        {
            Ui.Run(() =>
            {
                AutoStatRibbon ribbon = Start(Sample);
                Excel.Application app = Globals.ThisAddIn.Application;
                Excel.Workbook defined = app.ActiveWorkbook;
                SelectSample(ribbon);
                Ui.WhenShown<frmAssignData>(f =>
                {
                    Ui.Field<ListBox>(f, "lstData").SelectedItem = "Sales";
                    Ui.Field<Button>(f, "btnFCAddOne").PerformClick();
                    Ui.Field<NumericUpDown>(f, "txtFreqAhead").Value = 6;
                    Ui.Field<Button>(f, "btnOK").PerformClick();
                });
                ribbon.btnDefineData.PerformClick();

                // Opening a second workbook makes it active; nothing is selected there, so only
                // Select Data stays enabled.
                Excel.Workbook other = app.Workbooks.Open(Csv("a,b", "1,2", "3,4"));
                Assert.Equal("", Globals.ThisAddIn.mStrInputDataRange);
                Assert.Equal("", Globals.ThisAddIn.mDependentVariables);
                Assert.True(ribbon.btnSelData.Enabled);
                Assert.False(ribbon.btnDefineData.Enabled || ribbon.btnDataVis.Enabled || ribbon.btnAuto.Enabled);

                // Overwriting the horizon while the other workbook is active shows that
                // reactivating reloads 6 instead of keeping the field's current value.
                Globals.ThisAddIn.mForecastHorizon = 1;
                defined.Activate();
                Assert.Equal("A1:D49", Globals.ThisAddIn.mStrInputDataRange);
                Assert.Equal("Sales", Globals.ThisAddIn.mDependentVariables);
                Assert.Equal(12, Globals.ThisAddIn.mFrequency);
                Assert.Equal(6, Globals.ThisAddIn.mForecastHorizon);
                Assert.True(ribbon.btnDefineData.Enabled && ribbon.btnAuto.Enabled && ribbon.btnScenario.Enabled);

                other.Close();
                defined.Close();
                // With no workbook left open, every data button is disabled, Select Data included.
                Assert.False(ribbon.btnSelData.Enabled || ribbon.btnDefineData.Enabled || ribbon.btnAuto.Enabled);
            });
        }
    }
}
