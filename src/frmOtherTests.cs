using System;
using MathNet.Numerics.Distributions;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.Statistics;
using Excel = Microsoft.Office.Interop.Excel;

namespace AutoStat
{
    /// <summary>
    /// Fits the VAR of the defined variables as the causality analysis does and tests its
    /// residuals: the multivariate portmanteau test of autocorrelation up to the chosen lag, and
    /// the Jarque-Bera normality test of each equation.
    /// </summary>
    public partial class frmOtherTests : frmAutoSelect
    {
        public frmOtherTests()
        {
            InitializeComponent();

            // The portmanteau test has K^2 (h - p) degrees of freedom, so it needs more lags h than
            // the VAR's p, and fewer than the N - p residuals; the default of 16 moves into range.
            txtLags.Minimum = Globals.ThisAddIn.mVARLag + 1;
            txtLags.Maximum = Globals.ThisAddIn.mMatrix.RowCount - Globals.ThisAddIn.mVARLag - 1;
        }

        /// <summary>
        /// Fits the VAR and writes the two tests' tables at the output chosen.
        /// </summary>
        protected override void RunModel()
        {
            // The VAR is fitted as in the causality analysis; the library sets every matrix.
            var STAT = new JALDANIA.StatModel();
            int starter = 1;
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
            int P = Globals.ThisAddIn.mVARLag;
            Matrix<double> C = null, Phi_L = null, Z = null, Y_estim = null, U = null;
            Matrix<double>[] A = new Matrix<double>[P];
            STAT.VAR(Globals.ThisAddIn.mMatrix, P, starter, ref C, ref A, ref Phi_L, ref Z, ref Y_estim, ref U, Globals.ThisAddIn.mForecastType.ToLower(), Globals.ThisAddIn.mFrequency, (Globals.ThisAddIn.mHasExog ? Globals.ThisAddIn.mMtInputExog : null));

            // Portmanteau (Ljung-Box form): Q = T^2 sum over j = 1..h of
            // tr(C_j' C_0^-1 C_j C_0^-1) / (T - j), where C_j = sum over t of u_t u_(t-j)' / T.
            int T = U.RowCount, K = U.ColumnCount, h = (int)txtLags.Value;
            Matrix<double> C0inv = (U.TransposeThisAndMultiply(U) / T).Inverse();
            double Q = 0;
            for (int j = 1; j <= h; j++)
            {
                Matrix<double> Cj = U.SubMatrix(j, T - j, 0, K).TransposeThisAndMultiply(U.SubMatrix(0, T - j, 0, K)) / T;
                Q += (Cj.TransposeThisAndMultiply(C0inv) * Cj * C0inv).Trace() / (T - j);
            }
            Q = Q * T * T;
            int dfQ = K * K * (h - P);

            // Jarque-Bera of each equation: T/6 (S^2 + (excess kurtosis)^2 / 4), 2 degrees of freedom.
            string[] names = new string[K];
            double[] JB = new double[K], dfJB = new double[K], pJB = new double[K];
            for (int k = 0; k < K; k++)
            {
                var moments = Statistics.PopulationSkewnessKurtosis(U.Column(k));
                names[k] = Globals.ThisAddIn.mForecastColumnHeaders[k] + " residuals are normal";
                JB[k] = T / 6.0 * (moments.Skewness * moments.Skewness + moments.Kurtosis * moments.Kurtosis / 4);
                dfJB[k] = 2;
                pJB[k] = 1 - ChiSquared.CDF(2, JB[k]);
            }

            // The tables are laid out on the output sheet from its anchor cell.
            activeSheet = Globals.ThisAddIn.mOutputSheet;
            Excel.Range cellO = activeSheet.Cells[Globals.ThisAddIn.mOutputRange.Row, Globals.ThisAddIn.mOutputRange.Column];
            cellO = WriteTestTable(cellO, "Portmanteau Test Results", "Null Hypothesis: No residual autocorrelation up to lag " + h,
                new[] { "No autocorrelation up to lag " + h }, new[] { Q }, new double[] { dfQ }, new[] { 1 - ChiSquared.CDF(dfQ, Q) });
            WriteTestTable(cellO, "Jarque-Bera Normality Test Results", "Null Hypothesis: The residuals of each equation are normally distributed",
                names, JB, dfJB, pJB);
        }

        /// <summary>
        /// Writes a test's title, the level of significance and its null hypothesis from cellO down,
        /// then a bordered table with one row per hypothesis: its chi-squared statistic, degrees of
        /// freedom, p-value and verdict at 0.05. Returns the cell two rows below the table.
        /// </summary>
        private Excel.Range WriteTestTable(Excel.Range cellO, string title, string nullHypothesis, string[] hypotheses, double[] statistics, double[] df, double[] pValues)
        {
            cellO.Value = title;
            cellO.Font.Bold = true;
            cellO.Cells[2, 1] = "Level of significance: 0.05";
            cellO.Cells[3, 1] = nullHypothesis;
            cellO = cellO.Cells[4, 1];

            Excel.Range rng = activeSheet.get_Range(activeSheet.Cells[cellO.Row, cellO.Column], activeSheet.Cells[cellO.Row + hypotheses.Length, cellO.Column + 4]);
            Excel.Borders border = rng.Borders;
            border.LineStyle = Excel.XlLineStyle.xlContinuous;
            border.Weight = 2d;
            rng.Cells[1, 1] = "Null Hypothesis (H0)";
            rng.Cells[1, 2] = "Chi-squared Statistic";
            rng.Cells[1, 3] = "Degrees of freedom";
            rng.Cells[1, 4] = "p-value";
            rng.Cells[1, 5] = "Result";
            for (int i = 0; i < hypotheses.Length; i++)
            {
                rng.Cells[i + 2, 1] = hypotheses[i];
                rng.Cells[i + 2, 2] = Math.Round(statistics[i], 4);
                rng.Cells[i + 2, 3] = df[i];
                // Rounding would show a very small p-value as 0, so it is written unrounded.
                rng.Cells[i + 2, 4] = (Math.Round(pValues[i], 4) == 0.0) ? pValues[i] : Math.Round(pValues[i], 4);
                rng.Cells[i + 2, 5] = (pValues[i] < 0.05) ? "Reject H0" : "Fail to reject H0";
            }
            rng.EntireColumn.AutoFit();

            return cellO.Cells[hypotheses.Length + 3, 1];
        }
    }
}
