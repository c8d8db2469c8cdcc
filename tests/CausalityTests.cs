/*
 * Drives the Granger causality dialog and the diagnostic tests dialog from the ribbon, on a
 * generated workbook whose causal links are known, and checks the cells each one writes. Define
 * builds the data, starts Excel through DataJobsTests and defines the variables. Run clicks a
 * ribbon button, lets the test fill the single visible form of the wanted type and clicks OK. Cell
 * reads back from whichever sheet is active after the run. The add-in's mVARLag is shared state
 * that a test may set before it opens a dialog.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Xunit;

namespace AutoStat.Tests
{
    public class CausalityTests
    {
        /// <summary>
        /// Opens a workbook of 200 seeded rows: Temp is noise; Promo is an AR(2) whose second lag
        /// is strong; Demand follows its own lag and Promo's first lag. Selects it with headers and
        /// defines Demand and Promo as forecast variables, or Demand alone with Promo explanatory.
        /// </summary>
        private static AutoStatRibbon Define(bool promoExplanatory)
        {
            // The fixed seed makes every run produce the same 200 rows, so the expected reject or
            // fail-to-reject verdicts stay stable.
            Random r = new Random(7);
            // Box–Muller draw of a standard normal value; taking 1 - NextDouble() keeps the
            // logarithm's argument in (0, 1], so it never sees zero.
            Func<double> e = () => Math.Sqrt(-2 * Math.Log(1 - r.NextDouble())) * Math.Cos(2 * Math.PI * r.NextDouble());
            // Indices 0 and 1 are never assigned and stay 0, so they serve as the starting values
            // for the two lags.
            double[] d = new double[250], p = new double[250];
            string[] lines = new string[201];
            lines[0] = "Temp,Demand,Promo";
            // Periods before 50 are simulated but not written, so the zero start has faded before
            // the kept rows; t = 50 to 249 fill lines[1] to lines[200].
            for (int t = 2; t < 250; t++)
            {
                p[t] = 0.2 * p[t - 1] + 0.6 * p[t - 2] + e();
                d[t] = 0.3 * d[t - 1] + 0.8 * p[t - 1] + e();
                if (t >= 50)
                {
                    // The Temp draw uses the same generator, so it also shifts the noise of later
                    // periods, but its value is independent of Demand and Promo.
                    lines[t - 49] = string.Join(",", 20 + e(), d[t], p[t]);
                }
            }
            AutoStatRibbon ribbon = DataJobsTests.Start(DataJobsTests.Csv(lines));
            // A1:C201 is the header row plus the 200 written rows, across the three columns.
            DataJobsTests.Select(ribbon, "A1:C201", null);
            return promoExplanatory ? DataJobsTests.Define(ribbon, new[] { "Demand" }, new[] { "Promo" })
                : DataJobsTests.Define(ribbon, new[] { "Demand", "Promo" }, new string[0]);
        }

        /// <summary>
        /// Clicks the button, lets act fill the form it opens, clicks OK and returns the form.
        /// </summary>
        private static T Run<T>(RibbonButton button, Action<T> act) where T : Form
        {
            button.PerformClick();
            // Single throws unless exactly one visible form of type T is open, so the test fails
            // if the click opened no dialog.
            T form = Application.OpenForms.OfType<T>().Single(f => f.Visible);
            act(form);
            // The form is returned even when validation refuses the input and keeps it open, so a
            // caller can inspect its errors and retry.
            Ui.Field<Button>(form, "btnOK").PerformClick();
            return form;
        }

        private static string Cell(string address)
        {
            // Convert.ToString turns numbers and text alike into strings, so assertions compare
            // labels and counts as text.
            return Convert.ToString(Globals.ThisAddIn.Application.ActiveSheet.get_Range(address).Value2);
        }

        private static void Choose(frmTornadoAnalysis f, string variable, string sheet, string cell)
        {
            Ui.Field<ListBox>(f, "lstFrom").SelectedItem = variable;
            // A null sheet name selects output to a cell; the unused text box is still set, to an
            // empty string.
            Ui.Field<RadioButton>(f, sheet != null ? "rdoOutSheet" : "rdoOutRange").Checked = true;
            Ui.Field<TextBox>(f, "txtSheetName").Text = sheet ?? "";
            Ui.Field<TextBox>(f, "txtOutCell").Text = cell ?? "";
        }

        [Fact]
        public void CausalityTestFindsThatPromoDrivesDemandNamingTheHeaders()
        {
            Ui.Run(() =>
            {
                AutoStatRibbon ribbon = Define(false);
                Run<frmTornadoAnalysis>(ribbon.btnTestCaus, f => Choose(f, "Demand", "Causes", null));
                // Output to a new sheet leaves that sheet active, and Cell reads the active sheet.
                Assert.Equal("Causes", Globals.ThisAddIn.Application.ActiveSheet.Name);
                Assert.Equal("Null Hypothesis: Promo Do not Granger-causes Demand", Cell("A5"));
                // Promo's first lag enters Demand in the generated data, so the test of Promo's
                // lags should reject.
                Assert.Equal(new[] { "Promo => Demand", "Reject H0", "Yes" }, new[] { Cell("A7"), Cell("D7"), Cell("E7") });
                Assert.Equal("Promo not => Demand", Cell("A14"));

                // An output cell that is no address keeps the dialog open, with the error shown.
                frmTornadoAnalysis form = Run<frmTornadoAnalysis>(ribbon.btnTestCaus, f => Choose(f, "Promo", null, "not a cell"));
                Assert.NotEmpty(Ui.Field<ErrorProvider>(form, "errorProvider1").GetError(Ui.Field<Button>(form, "btnRange3")));
                // Correcting the cell and clicking OK again completes the same dialog without
                // reopening it.
                Ui.Field<TextBox>(form, "txtOutCell").Text = "H1";
                Ui.Field<Button>(form, "btnOK").PerformClick();
                // Anchored at H1, the table is shifted seven columns from the one at A1, so A7 and
                // D7 move to H7 and K7; Demand never enters Promo's equation, hence no rejection.
                Assert.Equal(new[] { "Demand => Promo", "Fail to reject H0" }, new[] { Cell("H7"), Cell("K7") });
            });
        }

        [Fact]
        public void CausalityTestOfOneForecastVariableTestsTheExplanatoryOneAsItsCause()
        {
            Ui.Run(() =>
            {
                AutoStatRibbon ribbon = Define(true);
                Run<frmTornadoAnalysis>(ribbon.btnTestCaus, f =>
                {
                    // Both series are offered as the tested variable, although Promo is only
                    // explanatory.
                    Assert.Equal(new[] { "Demand", "Promo" }, Ui.Field<ListBox>(f, "lstFrom").Items.Cast<string>());
                    Choose(f, "Demand", null, "A1");
                });
                // Only Promo's lags leave Demand's equation; the instantaneous test has Promo alone.
                Assert.Equal("Degrees of freedom 1 = " + Globals.ThisAddIn.mVARLag, Cell("A3"));
                Assert.Equal("Null Hypothesis: Promo Do not Granger-causes Demand", Cell("A5"));
                Assert.Equal(new[] { "Promo => Demand", "Reject H0" }, new[] { Cell("A7"), Cell("D7") });
                Assert.Equal("Degrees of freedom: 1", Cell("A11"));
            });
        }

        [Fact]
        public void DiagnosticTestsPassTheRightLagAndFindAutocorrelationLeftByTooFewLags()
        {
            Ui.Run(() =>
            {
                AutoStatRibbon ribbon = Define(false);
                // The lag is set on the add-in directly; 2 matches Promo's true order, so the
                // residuals should carry no autocorrelation.
                Globals.ThisAddIn.mVARLag = 2;
                // The data sheet's own name is used as a new sheet name so that the dialog has to
                // refuse it.
                string existing = Globals.ThisAddIn.Application.ActiveSheet.Name;
                Run<frmOtherTests>(ribbon.btnOtherTests, f =>
                {
                    ErrorProvider errors = Ui.Field<ErrorProvider>(f, "errorProvider1");
                    Ui.Field<RadioButton>(f, "rdoOutSheet").Checked = true;
                    Ui.Field<TextBox>(f, "txtSheetName").Text = existing;
                    Ui.Field<Button>(f, "btnOK").PerformClick();
                    Assert.Equal("Worksheet already exists !", errors.GetError(Ui.Field<TextBox>(f, "txtSheetName")));
                    // Switching to cell output without giving a cell must also be refused, with
                    // the error shown on the range picker button.
                    Ui.Field<RadioButton>(f, "rdoOutRange").Checked = true;
                    Ui.Field<Button>(f, "btnOK").PerformClick();
                    Assert.NotEmpty(errors.GetError(Ui.Field<Button>(f, "btnRange3")));
                    Ui.Field<TextBox>(f, "txtOutCell").Text = "E1";
                });
                // Portmanteau: lags 16, 2^2 (16 - 2) degrees of freedom; then one row per equation.
                Assert.Equal(new[] { "No autocorrelation up to lag 16", "56", "Fail to reject H0" }, new[] { Cell("E5"), Cell("G5"), Cell("I5") });
                Assert.Equal(new[] { "Demand residuals are normal", "2", "Fail to reject H0" }, new[] { Cell("E11"), Cell("G11"), Cell("I11") });
                Assert.Equal(new[] { "Promo residuals are normal", "Fail to reject H0" }, new[] { Cell("E12"), Cell("I12") });

                // One lag cannot capture Promo's dependence on its second lag, so autocorrelation
                // is left: 2^2 (16 - 1) = 60 degrees of freedom and a rejection.
                Globals.ThisAddIn.mVARLag = 1;
                // Anchoring at M1 shifts the table eight columns from E1, so G5 and I5 move to O5
                // and Q5; only the cell is set, and the other choices stay as the dialog opens
                // with them.
                Run<frmOtherTests>(ribbon.btnOtherTests, f => Ui.Field<TextBox>(f, "txtOutCell").Text = "M1");
                Assert.Equal(new[] { "60", "Reject H0" }, new[] { Cell("O5"), Cell("Q5") });
            });
        }
    }
}
