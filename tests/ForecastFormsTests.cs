/*
 * Exercises the forecasting dialogs opened from the ribbon (automatic selection, advanced manual
 * choice and model performance), on the sample or on generated data, and checks where and what
 * they write. Each test defines variables through DataJobsTests, clicks a ribbon button, finds the
 * single open form, fills it and clicks OK. It then reads the add-in's output fields and cells
 * through ForecastJobsTests.Cell. Refused input is checked first, through the errors shown and the
 * form staying undisposed, before valid input completes the same dialog. Rows below the forecast
 * table are located from mForecastHorizon, because the table's length sets where they start.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MathNet.Numerics.LinearAlgebra;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace AutoStat.Tests
{
    public class ForecastFormsTests
    {
        /// <summary>
        /// Defines the sample's Price as the series to forecast, with Sales as explanatory: the
        /// VAR branch, where the support vector regression predicts the held-out rows best and VAR
        /// worst.
        /// </summary>
        private static AutoStatRibbon DefineSample()
        {
            AutoStatRibbon ribbon = DataJobsTests.Start(DataJobsTests.Sample);
            DataJobsTests.SelectSample(ribbon);
            // Price is the series to forecast and Sales is explanatory, with the dialog's default
            // horizon.
            return DataJobsTests.Define(ribbon, new[] { "Price" }, new[] { "Sales" });
        }

        [Fact]
        public void AutoSelectAsksForACellThenWritesThereAndNamesTheModelSelected()
        {
            Ui.Run(() =>
            {
                AutoStatRibbon ribbon = DefineSample();
                Excel.Worksheet sheet = Globals.ThisAddIn.Application.ActiveSheet;
                ribbon.btnAuto.PerformClick();
                frmAutoSelect form = Application.OpenForms.OfType<frmAutoSelect>().Single();

                // OK with no output chosen must be refused, with the error on the range picker
                // button.
                Ui.Field<Button>(form, "btnOK").PerformClick();
                Assert.NotEmpty(Ui.Field<ErrorProvider>(form, "errorProvider1").GetError(Ui.Field<Button>(form, "btnRange3")));
                // So does a cell that is no address.
                Ui.Field<RadioButton>(form, "rdoOutRange").Checked = true;
                Ui.Field<TextBox>(form, "txtOutCell").Text = "not a cell";
                Ui.Field<Button>(form, "btnOK").PerformClick();
                Assert.NotEmpty(Ui.Field<ErrorProvider>(form, "errorProvider1").GetError(Ui.Field<Button>(form, "btnRange3")));
                Assert.False(form.IsDisposed);

                // A block picked in the input box keeps only its top-left cell.
                Ui.WhenShown<Excel.InputBoxDialog>(d =>
                {
                    Ui.Field<TextBox>(d, "txtAddress").Text = "F3:G4";
                    ((Button)d.AcceptButton).PerformClick();
                });
                Ui.Field<Button>(form, "btnRange3").PerformClick();
                Ui.Field<Button>(form, "btnOK").PerformClick();

                // A successful OK disposes the form.
                Assert.True(form.IsDisposed);
                Assert.Equal("$F$3", Globals.ThisAddIn.mOutputCell);
                // F3 is row 3, column 6, where the table starts with the chosen model's name.
                Assert.Equal("Support Vector Regression", ForecastJobsTests.Cell(sheet, 3, 6));
                // The model selected line is horizon + 3 rows below the start, after the forecast
                // rows.
                Assert.Equal("Model selected: Support Vector Regression", ForecastJobsTests.Cell(sheet, 3 + Globals.ThisAddIn.mForecastHorizon + 3, 6));
            });
        }

        [Fact]
        public void AdvancedRefusesAnExistingSheetThenForecastsWithTheChosenModelLagAndTerms()
        {
            Ui.Run(() =>
            {
                AutoStatRibbon ribbon = DefineSample();
                ThisAddIn addIn = Globals.ThisAddIn;
                ribbon.btnManual.PerformClick();
                frmManualSelectArima form = Application.OpenForms.OfType<frmManualSelectArima>().Single();
                ComboBox model = Ui.Field<ComboBox>(form, "cmbModel");
                NumericUpDown lag = Ui.Field<NumericUpDown>(form, "nudLag");
                ComboBox terms = Ui.Field<ComboBox>(form, "cmbType");
                Assert.Equal("Vector Auto Regression (VAR)", model.Text);
                // The lag box starts from the lag stored when the variables were defined.
                Assert.Equal(addIn.mVARLag, (int)lag.Value);
                Assert.Equal("Constant", terms.Text);

                Ui.Field<RadioButton>(form, "rdoOutSheet").Checked = true;
                // sample is the data sheet's name, so creating a sheet with that name must be
                // refused.
                Ui.Field<TextBox>(form, "txtSheetName").Text = "sample";
                Ui.Field<Button>(form, "btnOK").PerformClick();
                Assert.NotEmpty(Ui.Field<ErrorProvider>(form, "errorProvider1").GetError(Ui.Field<TextBox>(form, "txtSheetName")));

                Ui.Field<TextBox>(form, "txtSheetName").Text = "Advanced";
                lag.Value = 2;
                terms.SelectedItem = "Trend";
                Ui.Field<Button>(form, "btnOK").PerformClick();

                // The chosen terms are stored in lower case, as trend.
                Assert.Equal(new object[] { "Advanced", 2, "trend" }, new object[] { addIn.mOutputSheet.Name, addIn.mVARLag, addIn.mForecastType });
                int h = addIn.mForecastHorizon;
                // The exogenous forecast is rebuilt with the same call and must equal the stored
                // one, so the VAR run below uses the dialog's inputs.
                Matrix<double> exogForecast = addIn.ForecastExogVariables(addIn.mMtInputExog, h, 1);
                Assert.Equal(exogForecast, addIn.mMtInputExogFcast);
                Matrix<double> expected = Matrix<double>.Build.Dense(h, 1), fitted = expected, residuals = expected;
                // Recomputes the forecast with the lag and terms chosen in the dialog, from the
                // stored data and exogenous forecast.
                new PAG.StatModel().VAR_forecast(addIn.mMatrix, 2, h, ref expected, ref fitted, ref residuals, addIn.GetStarter(Convert.ToDateTime(addIn.mDtForecastVariables.Rows[0][0])), 0.95, "trend", 12, addIn.mMtInputExog, exogForecast);
                Assert.Equal("Vector Auto Regression (VAR)", ForecastJobsTests.Cell(addIn.mOutputSheet, 1, 1));
                // Forecast values start at sheet row 3 in column 2, one row per period of the
                // horizon.
                Assert.Equal(expected.Column(0).ToArray(), Enumerable.Range(3, h).Select(r => (double)ForecastJobsTests.Cell(addIn.mOutputSheet, r, 2)));
            });
        }

        [Fact]
        public void ModelPerformanceScoresTheMachineLearningModelsOnTheExplanatoryColumnsToo()
        {
            Ui.Run(() =>
            {
                // y follows last month's x, which is noise: only a model that sees x predicts y.
                Random r = new Random(11);
                double x = 5;
                string[] lines = new string[61];
                lines[0] = "Date,y,x";
                for (int t = 1; t <= 60; t++)
                {
                    // y is computed before x is redrawn, so each row's y uses the previous row's
                    // x, and the first row uses the starting 5.
                    double y = 5 + 2 * x + 0.01 * r.NextDouble();
                    x = 10 * r.NextDouble();
                    lines[t] = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:yyyy-MM-dd},{1:F4},{2:F4}", new DateTime(2015, 1, 1).AddMonths(t - 1), y, x);
                }
                AutoStatRibbon ribbon = DataJobsTests.Start(DataJobsTests.Csv(lines));
                DataJobsTests.Select(ribbon, "A1:C61", "chkTimeSeries");
                DataJobsTests.Define(ribbon, new[] { "y" }, new[] { "x" });
                ribbon.btnModelCompare.PerformClick();
                frmModelPerformance form = Application.OpenForms.OfType<frmModelPerformance>().Single();
                Ui.Field<RadioButton>(form, "rdoOutSheet").Checked = true;
                Ui.Field<Button>(form, "btnOK").PerformClick();

                Excel.Worksheet sheet = Globals.ThisAddIn.mOutputSheet;
                // The ranking header is horizon + 6 rows down, and its four model rows start two
                // rows below it.
                int top = Globals.ThisAddIn.mForecastHorizon + 6;
                // Single fails unless exactly one of the four rows names the support vector
                // regression; column 3 holds its R².
                int svr = Enumerable.Range(top + 2, 4).Single(row => (string)ForecastJobsTests.Cell(sheet, row, 2) == "Support Vector Regression");
                // Noise of at most 0.01 against x's range of 10 means a model that uses x should
                // explain nearly all of y's variance.
                Assert.True((double)ForecastJobsTests.Cell(sheet, svr, 3) > 0.9, "R² " + ForecastJobsTests.Cell(sheet, svr, 3));
            });
        }

        [Fact]
        public void ModelPerformanceReloadsTheDataThenRanksTheModelsByHeldOutRSquaredAndError()
        {
            Ui.Run(() =>
            {
                AutoStatRibbon ribbon = DefineSample();
                ThisAddIn addIn = Globals.ThisAddIn;
                // Switching workbooks and back clears the data, which the form reads again.
                Excel.Workbook sample = addIn.Application.ActiveWorkbook;
                addIn.Application.Workbooks.Open(DataJobsTests.Csv("a,b", "1,2"));
                sample.Activate();
                ribbon.btnModelCompare.PerformClick();
                frmModelPerformance form = Application.OpenForms.OfType<frmModelPerformance>().Single();
                Ui.Field<RadioButton>(form, "rdoOutSheet").Checked = true;
                Ui.Field<Button>(form, "btnOK").PerformClick();

                // The forecast table, a blank row, the model selected, a blank row, the ranking.
                Excel.Worksheet sheet = addIn.mOutputSheet;
                int top = addIn.mForecastHorizon + 6;
                Assert.Equal("Sheet1", sheet.Name);
                // A1 of the output holds the forecast model's name, which is repeated two rows
                // above the ranking after "Model selected: ".
                Assert.Equal("Model selected: " + ForecastJobsTests.Cell(sheet, 1, 1), ForecastJobsTests.Cell(sheet, top - 2, 1));
                Assert.Equal("Model Performance", ForecastJobsTests.Cell(sheet, top, 1));
                object[][] rows = Enumerable.Range(top + 2, 4).Select(r => Enumerable.Range(1, 5).Select(c => ForecastJobsTests.Cell(sheet, r, c)).ToArray()).ToArray();
                // The top-ranked row names the model that the forecast used.
                Assert.Equal(ForecastJobsTests.Cell(sheet, 1, 1), rows[0][1]);
                // Sorted on both sides, the four rows name exactly ModelName(1) to ModelName(4).
                Assert.Equal(Enumerable.Range(1, 4).Select(m => ribbon.ModelName(m)).OrderBy(n => n), rows.Select(r => (string)r[1]).OrderBy(n => n));

                // R² and RMSE of one series over the 5 held-out rows: R² = 1 - 5 RMSE² / SStot.
                Vector<double> tail = addIn.mMatrix.Column(0).SubVector(43, 5);
                double ssTot = (tail - tail.Average()).DotProduct(tail - tail.Average());
                for (int i = 0; i < 4; i++)
                {
                    // Columns 1 and 5 both hold the rank i + 1.
                    Assert.Equal(new[] { i + 1.0, i + 1.0 }, new[] { (double)rows[i][0], (double)rows[i][4] });
                    // RMSE = √(SSres / 5), so SSres = 5 RMSE² and R² = 1 − SSres / SStot.
                    Assert.Equal(1 - 5 * Math.Pow((double)rows[i][3], 2) / ssTot, (double)rows[i][2], 9);
                    // R² must fall strictly from each row to the next.
                    Assert.True(i == 0 || (double)rows[i][2] < (double)rows[i - 1][2]);
                }
            });
        }
    }
}
