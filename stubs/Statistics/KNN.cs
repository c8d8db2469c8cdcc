// Stand-in for the maker's k-nearest-neighbour pattern-matching library. Until the
// statistical-libraries issue fills it, each member throws NotImplementedException.
using System;
using MathNet.Numerics.LinearAlgebra;

namespace KNN
{
    public class KNN_pattern_matching
    {
        public Matrix<double> forecast;
        public Matrix<double> ofs_forecast;

        public KNN_pattern_matching(Matrix<double> data, int trainRows = 0, int[] lags = null)
        {
            throw new NotImplementedException();
        }

        public void ForecastAhead(int horizon)
        {
            throw new NotImplementedException();
        }

        public Matrix<double> ForecastAhead_scenario(int horizon, int[] exogColumns, Matrix<double> exogenForecast)
        {
            throw new NotImplementedException();
        }
    }
}
