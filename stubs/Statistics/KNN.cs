// Stand-in for the maker's k-nearest-neighbour pattern-matching library: a small implementation
// written from the add-in's calls.
using System.Linq;
using BPNN;
using MathNet.Numerics;
using MathNet.Numerics.LinearAlgebra;

namespace KNN
{
    public class KNN_pattern_matching
    {
        // The h x columns forecast after the last row, filled by ForecastAhead.
        public Matrix<double> forecast;
        // Held-out predictions of rows trainRows..N-1, (N - trainRows) x columns, filled by
        // ForecastAhead when trainRows is given.
        public Matrix<double> ofs_forecast;

        private const int K = 3;
        private readonly Lagged lagged;

        // The past patterns are those of the first trainRows rows (all rows when 0).
        public KNN_pattern_matching(Matrix<double> data, int trainRows = 0, int[] lags = null)
        {
            lagged = new Lagged(data, trainRows, lags);
        }

        public void ForecastAhead(int horizon)
        {
            forecast = lagged.Forecast(Predict, horizon, null, null);
            ofs_forecast = lagged.HeldOut(Predict);
        }

        public Matrix<double> ForecastAhead_scenario(int horizon, int[] exogColumns, Matrix<double> exogenForecast)
        {
            return lagged.Forecast(Predict, horizon, exogColumns, exogenForecast);
        }

        // The mean of what followed the K past patterns nearest (Euclidean) to the input.
        private double[] Predict(double[] input)
        {
            int[] nearest = Enumerable.Range(0, lagged.X.Length).OrderBy(i => Distance.Euclidean(lagged.X[i], input)).Take(K).ToArray();
            return Enumerable.Range(0, lagged.Y[0].Length).Select(c => nearest.Average(i => lagged.Y[i][c])).ToArray();
        }
    }
}
