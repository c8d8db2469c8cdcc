// Stand-in for the maker's back-propagation neural network library: a small implementation
// written from the add-in's calls. It also holds Lagged, the scaling and lag-building that
// the KNN and SVR stand-ins share.
using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Numerics.LinearAlgebra;

namespace BPNN
{
    public class ComputeNeuralNet
    {
        // Held-out predictions of rows trainRows..N-1, (N - trainRows) x columns, filled by
        // ForecastAhead when trainRows is given.
        public Matrix<double> unscaled_predictions;

        private const int Hidden = 8, Epochs = 2000;
        private const double Rate = 0.5, Momentum = 0.9;
        private readonly Lagged lagged;
        private readonly Matrix<double> w1, w2;

        // One hidden layer of sigmoid units and a linear output layer, trained by batch
        // back-propagation with momentum on the first trainRows rows (all rows when 0). lags are
        // the lags whose values are the inputs (default 1, 2, 3). The horizon is accepted for
        // the callers; ForecastAhead takes its own.
        public ComputeNeuralNet(Matrix<double> data, int horizon = 1, int[] lags = null, int trainRows = 0)
        {
            lagged = new Lagged(data, trainRows, lags);
            Matrix<double> x = Lagged.WithBias(Matrix<double>.Build.DenseOfRowArrays(lagged.X));
            Matrix<double> y = Matrix<double>.Build.DenseOfRowArrays(lagged.Y);
            Random random = new Random(1);
            w1 = Matrix<double>.Build.Dense(x.ColumnCount, Hidden, (i, j) => random.NextDouble() - 0.5);
            w2 = Matrix<double>.Build.Dense(Hidden + 1, y.ColumnCount, (i, j) => random.NextDouble() - 0.5);
            Matrix<double> v1 = w1 * 0, v2 = w2 * 0;
            double step = Rate / x.RowCount;
            for (int epoch = 0; epoch < Epochs; epoch++)
            {
                Matrix<double> h = (x * w1).Map(Sigmoid);
                Matrix<double> hb = Lagged.WithBias(h);
                Matrix<double> e = hb * w2 - y;
                Matrix<double> d = e.TransposeAndMultiply(w2.SubMatrix(0, Hidden, 0, y.ColumnCount)).PointwiseMultiply(h.Map(v => v * (1 - v)));
                v2 = v2 * Momentum - hb.TransposeThisAndMultiply(e) * step;
                v1 = v1 * Momentum - x.TransposeThisAndMultiply(d) * step;
                w2.Add(v2, w2);
                w1.Add(v1, w1);
            }
        }

        // The h x columns forecast after the last row, each step fed back as input.
        public Matrix<double> ForecastAhead(int horizon)
        {
            unscaled_predictions = lagged.HeldOut(Predict);
            return lagged.Forecast(Predict, horizon, null, null);
        }

        public Matrix<double> ForecastAhead_scenario(int horizon, int[] exogColumns, Matrix<double> exogenForecast)
        {
            return lagged.Forecast(Predict, horizon, exogColumns, exogenForecast);
        }

        private static double Sigmoid(double v)
        {
            return 1 / (1 + Math.Exp(-v));
        }

        private double[] Predict(double[] input)
        {
            return (Lagged.WithBias((Lagged.WithBias(input) * w1).Map(Sigmoid)) * w2).ToArray();
        }
    }

    // Scales each column to [0, 1] over the training rows, builds the patterns (X: the values
    // of every column at t - lag, for each lag; Y: row t) and runs a one-step-ahead model
    // recursively or over the held-out rows, answering in the data's units.
    internal class Lagged
    {
        public readonly double[][] X, Y;
        private readonly int[] lags;
        private readonly int train;
        private readonly double[] min, range;
        private readonly List<double[]> scaled;

        public Lagged(Matrix<double> data, int trainRows, int[] lags)
        {
            this.lags = lags ?? new[] { 1, 2, 3 };
            train = trainRows > 0 && trainRows < data.RowCount ? trainRows : data.RowCount;
            min = Enumerable.Range(0, data.ColumnCount).Select(c => data.Column(c, 0, train).Minimum()).ToArray();
            range = Enumerable.Range(0, data.ColumnCount).Select(c => Math.Max(data.Column(c, 0, train).Maximum() - min[c], 1e-12)).ToArray();
            scaled = data.EnumerateRows().Select(Scale).ToList();
            int first = this.lags.Max();
            if (train - first < 2)
            {
                throw new ArgumentException("Too few rows for the lags.");
            }
            X = Enumerable.Range(first, train - first).Select(t => Input(scaled, t)).ToArray();
            Y = scaled.GetRange(first, train - first).ToArray();
        }

        public static Matrix<double> WithBias(Matrix<double> m)
        {
            return m.Append(Matrix<double>.Build.Dense(m.RowCount, 1, 1.0));
        }

        public static Vector<double> WithBias(IEnumerable<double> input)
        {
            return Vector<double>.Build.DenseOfEnumerable(input.Append(1.0));
        }

        public double Unscale(double v, int column)
        {
            return min[column] + range[column] * v;
        }

        // h x columns; the columns in exogColumns take exogenForecast's values at each step.
        public Matrix<double> Forecast(Func<double[], double[]> predict, int horizon, int[] exogColumns, Matrix<double> exogenForecast)
        {
            List<double[]> rows = new List<double[]>(scaled);
            Matrix<double> result = Matrix<double>.Build.Dense(horizon, min.Length);
            for (int s = 0; s < horizon; s++)
            {
                double[] p = predict(Input(rows, rows.Count));
                for (int c = 0; c < p.Length; c++)
                {
                    result[s, c] = Unscale(p[c], c);
                }
                for (int j = 0; exogColumns != null && j < exogColumns.Length; j++)
                {
                    result[s, exogColumns[j]] = exogenForecast[s, j];
                }
                rows.Add(Scale(result.Row(s)));
            }
            return result;
        }

        // One-step-ahead predictions of the held-out rows from their actual lagged values,
        // or null when every row was used for training.
        public Matrix<double> HeldOut(Func<double[], double[]> predict)
        {
            if (train == scaled.Count)
            {
                return null;
            }
            return Matrix<double>.Build.DenseOfRowArrays(Enumerable.Range(train, scaled.Count - train)
                .Select(t => predict(Input(scaled, t)).Select(Unscale).ToArray()));
        }

        private double[] Input(List<double[]> rows, int t)
        {
            return lags.SelectMany(l => rows[t - l]).ToArray();
        }

        private double[] Scale(Vector<double> row)
        {
            return row.Select((v, c) => (v - min[c]) / range[c]).ToArray();
        }
    }
}
