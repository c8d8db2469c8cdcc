using System;
using System.Linq;
using System.Windows.Forms;
using MathNet.Numerics.LinearAlgebra;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace AutoStat.Tests
{
    public class ForecastJobsTests
    {
        private delegate void OutputMethod(Excel.Worksheet outsheet, out Matrix<double> forecast, out string[] strOutType, out int currowpos);

        /// <summary>
        /// Opens the lines as a CSV, selects range with headers (and with its first column as
        /// dates, or else as a numeric series) and defines the series to forecast 3 periods ahead.
        /// </summary>
        private static AutoStatRibbon Define(string[] lines, string range, bool dates, params string[] forecast)
        {
            AutoStatRibbon ribbon = DataJobsTests.Start(DataJobsTests.Csv(lines));
            Ui.WhenShown<frmSelectData>(f =>
            {
                Ui.Field<TextBox>(f, "txtRange").Text = range;
                Ui.Field<CheckBox>(f, "chkHeaders").Checked = true;
                Ui.Field<CheckBox>(f, dates ? "chkTimeSeries" : "chkNumericSeries").Checked = true;
                Ui.Field<Button>(f, "btnOK").PerformClick();
            });
            ribbon.btnSelData.PerformClick();
            Ui.WhenShown<frmAssignData>(f =>
            {
                foreach (string name in forecast)
                {
                    Ui.Field<ListBox>(f, "lstData").ClearSelected();
                    Ui.Field<ListBox>(f, "lstData").SelectedItem = name;
                    Ui.Field<Button>(f, "btnFCAddOne").PerformClick();
                }
                Ui.Field<NumericUpDown>(f, "txtFreqAhead").Value = 3;
                Ui.Field<Button>(f, "btnOK").PerformClick();
            });
            ribbon.btnDefineData.PerformClick();
            return ribbon;
        }

        private static object Cell(Excel.Worksheet sheet, int row, int column)
        {
            return sheet.Cells[row, column].Value2;
        }

        [Fact]
        public void OutputMethodsForecastATrendAndContinueItsDates()
        {
            Ui.Run(() =>
            {
                // Two noiseless monthly trends, x = 10 + 2t and y = 50 - t, over 2020 and 2021.
                string[] lines = new[] { "Date,x,y" }.Concat(Enumerable.Range(0, 24).Select(t => new DateTime(2020, 1, 1).AddMonths(t).ToString("yyyy-MM-dd") + "," + (10 + 2 * t) + "," + (50 - t))).ToArray();
                AutoStatRibbon ribbon = Define(lines, "A1:C25", true, "x", "y");
                ThisAddIn addIn = Globals.ThisAddIn;
                Excel.Worksheet sheet = addIn.Application.Worksheets.Add();
                OutputMethod[] methods = { ribbon.outputVARModelResults, ribbon.outputARIMAModelResults, ribbon.outputBPNNResults, ribbon.outputSVRResults, ribbon.outputKNNResults };
                int row = 2;
                for (int m = 0; m < methods.Length; m++)
                {
                    // The first table is written without error bands, the others with them.
                    addIn.mQRErrorBands = m > 0;
                    addIn.mOutputRange = sheet.get_Range("B" + row);
                    methods[m](sheet, out Matrix<double> forecast, out string[] headings, out int next);

                    int columns = m == 1 ? 1 : 2, perVariable = m == 0 ? 1 : 3;
                    Assert.Equal(new[] { 3, columns }, new[] { forecast.RowCount, forecast.ColumnCount });
                    Assert.Equal(row + 5, next);
                    Assert.Equal(new[] { "Date" }.Concat(new[] { "x", "y" }.Take(columns).SelectMany(v => perVariable == 1 ? new[] { v } : new[] { v, v + " Lower 95%", v + " Upper 95%" })), headings);
                    Assert.Equal(headings, Enumerable.Range(2, headings.Length).Select(c => Cell(sheet, row + 1, c)));
                    for (int h = 0; h < 3; h++)
                    {
                        Assert.Equal(new DateTime(2022, 1 + h, 1), DateTime.FromOADate((double)Cell(sheet, row + 2 + h, 2)));
                        for (int c = 0; c < columns; c++)
                        {
                            int column = 3 + c * perVariable;
                            Assert.Equal(forecast[h, c], Cell(sheet, row + 2 + h, column));
                            Assert.True(perVariable == 1 || ((double)Cell(sheet, row + 2 + h, column + 1) <= forecast[h, c] + 1e-9 && forecast[h, c] <= (double)Cell(sheet, row + 2 + h, column + 2) + 1e-9));
                        }
                        // VAR and ARIMA continue the trends; so does the linear SVR, nearly.
                        if (m <= 1 || m == 3)
                        {
                            Assert.Equal(10 + 2 * (24 + h), forecast[h, 0], m == 3 ? 0 : 6);
                        }
                        Assert.True(m != 0 || Math.Abs(50 - (24 + h) - forecast[h, 1]) < 1e-6);
                    }

                    // The chart shows each variable's 24 months of history and 3 of forecast.
                    Excel.Chart chart = ((Excel.ChartObjects)sheet.ChartObjects(Type.Missing)).Item(m + 1).Chart;
                    Assert.Equal(Cell(sheet, row, 2) + " Forecast", chart.ChartTitle.Text);
                    Excel.Series series = ((Excel.SeriesCollection)chart.SeriesCollection()).Item(columns);
                    Assert.Equal(27, ((double[])series.Values).Length);
                    Assert.Equal(forecast[2, columns - 1], ((double[])series.Values)[26]);
                    row = next + 1;
                }
                Assert.Equal(new[] { "Vector Auto Regression (VAR)", "Autoregressive integrated moving average (ARIMA)", "Back Propagation Neural Network" }, new[] { 2, 8, 14 }.Select(r => Cell(sheet, r, 2)));
            });
        }
    }
}
