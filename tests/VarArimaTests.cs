/*
 * These tests check the VAR and ARIMA routines against synthetic series whose structure is known.
 * Simulate draws a seeded vector autoregression, and Var wraps the estimator's long list of ref
 * parameters. The tests assert recovered coefficients, lag selection, causality p-values, forecast
 * values and shapes, and ARIMA accuracy. Fixed seeds make every random series, and so every
 * assertion, repeat exactly.
 */
using System;
using System.Linq;
using MathNet.Numerics.LinearAlgebra;
using Xunit;

namespace AutoStat.Tests
{
    public class VarArimaTests
    {
        private static readonly MatrixBuilder<double> M = Matrix<double>.Build;

        private static double Normal(Random r)
        {
            // This is the Box–Muller transform from two uniform draws to one standard normal. 1 -
            // NextDouble lies in (0, 1], so Log never receives zero.
            return Math.Sqrt(-2 * Math.Log(1 - r.NextDouble())) * Math.Cos(2 * Math.PI * r.NextDouble());
        }

        // y_t = c + A_1 y_{t-1} + ... + A_p y_{t-p} + e_t, after 50 discarded periods.
        private static Matrix<double> Simulate(int n, int seed, double[] c, params double[][,] a)
        {
            Random r = new Random(seed);
            // Rows start at zero, and the first a.Length rows stay zero as the starting values.
            Matrix<double> y = M.Dense(n + 50, c.Length);
            // Starting at t = p keeps every lagged row index at zero or above. For p = 2, t begins
            // at 2 and reads rows 1 and 0.
            for (int t = a.Length; t < n + 50; t++)
            {
                // Each component gets its own constant plus independent unit-variance noise.
                Vector<double> v = Vector<double>.Build.Dense(c.Length, j => c[j] + Normal(r));
                for (int i = 0; i < a.Length; i++)
                {
                    v += M.DenseOfArray(a[i]) * y.Row(t - 1 - i);
                }
                y.SetRow(t, v);
            }
            // The 50 burn-in rows are dropped so the zero start fades out, and exactly n rows are
            // returned.
            return y.SubMatrix(50, n, 0, c.Length);
        }

        private static void Var(Matrix<double> y, int p, out Matrix<double> C, out Matrix<double>[] A, out Matrix<double> Z, out Matrix<double> Ye, out Matrix<double> U)
        {
            // The chained assignment gives every ref and out argument a value before the call, as
            // C# requires.
            Matrix<double> Phi = C = Z = Ye = U = M.Dense(1, 1);
            A = new Matrix<double>[0];
            new JALDANIA.StatModel().VAR(y, p, 1, ref C, ref A, ref Phi, ref Z, ref Ye, ref U, "constant", 1, null);
        }

        [Fact]
        public void VarRecoversTheCoefficientsAndSelectsTheLag()
        {
            double[,] a1 = { { 0.5, 0.1 }, { 0.2, 0.3 } };
            Var(Simulate(400, 1, new[] { 1.0, -1.0 }, a1), 1, out Matrix<double> C, out Matrix<double>[] A, out _, out Matrix<double> Ye, out Matrix<double> U);
            Assert.True((A[0] - M.DenseOfArray(a1)).Enumerate().All(x => Math.Abs(x) < 0.1), A[0].ToString());
            // 399 is 400 observations less the one lag that VAR uses.
            Assert.Equal(new[] { 399, 2, 399, 2, 399, 3 }, new[] { Ye.RowCount, Ye.ColumnCount, U.RowCount, U.ColumnCount, C.RowCount, C.ColumnCount });

            // This series is generated with two lag matrices, so the selector should pick order 2.
            Matrix<double> y2 = Simulate(400, 2, new[] { 0.0, 0.0 }, new double[,] { { 0.4, 0.1 }, { 0.0, 0.3 } }, new double[,] { { -0.4, 0.0 }, { 0.1, 0.3 } });
            new PAG.StatModel().VAR_select(y2, 0, out int[] selection, out Matrix<double> criteria, 1, "constant", 1, null);
            // The first selection entry is expected to be the true order, and the criteria table
            // is expected to have four rows.
            Assert.Equal(2, selection[0]);
            Assert.Equal(4, criteria.RowCount);
        }

        [Fact]
        public void CausalityTestFindsWhichSeriesIsDriven()
        {
            // Column 0 (x) drives column 1 (y) through its lag; nothing drives x.
            Var(Simulate(300, 3, new[] { 0.0, 0.0 }, new double[,] { { 0.5, 0.0 }, { 0.5, 0.3 } }), 1, out Matrix<double> C, out _, out Matrix<double> Z, out Matrix<double> Ye, out _);
            double[] caused = null, causedInst = null, notCaused = null, notCausedInst = null;
            JALDANIA.StatModel stat = new JALDANIA.StatModel();
            // Series 1 is driven by series 0's lag, so this call is expected to reject
            // non-causality. Index 3 of the result is the p-value checked below.
            stat.Causality_Test(new[] { 1 }, 2, 1, "constant", C, Ye, Z, ref caused, ref causedInst, null, null, 1, null, false, 100);
            stat.Causality_Test(new[] { 0 }, 2, 1, "constant", C, Ye, Z, ref notCaused, ref notCausedInst, null, null, 1, null, false, 100);
            Assert.True(caused[3] < 0.05, "p = " + caused[3]);
            Assert.True(notCaused[3] > 0.05, "p = " + notCaused[3]);
            Assert.Equal(new[] { 4, 3 }, new[] { caused.Length, causedInst.Length });
        }

        [Fact]
        public void ForecastContinuesATrendAndOutOfSampleHasTheHeldOutShape()
        {
            // The columns are exact lines, 2 + 0.5t and 10 - 0.3t, so a model with a trend term
            // should extend them without error. At h = 0, t = 40 gives 22 and -2.
            Matrix<double> y = M.Dense(40, 2, (t, j) => j == 0 ? 2 + 0.5 * t : 10 - 0.3 * t);
            // forecasts is allocated as 5×5, but the assertion expects the call to return a 5×2
            // matrix in its place.
            Matrix<double> forecasts = M.Dense(5, 5), fitted = M.Dense(40, 2), residuals = M.Dense(40, 2);
            new PAG.StatModel().VAR_forecast(y, 1, 5, ref forecasts, ref fitted, ref residuals, 1, 0.95, "trend", 1, null, null);
            Assert.Equal(new[] { 5, 2 }, new[] { forecasts.RowCount, forecasts.ColumnCount });
            Assert.True((forecasts - M.Dense(5, 2, (h, j) => j == 0 ? 2 + 0.5 * (40 + h) : 10 - 0.3 * (40 + h))).Enumerate().All(x => Math.Abs(x) < 1e-6), forecasts.ToString());

            Matrix<double> y2 = Simulate(100, 4, new[] { 1.0, 2.0 }, new double[,] { { 0.5, 0.1 }, { 0.2, 0.3 } });
            Matrix<double> exog = M.Dense(100, 1, (t, j) => Math.Sin(t));
            // The fit uses the first 90 rows, and the exogenous rows 90 to 99 are supplied for the
            // 10 held-out periods.
            Matrix<double> predicted = new JALDANIA.StatModel().VAR_outofsample(y2, 1, 90, 2, 0.95, "both", 4, exog, exog.SubMatrix(90, 10, 0, 1));
            Assert.Equal(new[] { 10, 2 }, new[] { predicted.RowCount, predicted.ColumnCount });
        }

        [Fact]
        public void ArimaPredictsAnAr1AndItsForecastErrorsGrow()
        {
            Random r = new Random(5);
            double[] x = new double[300];
            for (int t = 1; t < 300; t++)
            {
                x[t] = 0.7 * x[t - 1] + Normal(r);
            }
            // Shifting by 10 gives an AR(1) with coefficient 0.7 and mean 10.
            double[] series = x.Select(v => v + 10).ToArray();
            ARIMA.ARIMA arima = new ARIMA.ARIMA();
            Vector<double> predicted = arima.ARIMA_out_of_sample(series, 270);
            Assert.Equal(30, predicted.Count);
            // Each prediction is compared with the one-step conditional mean. For i = 0, the value
            // at t = 270 is checked against 10 + 0.7·x[269].
            double error = Enumerable.Range(0, 30).Average(i => Math.Abs(predicted[i] - (10 + 0.7 * x[269 + i])));
            Assert.True(error < 0.15, "mean difference " + error);

            arima.Forecast(series, 6, out Vector<double> se);
            // Forecast uncertainty should widen with the horizon, so the standard errors must rise
            // strictly from step 0 to step 5.
            Assert.True(Enumerable.Range(1, 5).All(h => se[h] > se[h - 1]), se.ToString());
        }
    }
}
