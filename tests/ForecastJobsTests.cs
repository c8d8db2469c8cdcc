/*
 * Checks the forecast output writers, the quick report and the quick-report settings against a
 * live Excel add-in, each inside Ui.Run. Every test writes CSV lines, opens them with
 * DataJobsTests.Start and selects and defines the series through Define. It then calls the
 * ribbon's output methods or clicks its buttons, and reads the sheet back through Cell. Options
 * reach the add-in through Globals.ThisAddIn fields such as mQRErrorBands and mOutputRange, so
 * they are set before the output runs. The expected layouts are checked at fixed row and column
 * offsets from where each table starts.
 */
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
        /// <summary>
        /// Matches the shape shared by the ribbon's output methods, so five of them can run in one
        /// loop. Each fills the forecast matrix, the column headings and the next free row.
        /// </summary>
        private delegate void OutputMethod(Excel.Worksheet outsheet, out Matrix<double> forecast, out string[] strOutType, out int currowpos);

        /// <summary>
        /// Selects range with headers (and with its first column as dates, or else as a numeric
        /// series) and defines the series to forecast 3 periods ahead.
        /// </summary>
        private static AutoStatRibbon Define(AutoStatRibbon ribbon, string range, bool dates, params string[] forecast)
        {
            // The range must be selected before the variables are defined. The check box chosen
            // here decides whether the first column is read as dates or as plain numbers.
            DataJobsTests.Select(ribbon, range, dates ? "chkTimeSeries" : "chkNumericSeries");
            // The empty array defines no explanatory variables, and the final 3 is the forecast
            // horizon.
            return DataJobsTests.Define(ribbon, forecast, new string[0], 3);
        }

        internal static object Cell(Excel.Worksheet sheet, int row, int column)
        {
            // Value2 gives the raw cell value, so dates come back as OLE Automation doubles (hence
            // DateTime.FromOADate in callers), and an empty cell gives null.
            return sheet.Cells[row, column].Value2;
        }

        [Fact]
        public void OutputMethodsForecastATrendAndContinueItsDates()
        {
            Ui.Run(() =>
            {
                // Two noiseless monthly trends, x = 10 + 2t and y = 50 - t, over 2020 and 2021.
                string[] lines = new[] { "Date,x,y" }.Concat(Enumerable.Range(0, 24).Select(t => new DateTime(2020, 1, 1).AddMonths(t).ToString("yyyy-MM-dd") + "," + (10 + 2 * t) + "," + (50 - t))).ToArray();
                // A1:C25 is the heading row plus the 24 months, and passing true reads column A as
                // dates.
                AutoStatRibbon ribbon = Define(DataJobsTests.Start(DataJobsTests.Csv(lines)), "A1:C25", true, "x", "y");
                ThisAddIn addIn = Globals.ThisAddIn;
                // A fresh sheet is used so that chart number m + 1 is the chart added by the m-th
                // method.
                Excel.Worksheet sheet = addIn.Application.Worksheets.Add();
                // Order matters: index 0 is VAR, 1 ARIMA and 3 SVR in the expectations below, and
                // the first three titles are checked at the end.
                OutputMethod[] methods = { ribbon.outputVARModelResults, ribbon.outputARIMAModelResults, ribbon.outputBPNNResults, ribbon.outputSVRResults, ribbon.outputKNNResults };
                int row = 2;
                for (int m = 0; m < methods.Length; m++)
                {
                    // The first table is written without error bands, the others with them.
                    addIn.mQRErrorBands = m > 0;
                    // Each table starts in column B at the current row.
                    addIn.mOutputRange = sheet.get_Range("B" + row);
                    methods[m](sheet, out Matrix<double> forecast, out string[] headings, out int next);

                    // ARIMA (m == 1) forecasts only the first variable. VAR (m == 0) runs with
                    // bands off, so it has one column per variable, while the others write value,
                    // lower and upper.
                    int columns = m == 1 ? 1 : 2, perVariable = m == 0 ? 1 : 3;
                    Assert.Equal(new[] { 3, columns }, new[] { forecast.RowCount, forecast.ColumnCount });
                    // The table is a title row, a heading row and 3 forecast rows. From row 2 the
                    // headings are on 3, the forecasts on 4 to 6, and next is 7.
                    Assert.Equal(row + 5, next);
                    Assert.Equal(new[] { "Date" }.Concat(new[] { "x", "y" }.Take(columns).SelectMany(v => perVariable == 1 ? new[] { v } : new[] { v, v + " Lower 95%", v + " Upper 95%" })), headings);
                    // The headings sit one row below the title, starting in column B.
                    Assert.Equal(headings, Enumerable.Range(2, headings.Length).Select(c => Cell(sheet, row + 1, c)));
                    for (int h = 0; h < 3; h++)
                    {
                        // The last data month is t = 23, December 2021, so the forecast dates
                        // continue with January to March 2022 in column B.
                        Assert.Equal(new DateTime(2022, 1 + h, 1), DateTime.FromOADate((double)Cell(sheet, row + 2 + h, 2)));
                        for (int c = 0; c < columns; c++)
                        {
                            // Column B holds the date, so the first variable starts at column C.
                            // With bands each variable takes three columns, putting y at 6, its
                            // lower bound at 7 and its upper at 8.
                            int column = 3 + c * perVariable;
                            Assert.Equal(forecast[h, c], Cell(sheet, row + 2 + h, column));
                            // The band must enclose the forecast, with 1e-9 of slack for rounding.
                            Assert.True(perVariable == 1 || ((double)Cell(sheet, row + 2 + h, column + 1) <= forecast[h, c] + 1e-9 && forecast[h, c] <= (double)Cell(sheet, row + 2 + h, column + 2) + 1e-9));
                        }
                        // VAR and ARIMA continue the trends; so does the linear SVR, nearly.
                        if (m <= 1 || m == 3)
                        {
                            // At h = 0 the trend gives 10 + 2·24 = 58. SVR is compared to 0
                            // decimal places, VAR and ARIMA to 6.
                            Assert.Equal(10 + 2 * (24 + h), forecast[h, 0], m == 3 ? 0 : 6);
                        }
                        // Only VAR is checked on y: at h = 0 the trend gives 50 − 24 = 26.
                        Assert.True(m != 0 || Math.Abs(50 - (24 + h) - forecast[h, 1]) < 1e-6);
                    }

                    // The chart shows each variable's 24 months of history and 3 of forecast.
                    Excel.Chart chart = ((Excel.ChartObjects)sheet.ChartObjects(Type.Missing)).Item(m + 1).Chart;
                    // The chart title is the table's title cell followed by " Forecast".
                    Assert.Equal(Cell(sheet, row, 2) + " Forecast", chart.ChartTitle.Text);
                    // Series number columns is the last forecast variable's series. It holds 24
                    // history values plus 3 forecasts, and its last value is the last forecast.
                    Excel.Series series = ((Excel.SeriesCollection)chart.SeriesCollection()).Item(columns);
                    Assert.Equal(27, ((double[])series.Values).Length);
                    Assert.Equal(forecast[2, columns - 1], ((double[])series.Values)[26]);
                    // A blank row separates tables, so the titles fall on rows 2, 8 and 14.
                    row = next + 1;
                }
                Assert.Equal(new[] { "Vector Auto Regression (VAR)", "Autoregressive integrated moving average (ARIMA)", "Back Propagation Neural Network" }, new[] { 2, 8, 14 }.Select(r => Cell(sheet, r, 2)));
            });
        }
    

        [Fact]
        public void QuickReportWritesEverySectionOnANewSheet()
        {
            Ui.Run(() =>
            {
                // One yearly series keyed by its years, 1990 to 2013.
                string[] lines = new[] { "Year,x" }.Concat(Enumerable.Range(0, 24).Select(t => (1990 + t) + "," + (100 + 3 * t + t % 3 * 2))).ToArray();
                // Passing false reads the years as a numeric series, so they continue as numbers
                // rather than dates.
                AutoStatRibbon ribbon = Define(DataJobsTests.Start(DataJobsTests.Csv(lines)), "A1:B25", false, "x");
                ThisAddIn addIn = Globals.ThisAddIn;
                // All four report sections are turned on.
                addIn.mQRErrorBands = addIn.mQROOSTest = addIn.mQRModelRank = addIn.mQRFCastData = true;
                // Switching to another workbook and back clears the data, which the report reads again.
                Excel.Workbook defined = addIn.Application.ActiveWorkbook;
                addIn.Application.Workbooks.Open(DataJobsTests.Csv("a", "1"));
                defined.Activate();
                // Clicking the button runs the whole report.
                ribbon.btnQRpt.PerformClick();

                // No message box may have been raised.
                Assert.Empty(Ui.Messages);
                Excel.Worksheet sheet = addIn.Application.ActiveSheet;
                // The report goes to a new sheet with this name, which the add-in keeps as its
                // output sheet.
                Assert.Equal("Quick Report1", sheet.Name);
                Assert.Same(sheet, addIn.mOutputSheet);
                Func<int, int, object> cell = (r, c) => Cell(sheet, r, c);
                // A1 names the selected model, and later rows are compared against it.
                string model = (string)cell(1, 1);

                // The forecast with its bands, the years continued, and its chart.
                Assert.Equal(new object[] { "Year", "x", "x Lower 95%", "x Upper 95%" }, Enumerable.Range(1, 4).Select(c => cell(2, c)));
                // The forecast rows 3 to 5 continue the years after 2013.
                Assert.Equal(new object[] { 2014.0, 2015.0, 2016.0 }, Enumerable.Range(3, 3).Select(r => cell(r, 1)));
                Assert.Equal(1, ((Excel.ChartObjects)sheet.ChartObjects(Type.Missing)).Count);
                Assert.Equal("Model selected: " + model, cell(7, 1));

                // The four models ranked by their held-out R², the selected one first.
                Assert.Equal("Model Ranking", cell(9, 1));
                // Ranks 1 to 4 are on rows 11 to 14.
                Assert.Equal(new object[] { 1.0, 2.0, 3.0, 4.0 }, Enumerable.Range(11, 4).Select(r => cell(r, 1)));
                Assert.Equal(4, Enumerable.Range(11, 4).Select(r => cell(r, 2)).Distinct().Count());
                Assert.Equal(model, cell(11, 2));
                double[] scores = Enumerable.Range(11, 4).Select(r => (double)cell(r, 3)).ToArray();
                // The third column must already be in descending order.
                Assert.Equal(scores.OrderByDescending(v => v), scores);

                Assert.Equal("Held-out Test of the Selected Model", cell(16, 1));
                // The held-out row repeats the selected model's name and its top-ranked score.
                Assert.Equal(new[] { model, cell(11, 3) }, new[] { cell(18, 1), cell(18, 2) });

                // The 24 years of data, then the 3 of the forecast.
                Assert.Equal("Data and Forecast", cell(20, 1));
                // The 24 data rows run from 22 to 45, from (1990, 100) to (2013, 173).
                Assert.Equal(new object[] { 1990.0, 100.0, 2013.0, 173.0 }, new[] { cell(22, 1), cell(22, 2), cell(45, 1), cell(45, 2) });
                // The forecast follows on rows 46 to 48, so row 48, the last forecast, matches row
                // 5, the last forecast in the top table.
                Assert.Equal(Enumerable.Range(1, 2).Select(c => cell(5, c)), Enumerable.Range(1, 2).Select(c => cell(48, c)));
                // Nothing is written after the last forecast.
                Assert.Null(cell(49, 1));
            });
        }

        [Fact]
        public void SettingsStoreTheFlagsAndAddOrUpdateTheirProperties()
        {
            Ui.Run(() =>
            {
                // A workbook whose AutoStat properties were written without the quick-report ones:
                // Define Variables then updates them and adds none.
                AutoStatRibbon ribbon = DataJobsTests.Start(DataJobsTests.Csv("Year,x", "2001,1", "2002,2", "2003,4", "2004,5", "2005,7", "2006,9", "2007,10"));
                Microsoft.Office.Core.DocumentProperties props = Globals.ThisAddIn.Application.ActiveWorkbook.CustomDocumentProperties;
                // Adds one AutoStat property so the workbook already carries AutoStat properties
                // before Define runs.
                props.Add("AutoStatRange", false, Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeString, "");
                Define(ribbon, "A1:B8", false, "x");
                string[] names = { "AutoStatQRErrorBand", "AutoStatQROOSTest", "AutoStatQRModelRank", "AutoStatQRFCastData" };
                // After Define none of the four quick-report properties exists yet.
                Assert.DoesNotContain(props.Cast<Microsoft.Office.Core.DocumentProperty>(), p => names.Contains(p.Name));

                // Boxes, property names and add-in flags line up by index.
                string[] boxes = { "chkErrorBands", "chkOOSTest", "chkModelRank", "chkFCastData" };
                bool[] first = { true, false, true, false }, second = { false, true, true, false };
                bool[] shown = null;
                foreach (bool[] flags in new[] { first, second })
                {
                    ribbon.btnQRptConfig.PerformClick();
                    // Single also requires that only one settings form is open, so OK must close
                    // the previous one.
                    frmSettings form = Application.OpenForms.OfType<frmSettings>().Single();
                    // Records what the form showed on opening, before this pass changes it.
                    shown = boxes.Select(b => Ui.Field<CheckBox>(form, b).Checked).ToArray();
                    for (int i = 0; i < boxes.Length; i++)
                    {
                        Ui.Field<CheckBox>(form, boxes[i]).Checked = flags[i];
                    }
                    Ui.Field<Button>(form, "btnOK").PerformClick();
                    // After OK each property holds Yes or No in the same order as the boxes.
                    Assert.Equal(flags.Select(f => f ? "Yes" : "No"), names.Select(n => props[n].Value));
                }

                // The second opening showed the first choices; the last ones are the add-in's.
                Assert.Equal(first, shown);
                ThisAddIn addIn = Globals.ThisAddIn;
                // The add-in's flags hold the second pass's choices.
                Assert.Equal(second, new[] { addIn.mQRErrorBands, addIn.mQROOSTest, addIn.mQRModelRank, addIn.mQRFCastData });
            });
        }
    }
}
