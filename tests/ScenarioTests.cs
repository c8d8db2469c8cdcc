/*
 * Drives the scenario form, the hourly period labels and the About form through the ribbon inside
 * Ui.Run. StartWithExplanatoryVariable builds seeded data where y depends on x, then selects and
 * defines them. OpenScenarios clicks the ribbon button and returns the single open frmScenariocs,
 * whose controls are set by name through Ui.Field. Scenarios saved in one form are read back by
 * the next form. Results are checked in sheet cells, in the form's matrices and in chart series.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace AutoStat.Tests
{
    public class ScenarioTests
    {
        /// <summary>
        /// Starts Excel with a fresh trial on 60 months of y = 5 + 0.4 y(t-1) + 2 x(t) + noise, with
        /// x an AR(1) around 10, and defines y as the forecast and x as the explanatory variable.
        /// </summary>
        private static AutoStatRibbon StartWithExplanatoryVariable()
        {
            // The fixed seed makes the 60 months the same on every run.
            Random r = new Random(7);
            double y = 30, x = 10;
            string[] lines = new string[61];
            lines[0] = "Date,y,x";
            for (int t = 1; t <= 60; t++)
            {
                // x pulls back towards 10 by a factor of 0.6 each month, plus noise in ±0.5.
                x = 10 + 0.6 * (x - 10) + r.NextDouble() - 0.5;
                y = 5 + 0.4 * y + 2 * x + r.NextDouble() - 0.5;
                // Invariant culture keeps the decimal point a dot in the CSV, whatever the
                // machine's locale.
                lines[t] = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd},{1:F3},{2:F3}", new DateTime(2015, 1, 1).AddMonths(t - 1), y, x);
            }
            AutoStatRibbon ribbon = DataJobsTests.Start(DataJobsTests.Csv(lines));
            DataJobsTests.Select(ribbon, "A1:C61", "chkTimeSeries");
            // y is the forecast variable and x the explanatory one, with the default horizon.
            return DataJobsTests.Define(ribbon, new[] { "y" }, new[] { "x" });
        }

        private static frmScenariocs OpenScenarios(AutoStatRibbon ribbon)
        {
            ribbon.btnScenario.PerformClick();
            // Single also requires that exactly one scenario form is open.
            return Application.OpenForms.OfType<frmScenariocs>().Single();
        }

        [Fact]
        public void ATenPercentRiseInTheExplanatoryVariableRaisesTheForecastAndIsKeptForTheNextForm()
        {
            Ui.Run(() =>
            {
                AutoStatRibbon ribbon = StartWithExplanatoryVariable();
                Excel.Worksheet data = Globals.ThisAddIn.Application.ActiveSheet;
                frmScenariocs form = OpenScenarios(ribbon);
                Ui.Field<TextBox>(form, "txtScnName").Text = "Up 10%";
                // Adding creates the named scenario, and the controls set next are saved into it.
                Ui.Field<Button>(form, "btnScnAdd").PerformClick();
                Ui.Field<RadioButton>(form, "rdoRV2").Checked = true;
                Ui.Field<RadioButton>(form, "rdoAF3").Checked = true;
                // A 10% change applied to x.
                Ui.Field<NumericUpDown>(form, "txtPcnt").Value = 10;
                Ui.Field<Button>(form, "btnScnSave").PerformClick();
                form.Close();

                // A new form reads the scenario back from the hidden sheet; its output goes to the
                // sheet the data is on, not to the hidden one.
                form = OpenScenarios(ribbon);
                Assert.Equal(new object[] { "Up 10%" }, Ui.Field<ListBox>(form, "lstScenarios").Items.Cast<object>());
                Assert.Equal(10, Ui.Field<NumericUpDown>(form, "txtPcnt").Value);
                // OK without a valid output cell is refused, leaving an error on the output-range
                // button.
                Ui.Field<Button>(form, "btnOK").PerformClick();
                Assert.NotEmpty(Ui.Field<ErrorProvider>(form, "errorProvider1").GetError(Ui.Field<Button>(form, "btnRange3")));
                // So is a cell that is no address.
                Ui.Field<TextBox>(form, "txtOutCell").Text = "not a cell";
                Ui.Field<Button>(form, "btnOK").PerformClick();
                Assert.NotEmpty(Ui.Field<ErrorProvider>(form, "errorProvider1").GetError(Ui.Field<Button>(form, "btnRange3")));
                // E1 is accepted, so the table begins in column E of the data sheet.
                Ui.Field<TextBox>(form, "txtOutCell").Text = "E1";
                Ui.Field<Button>(form, "btnOK").PerformClick();

                Assert.Empty(Ui.Messages);
                // A successful OK closes and disposes the form.
                Assert.True(form.IsDisposed);
                // The headings are on row 2: period in E, base in F, the scenario in G.
                Assert.Equal(new object[] { "Period", "Base", "Up 10%" }, new object[] { data.Cells[2, 5].Value2, data.Cells[2, 6].Value2, data.Cells[2, 7].Value2 });
                // The data end in Dec 2019: the first forecast period is the month after.
                Assert.Equal(new DateTime(2020, 1, 1).ToString("dd-MMM-yy"), data.Cells[3, 5].Value2);
                int horizon = Globals.ThisAddIn.mForecastHorizon;
                for (int row = 3; row < 3 + horizon; row++)
                {
                    // On every forecast row the scenario must beat the base by more than 1, which
                    // shows a clear rise and not rounding.
                    Assert.True((double)data.Cells[row, 7].Value2 > (double)data.Cells[row, 6].Value2 + 1, "period " + data.Cells[row, 5].Value2);
                }
                Excel.Chart chart = ((Excel.ChartObjects)data.ChartObjects(Type.Missing)).Item(1).Chart;
                // The chart holds two series: base and scenario.
                Assert.Equal(2, ((Excel.SeriesCollection)chart.SeriesCollection()).Count);
            });
        }

        [Fact]
        public void ScenariosKeepTheirUnitsSpansAndTheSheetOfTheirImportedRange()
        {
            Ui.Run(() =>
            {
                AutoStatRibbon ribbon = StartWithExplanatoryVariable();
                // The horizon is read from the add-in, since the definition set none.
                int h = Globals.ThisAddIn.mForecastHorizon;
                frmScenariocs form = OpenScenarios(ribbon);
                ListBox scenarios = Ui.Field<ListBox>(form, "lstScenarios");
                // Saves a scenario given its name, percent change, time unit and the index of its
                // first period.
                Action<string, int, string, int> save = (name, percent, unit, from) =>
                {
                    Ui.Field<TextBox>(form, "txtScnName").Text = name;
                    Ui.Field<Button>(form, "btnScnAdd").PerformClick();
                    Ui.Field<RadioButton>(form, "rdoRV2").Checked = true;
                    Ui.Field<RadioButton>(form, "rdoAF3").Checked = true;
                    Ui.Field<NumericUpDown>(form, "txtPcnt").Value = percent;
                    Ui.Field<ComboBox>(form, "cmbFrequency").SelectedItem = unit;
                    Ui.Field<ComboBox>(form, "cmbFrom").SelectedIndex = from;
                    Ui.Field<Button>(form, "btnScnSave").PerformClick();
                };

                // 30% a quarter is 10% a month; saving reloads the first scenario.
                save("Quarterly", 30, "Quarter", 0);
                for (int i = 0; i < h; i++)
                {
                    // Every period's scenario x is 1.1 times the base, to 4 decimal places.
                    Assert.Equal(1.1 * form.matrixBaseExogForecast[i, 0], form.matrixScenarioExogForecast[i, 0], 4);
                }

                // The preview applies each scenario over its own saved periods.
                save("From the third", 10, "Month", 2);
                // The preview chart has one series per line.
                Ui.Field<Button>(form, "btnPreview").PerformClick();
                var lines = Ui.Field<System.Windows.Forms.DataVisualization.Charting.Chart>(form, "chart2").Series;
                // Point h + t is read as the t-th forecast period of series s.
                Func<int, int, double> y = (s, t) => lines[s].Points[h + t].YValues[0];
                // Series 1, the scenario starting at the third period, equals series 2 for the
                // first two periods.
                Assert.Equal(new[] { y(2, 0), y(2, 1) }, new[] { y(1, 0), y(1, 1) });
                // From the third period series 1 rises above series 2, while series 0, the
                // quarterly scenario, is already higher at the first.
                Assert.True(y(1, 2) > y(2, 2) + 1 && y(0, 0) > y(2, 0) + 1);

                // A range picked on another sheet is read there; one that is no address, or whose first
                // cell is empty, is refused.
                Excel.Worksheet plan = Globals.ThisAddIn.Application.Worksheets.Add();
                // Column A holds 21 to 20 + h. Column B is left empty in row 1 and holds 1.0
                // below.
                plan.Name = "Plan";
                for (int i = 1; i <= h; i++)
                {
                    plan.Cells[i, 1] = 20.0 + i;
                    if (i > 1)
                    {
                        plan.Cells[i, 2] = 1.0;
                    }
                }
                Ui.Field<TextBox>(form, "txtScnName").Text = "Imported";
                Ui.Field<Button>(form, "btnScnAdd").PerformClick();
                // Switches the new scenario to taking its values from a range.
                Ui.Field<RadioButton>(form, "rdoRV1").Checked = true;
                Ui.Field<TextBox>(form, "txtRange").Text = "not a range";
                Ui.Field<Button>(form, "btnScnSave").PerformClick();
                Assert.NotEmpty(Ui.Field<ErrorProvider>(form, "errorProvider1").GetError(Ui.Field<Button>(form, "btnRange")));
                foreach (string column in new[] { "B", "A" })
                {
                    // Registers a handler that fills and accepts Excel's input box when the range
                    // button opens it.
                    Ui.WhenShown<Excel.InputBoxDialog>(d =>
                    {
                        Ui.Field<TextBox>(d, "txtAddress").Text = column + "1:" + column + h;
                        ((Button)d.AcceptButton).PerformClick();
                    });
                    Ui.Field<Button>(form, "btnRange").PerformClick();
                    Ui.Field<Button>(form, "btnScnSave").PerformClick();
                    // B1:Bh is refused because its first cell is empty, and A1:Ah is accepted.
                    Assert.Equal(column == "B", Ui.Field<ErrorProvider>(form, "errorProvider1").GetError(Ui.Field<Button>(form, "btnRange")).Length > 0);
                }
                // Selecting the third scenario, the imported one, loads its values into the
                // matrix.
                scenarios.SelectedIndex = 2;
                // The imported values are the ones on Plan, 21 to 20 + h.
                Assert.Equal(Enumerable.Range(1, h).Select(i => 20.0 + i), form.matrixScenarioExogForecast.Column(0));
            });
        }

        [Fact]
        public void HourlyScenarioPeriodsTellMorningFromAfternoon()
        {
            Ui.Run(() =>
            {
                // Three days of hourly y and x; the 24 forecast hours are the fourth day's.
                Random r = new Random(5);
                // 72 hours from midnight on 1 January 2020, so the forecast hours are those of 4
                // January.
                string[] lines = new[] { "Time,y,x" }.Concat(Enumerable.Range(0, 72).Select(t => string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm},{1:F3},{2:F3}",
                    new DateTime(2020, 1, 1).AddHours(t), 50 + 10 * Math.Sin(t * Math.PI / 12) + r.NextDouble(), 10 + r.NextDouble()))).ToArray();
                AutoStatRibbon ribbon = DataJobsTests.Start(DataJobsTests.Csv(lines));
                DataJobsTests.Select(ribbon, "A1:C73", "chkTimeSeries");
                // A horizon of 24 covers one full day.
                DataJobsTests.Define(ribbon, new[] { "y" }, new[] { "x" }, 24);

                string[] periods = Ui.Field<ComboBox>(OpenScenarios(ribbon), "cmbFrom").Items.Cast<string>().ToArray();
                // The 24 labels must all differ, so hours twelve apart are not given the same
                // label.
                Assert.Equal(24, periods.Distinct().Count());
                // Label 13 is 13:00 on the fourth day, written with a 24-hour clock.
                Assert.Equal(new DateTime(2020, 1, 4, 13, 0, 0).ToString("dd-MMM-yy HH:mm"), periods[13]);
            });
        }

        [Fact]
        public void AboutShowsTheTrialsTypeAndDaysLeft()
        {
            Ui.Run(() =>
            {
                // A fresh start on the sample data is a new trial.
                DataJobsTests.Start(DataJobsTests.Sample).btnAbout.PerformClick();

                frmAbout about = Application.OpenForms.OfType<frmAbout>().Single();
                Assert.Equal("Trial", Ui.Field<Label>(about, "lblLicenseType").Text);
                // A new trial shows 30 days left.
                Assert.Equal("30", Ui.Field<Label>(about, "lblDaysLeft").Text);
                Ui.Field<Button>(about, "btnOK").PerformClick();
                // OK closes and disposes the About form.
                Assert.True(about.IsDisposed);
            });
        }
    }
}
