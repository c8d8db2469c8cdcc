// Stand-in for the maker's ARIMA library: a small implementation written from the add-in's
// calls, on MathNet.Numerics.
//
// It fits ARIMA(p, d, q) with p, q <= 2 and d <= 1, plus a constant (the mean of the series,
// or of its differences when d = 1), by conditional sum of squares minimised with MathNet's
// Nelder-Mead simplex, and picks the orders by AIC. Every candidate conditions on the first
// Start values and is scored on the one-step errors of the same later values, so their AICs
// compare across d.
using System;
using System.Linq;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.Optimization;

namespace ARIMA
{
    public class ARIMA
    {
        private const int Start = 3;

        // The orders and the parameters {mu, phi_1..phi_p, theta_1..theta_q}.
        private class Model
        {
            public int P, D, Q;
            public Vector<double> Par;
            public double Sigma2, Aic;
        }

        private static double W(double[] y, int t, int d)
        {
            return d == 0 ? y[t] : y[t] - y[t - 1];
        }

        // The prediction of w_t from w_t - mu = sum phi_i (w_{t-i} - mu) + e_t + sum theta_j e_{t-j}.
        private static double Predict(double[] y, double[] e, int t, Model m)
        {
            double w = m.Par[0];
            for (int i = 1; i <= m.P; i++)
            {
                w += m.Par[i] * (W(y, t - i, m.D) - m.Par[0]);
            }
            for (int j = 1; j <= m.Q; j++)
            {
                w += m.Par[m.P + j] * e[t - j];
            }
            return w;
        }

        // The one-step errors of y from Start on (zero before), from the actual past values.
        private static double[] Errors(double[] y, Model m)
        {
            double[] e = new double[y.Length];
            for (int t = Start; t < y.Length; t++)
            {
                e[t] = W(y, t, m.D) - Predict(y, e, t, m);
            }
            return e;
        }

        // Whether 1 - a1 B - a2 B^2 has its roots outside the unit circle.
        private static bool Stable(double a1, double a2)
        {
            return Math.Abs(a2) < 1 && a1 + a2 < 1 && a2 - a1 < 1;
        }

        private static Model Fit(double[] y, int p, int d, int q)
        {
            Model m = new Model { P = p, D = d, Q = q };
            double[] w = Enumerable.Range(Start, y.Length - Start).Select(t => W(y, t, d)).ToArray();
            double mean = w.Average(), sd = Math.Sqrt(w.Sum(v => (v - mean) * (v - mean)) / w.Length);
            Vector<double> guess = Vector<double>.Build.Dense(1 + p + q, i => i == 0 ? mean : 0.0);
            Vector<double> step = Vector<double>.Build.Dense(1 + p + q, i => i == 0 ? 0.5 * sd + 1e-6 : 0.1);
            // The objective keeps the best point it has seen, so that a run that stops at the
            // iteration limit still leaves a usable fit.
            double best = double.MaxValue;
            m.Par = guess;
            Func<Vector<double>, double> css = v =>
            {
                Model trial = new Model { P = p, D = d, Q = q, Par = v };
                if (!Stable(p > 0 ? v[1] : 0, p > 1 ? v[2] : 0) || !Stable(q > 0 ? -v[p + 1] : 0, q > 1 ? -v[p + 2] : 0))
                {
                    return 1e100;
                }
                double ssr = Errors(y, trial).Sum(e => e * e);
                if (ssr < best)
                {
                    best = ssr;
                    m.Par = v.Clone();
                }
                return ssr;
            };
            try
            {
                NelderMeadSimplex.Minimum(ObjectiveFunction.Value(css), guess, step, 1e-8, 2000);
            }
            catch (MaximumIterationsException)
            {
            }
            int n = w.Length, k = 1 + p + q;
            m.Sigma2 = best / (n - k);
            m.Aic = n * Math.Log(best / n) + 2 * (k + 1);
            return m;
        }

        private static Model Select(double[] y)
        {
            Model best = null;
            for (int d = 0; d <= 1; d++)
            {
                for (int p = 0; p <= 2; p++)
                {
                    for (int q = 0; q <= 2; q++)
                    {
                        Model m = Fit(y, p, d, q);
                        if (best == null || m.Aic < best.Aic)
                        {
                            best = m;
                        }
                    }
                }
            }
            return best;
        }

        // Fits on the first trainRows values; returns the one-step predictions of the rest.
        public Vector<double> ARIMA_out_of_sample(double[] series, int trainRows)
        {
            Model m = Select(series.Take(trainRows).ToArray());
            double[] e = Errors(series, m);
            return Vector<double>.Build.Dense(series.Length - trainRows, i => series[trainRows + i] - e[trainRows + i]);
        }

        // Fits on the whole series and forecasts horizon steps past its end; standardErrors[h]
        // is the standard error of step h + 1, sigma * sqrt(psi_0^2 + ... + psi_h^2).
        public Vector<double> Forecast(double[] series, int horizon, out Vector<double> standardErrors)
        {
            Model m = Select(series);
            int n = series.Length;
            double[] y = series.Concat(new double[horizon]).ToArray();
            double[] e = Errors(series, m).Concat(new double[horizon]).ToArray();
            for (int t = n; t < n + horizon; t++)
            {
                y[t] = Predict(y, e, t, m) + (m.D == 1 ? y[t - 1] : 0.0);
            }

            // The psi-weights of y, whose autoregressive side is phi(B) (1 - B)^d.
            double[] a = new double[4];
            for (int i = 1; i <= m.P; i++)
            {
                a[i] += m.Par[i];
                a[i + 1] -= m.D * m.Par[i];
            }
            a[1] += m.D;
            double[] psi = new double[horizon];
            double sum = 0;
            standardErrors = Vector<double>.Build.Dense(horizon);
            for (int j = 0; j < horizon; j++)
            {
                psi[j] = j == 0 ? 1.0 : (j <= m.Q ? m.Par[m.P + j] : 0.0);
                for (int i = 1; i <= Math.Min(j, 3); i++)
                {
                    psi[j] += a[i] * psi[j - i];
                }
                sum += psi[j] * psi[j];
                standardErrors[j] = Math.Sqrt(m.Sigma2 * sum);
            }
            return Vector<double>.Build.Dense(horizon, h => y[n + h]);
        }
    }
}
