// Stand-in for the maker's support vector regression library (ML_SVR_OFS_Library): a small
// implementation written from the add-in's calls.
using System;
using System.Linq;
using BPNN;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.Statistics;

namespace ML_SVR_OFS_Library
{
    public class svr_pag
    {
        // The width of the insensitive tube, in the scaled [0, 1] units.
        private const double Epsilon = 0.001;
        private Lagged lagged;
        private Matrix<double> weights;

        // One linear epsilon-insensitive SVR per column on the lagged values of every column.
        // forecast is h x columns; errorBands is h x (2 * columns), the lower bounds (forecast -
        // 1.96 x the residual standard deviation over the training rows) in the first columns
        // and the upper bounds in the next ones. Only kernel 2 (linear) is implemented.
        public void TrainAndPredict(Matrix<double> data, int horizon, out Matrix<double> forecast, out Matrix<double> errorBands, int kernelFunction, double regularisedConstraint)
        {
            Train(data, 0, kernelFunction, regularisedConstraint);
            Matrix<double> f = forecast = lagged.Forecast(Predict, horizon, null, null);
            int k = data.ColumnCount;
            double[] band = Enumerable.Range(0, k).Select(c => 1.96 * lagged.X
                .Select((x, i) => lagged.Unscale(Predict(x)[c], c) - lagged.Unscale(lagged.Y[i][c], c)).StandardDeviation()).ToArray();
            errorBands = Matrix<double>.Build.Dense(horizon, 2 * k, (r, c) => f[r, c % k] + (c < k ? -band[c] : band[c - k]));
        }

        // Uses the models of the last TrainAndPredict.
        public Matrix<double> ForecastAhead_scenario(int horizon, int[] exogColumns, Matrix<double> exogenForecast)
        {
            return lagged.Forecast(Predict, horizon, exogColumns, exogenForecast);
        }

        internal Matrix<double> Train(Matrix<double> data, int trainRows, int kernelFunction, double C)
        {
            if (kernelFunction != 2)
            {
                throw new NotSupportedException("Only the linear kernel (2) is implemented.");
            }
            lagged = new Lagged(data, trainRows, null);
            Matrix<double> x = Lagged.WithBias(Matrix<double>.Build.DenseOfRowArrays(lagged.X));
            Matrix<double> y = Matrix<double>.Build.DenseOfRowArrays(lagged.Y);
            weights = Solve(x, y, C);
            return lagged.HeldOut(Predict);
        }

        // ADMM for min 0.5 |w|^2 + C sum max(0, |x.w + b - y| - Epsilon), the bias b (the weight
        // of x's last, constant column) unpenalised; r stands for the residuals x.w - y. Each
        // column of y is its own problem; they are solved side by side.
        private static Matrix<double> Solve(Matrix<double> x, Matrix<double> y, double C)
        {
            Matrix<double> penalty = Matrix<double>.Build.DenseDiagonal(x.ColumnCount, x.ColumnCount, 1);
            penalty[x.ColumnCount - 1, x.ColumnCount - 1] = 0;
            double rho = 100 * C;
            Matrix<double> project = (penalty + x.TransposeThisAndMultiply(x) * rho).Cholesky().Solve(x.Transpose() * rho);
            Matrix<double> w = null, r = y * 0, u = y * 0;
            for (int i = 0; i < 3000; i++)
            {
                w = project * (r + y - u);
                Matrix<double> fit = x * w - y, previous = r;
                r = (fit + u).Map(v => Math.Abs(v) <= Epsilon ? v : Math.Sign(v) * Math.Max(Epsilon, Math.Abs(v) - C / rho));
                u += fit - r;
                if ((fit - r).InfinityNorm() + (r - previous).InfinityNorm() < 1e-6)
                {
                    break;
                }
            }
            return w;
        }

        private double[] Predict(double[] input)
        {
            return (Lagged.WithBias(input) * weights).ToArray();
        }
    }

    // The held-out comparison: svr_pag's linear SVR trained on the first trainRows rows. theta
    // and testY are the actual held-out rows, svrUnscaled their one-step-ahead predictions, both
    // (N - trainRows) x columns. nbNode, noTrees and option are unused.
    public class svr_jaldania
    {
        public void Pred_outofSample(Matrix<double> data, out Matrix<double> theta, int trainRows, int nbNode, out Matrix<double> svrUnscaled, out Matrix<double> testY, int noTrees, double C, int option)
        {
            svrUnscaled = new svr_pag().Train(data, trainRows, 2, C);
            theta = testY = data.SubMatrix(trainRows, data.RowCount - trainRows, 0, data.ColumnCount);
        }
    }
}
