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
            Random r = new Random(7);
            double y = 30, x = 10;
            string[] lines = new string[61];
            lines[0] = "Date,y,x";
            for (int t = 1; t <= 60; t++)
            {
                x = 10 + 0.6 * (x - 10) + r.NextDouble() - 0.5;
                y = 5 + 0.4 * y + 2 * x + r.NextDouble() - 0.5;
                lines[t] = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd},{1:F3},{2:F3}", new DateTime(2015, 1, 1).AddMonths(t - 1), y, x);
            }
            AutoStatRibbon ribbon = DataJobsTests.Start(DataJobsTests.Csv(lines));
            DataJobsTests.Select(ribbon, "A1:C61", "chkTimeSeries");
            return DataJobsTests.Define(ribbon, new[] { "y" }, new[] { "x" });
        }

        private static frmScenariocs OpenScenarios(AutoStatRibbon ribbon)
        {
            ribbon.btnScenario.PerformClick();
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
                Ui.Field<Button>(form, "btnScnAdd").PerformClick();
                Ui.Field<RadioButton>(form, "rdoRV2").Checked = true;
                Ui.Field<RadioButton>(form, "rdoAF3").Checked = true;
                Ui.Field<NumericUpDown>(form, "txtPcnt").Value = 10;
                Ui.Field<Button>(form, "btnScnSave").PerformClick();
                form.Close();

                // A new form reads the scenario back from the hidden sheet; its output goes to the
                // sheet the data is on, not to the hidden one.
                form = OpenScenarios(ribbon);
                Assert.Equal(new object[] { "Up 10%" }, Ui.Field<ListBox>(form, "lstScenarios").Items.Cast<object>());
                Assert.Equal(10, Ui.Field<NumericUpDown>(form, "txtPcnt").Value);
                Ui.Field<Button>(form, "btnOK").PerformClick();
                Assert.NotEmpty(Ui.Field<ErrorProvider>(form, "errorProvider1").GetError(Ui.Field<Button>(form, "btnRange3")));
                Ui.Field<TextBox>(form, "txtOutCell").Text = "E1";
                Ui.Field<Button>(form, "btnOK").PerformClick();

                Assert.Empty(Ui.Messages);
                Assert.True(form.IsDisposed);
                Assert.Equal(new object[] { "Period", "Base", "Up 10%" }, new object[] { data.Cells[2, 5].Value2, data.Cells[2, 6].Value2, data.Cells[2, 7].Value2 });
                // The data end in Dec 2019: the first forecast period is the month after.
                Assert.Equal(new DateTime(2020, 1, 1).ToString("dd-MMM-yy"), data.Cells[3, 5].Value2);
                int horizon = Globals.ThisAddIn.mForecastHorizon;
                for (int row = 3; row < 3 + horizon; row++)
                {
                    Assert.True((double)data.Cells[row, 7].Value2 > (double)data.Cells[row, 6].Value2 + 1, "period " + data.Cells[row, 5].Value2);
                }
                Excel.Chart chart = ((Excel.ChartObjects)data.ChartObjects(Type.Missing)).Item(1).Chart;
                Assert.Equal(2, ((Excel.SeriesCollection)chart.SeriesCollection()).Count);
            });
        }

        [Fact]
        public void AboutShowsTheTrialsTypeAndDaysLeft()
        {
            Ui.Run(() =>
            {
                DataJobsTests.Start(DataJobsTests.Sample).btnAbout.PerformClick();

                frmAbout about = Application.OpenForms.OfType<frmAbout>().Single();
                Assert.Equal("Trial", Ui.Field<Label>(about, "lblLicenseType").Text);
                Assert.Equal("30", Ui.Field<Label>(about, "lblDaysLeft").Text);
                Ui.Field<Button>(about, "btnOK").PerformClick();
                Assert.True(about.IsDisposed);
            });
        }
    }
}
