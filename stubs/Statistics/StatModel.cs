// Stand-in for the maker's PAG/JALDANIA statistical library (VAR models and causality tests):
// a small implementation written from the add-in's calls, on MathNet.Numerics.
//
// Every VAR is fitted by least squares, equation by equation (the equations share their
// regressors, so one solve gives them all). The regressors of period t, i.e. the columns of C
// and of Phi_L, are laid out as:
//   - the lag blocks, lag 1 to p: column (i - 1) * K + j holds series j at lag i;
//   - the intercept ("constant", "both"), then the time trend t + 1 ("trend", "both");
//   - frequency - 1 centred seasonal dummies when frequency > 1 (the first observation is at
//     season position starter);
//   - the exogenous columns.
// Causality_Test finds the lag columns from K and p because the lag blocks come first.
using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Numerics.Distributions;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.LinearAlgebra.Factorization;

namespace PAG
{
    public class StatModel
    {
        private static readonly MatrixBuilder<double> M = Matrix<double>.Build;

        // The regressors of period t (counted from 0 at the first observation): y's rows t - 1
        // to t - p, the deterministic terms, then x's row t.
        private static double[] Regressors(Matrix<double> y, Matrix<double> x, int t, int p, int starter, string type, int frequency)
        {
            List<double> row = new List<double>();
            for (int i = 1; i <= p; i++)
            {
                row.AddRange(y.Row(t - i));
            }
            if (type.Contains("const") || type == "both")
            {
                row.Add(1.0);
            }
            if (type.Contains("trend") || type == "both")
            {
                row.Add(t + 1);
            }
            if (frequency > 1)
            {
                int season = ((starter - 1 + t) % frequency + frequency) % frequency;
                for (int s = 0; s < frequency - 1; s++)
                {
                    row.Add((s == season ? 1.0 : 0.0) - 1.0 / frequency);
                }
            }
            if (x != null)
            {
                row.AddRange(x.Row(t));
            }
            return row.ToArray();
        }

        // The regressors of periods first to last - 1, one row each.
        private static Matrix<double> Design(Matrix<double> y, Matrix<double> x, int first, int last, int p, int starter, string type, int frequency)
        {
            return M.DenseOfRowArrays(Enumerable.Range(first, last - first).Select(t => Regressors(y, x, t, p, starter, type, frequency)));
        }

        // Least squares through the SVD of QR's R, dropping negligible singular values, so that
        // collinear regressors (a noiseless trend and its own lags) still give a solution.
        private static Matrix<double> Solve(Matrix<double> X, Matrix<double> Y)
        {
            QR<double> qr = X.QR(QRMethod.Thin);
            Svd<double> svd = qr.R.Svd(true);
            Matrix<double> inverse = M.DiagonalOfDiagonalVector(svd.S.Map(s => s > 1e-10 * svd.S[0] ? 1.0 / s : 0.0));
            return svd.VT.TransposeThisAndMultiply(inverse * svd.U.TransposeThisAndMultiply(qr.Q.TransposeThisAndMultiply(Y)));
        }

        // Fits y's rows first to N - 1 on their regressors; returns the coefficients, one column
        // per equation.
        private static Matrix<double> Fit(Matrix<double> y, Matrix<double> x, int first, int p, int starter, string type, int frequency, out Matrix<double> C, out Matrix<double> Y)
        {
            C = Design(y, x, first, y.RowCount, p, starter, type, frequency);
            Y = y.SubMatrix(first, y.RowCount - first, 0, y.ColumnCount);
            return Solve(C, Y);
        }

        // Every ref matrix is re-assigned: C (N - p) x m, A[i] K x K, Phi_L K x m, Z K x K (the
        // residual covariance over N - p - m degrees of freedom), Y_estim and U (N - p) x K.
        public void VAR(Matrix<double> y, int p, int starter, ref Matrix<double> C, ref Matrix<double>[] A, ref Matrix<double> Phi_L, ref Matrix<double> Z, ref Matrix<double> Y_estim, ref Matrix<double> U, string type, int frequency, Matrix<double> exogen)
        {
            int K = y.ColumnCount;
            Matrix<double> B = Fit(y, exogen, p, p, starter, type, frequency, out C, out Y_estim);
            Phi_L = B.Transpose();
            A = new Matrix<double>[p];
            for (int i = 0; i < p; i++)
            {
                A[i] = Phi_L.SubMatrix(0, K, i * K, K);
            }
            U = Y_estim - C * B;
            Z = U.TransposeThisAndMultiply(U) / (U.RowCount - C.ColumnCount);
        }

        // Fits lags 1 to lagMax on the same periods (lagMax to N - 1). criteria is 4 x lagMax,
        // rows AIC, HQ, SC and FPE; selection[i] is the lag minimising row i. A lagMax below 1
        // means the largest lag, up to 10, that leaves at least as many residual degrees of
        // freedom as regressors.
        public void VAR_select(Matrix<double> y, int lagMax, out int[] selection, out Matrix<double> criteria, int starter, string type, int season, Matrix<double> exogen)
        {
            int N = y.RowCount, K = y.ColumnCount;
            int D = Regressors(y, exogen, 0, 0, starter, type, season).Length;
            int L = lagMax;
            if (L < 1)
            {
                L = 1;
                while (L < 10 && N - (L + 1) >= 2 * ((L + 1) * K + D))
                {
                    L++;
                }
            }
            criteria = M.Dense(4, L);
            for (int p = 1; p <= L; p++)
            {
                Matrix<double> C, Y;
                Matrix<double> B = Fit(y, exogen, L, p, starter, type, season, out C, out Y);
                Matrix<double> U = Y - C * B;
                double T = Y.RowCount, m = C.ColumnCount;
                double logDet = Math.Log((U.TransposeThisAndMultiply(U) / T).Determinant());
                criteria[0, p - 1] = logDet + 2.0 * K * m / T;
                criteria[1, p - 1] = logDet + 2.0 * Math.Log(Math.Log(T)) * K * m / T;
                criteria[2, p - 1] = logDet + Math.Log(T) * K * m / T;
                criteria[3, p - 1] = Math.Pow((T + m) / (T - m), K) * Math.Exp(logDet);
            }
            selection = new int[4];
            for (int i = 0; i < 4; i++)
            {
                selection[i] = criteria.Row(i).MinimumIndex() + 1;
            }
        }

        // forecasts becomes horizon x K; fitted and residuals (N - lag) x K. The forecast periods
        // continue the trend and the seasons and take their explanatory values from
        // exogenForecast; without it, those are forecast by a VAR of their own.
        public void VAR_forecast(Matrix<double> y, int lag, int horizon, ref Matrix<double> forecasts, ref Matrix<double> fitted, ref Matrix<double> residuals, int starter, double ci, string type, int season, Matrix<double> exogen, Matrix<double> exogenForecast)
        {
            int N = y.RowCount, K = y.ColumnCount;
            Matrix<double> x = null;
            if (exogen != null)
            {
                if (exogenForecast == null)
                {
                    Matrix<double> unusedFitted = null, unusedResiduals = null;
                    VAR_forecast(exogen, lag, horizon, ref exogenForecast, ref unusedFitted, ref unusedResiduals, starter, ci, type, season, null, null);
                }
                x = exogen.SubMatrix(0, N, 0, exogen.ColumnCount).Stack(exogenForecast.SubMatrix(0, horizon, 0, exogen.ColumnCount));
            }
            Matrix<double> C, Y;
            Matrix<double> B = Fit(y, x, lag, lag, starter, type, season, out C, out Y);
            fitted = C * B;
            residuals = Y - fitted;
            // The forecast periods are appended and filled one at a time from the ones before.
            Matrix<double> all = y.Stack(M.Dense(horizon, K));
            for (int t = N; t < N + horizon; t++)
            {
                all.SetRow(t, B.TransposeThisAndMultiply(Vector<double>.Build.Dense(Regressors(all, x, t, lag, starter, type, season))));
            }
            forecasts = all.SubMatrix(N, horizon, 0, K);
        }

        // Fits on the first trainRows rows and returns the one-step predictions of the rest,
        // (N - trainRows) x K, from the actual lagged values. The held-out rows' explanatory
        // values come from exogenOutOfSample when given, otherwise from exogen.
        public Matrix<double> VAR_outofsample(Matrix<double> y, int lag, int trainRows, int starter, double ci, string type, int frequency, Matrix<double> exogen, Matrix<double> exogenOutOfSample)
        {
            int N = y.RowCount, K = y.ColumnCount;
            Matrix<double> x = exogen;
            if (exogen != null && exogenOutOfSample != null)
            {
                x = exogen.SubMatrix(0, trainRows, 0, exogen.ColumnCount).Stack(exogenOutOfSample.SubMatrix(0, N - trainRows, 0, exogen.ColumnCount));
            }
            Matrix<double> C, Y;
            Matrix<double> B = Fit(y.SubMatrix(0, trainRows, 0, K), x, lag, lag, starter, type, frequency, out C, out Y);
            return Design(y, x, trainRows, N, lag, starter, type, frequency) * B;
        }

        // cause[0] is the series whose being caused is tested, with C, Y_estim and Z as VAR
        // returned them. F_Res = {F, df1, df2, p}: the F test that the other series' lags drop
        // out of its equation (Granger). F_array = {chi-squared, df, p}: the Wald test that its
        // residual is uncorrelated with the others' (instantaneous). No bootstrap is done, so
        // the remaining arguments are ignored.
        public void Causality_Test(int[] cause, int K, int p, string type, Matrix<double> C, Matrix<double> Y_estim, Matrix<double> Z, ref double[] F_Res, ref double[] F_array, object bootData, object bootResiduals, int order, object bootStarter, bool boot, int bootRuns)
        {
            int c = cause[0], T = C.RowCount, m = C.ColumnCount;
            Matrix<double> y = Y_estim.SubMatrix(0, T, c, 1);
            Matrix<double> restricted = M.DenseOfColumnVectors(Enumerable.Range(0, m).Where(j => j >= K * p || j % K == c).Select(j => C.Column(j)));
            double ssr = (y - C * Solve(C, y)).FrobeniusNorm();
            double ssrRestricted = (y - restricted * Solve(restricted, y)).FrobeniusNorm();
            double df1 = m - restricted.ColumnCount, df2 = T - m;
            double F = (ssrRestricted * ssrRestricted - ssr * ssr) / df1 / (ssr * ssr / df2);
            F_Res = new[] { F, df1, df2, 1.0 - FisherSnedecor.CDF(df1, df2, F) };

            // The covariances s_cj (j != c) of Z; under normality T Cov(s_cj, s_ck) is
            // s_cc s_jk + s_cj s_ck.
            int[] o = Enumerable.Range(0, K).Where(j => j != c).ToArray();
            Vector<double> s = Vector<double>.Build.Dense(o.Length, a => Z[c, o[a]]);
            Matrix<double> V = M.Dense(o.Length, o.Length, (a, b) => Z[c, c] * Z[o[a], o[b]] + Z[c, o[a]] * Z[c, o[b]]);
            double chi = T * s.DotProduct(V.Solve(s));
            F_array = new[] { chi, o.Length, 1.0 - ChiSquared.CDF(o.Length, chi) };
        }
    }
}

namespace JALDANIA
{
    /// <summary>
    /// The same library under its second name.
    /// </summary>
    public class StatModel : PAG.StatModel
    {
    }
}
