// Stand-in for the maker's ARIMA library. Until the statistical-libraries issue fills it, each
// member throws NotImplementedException.
using System;
using MathNet.Numerics.LinearAlgebra;

namespace ARIMA
{
    public class ARIMA
    {
        public Vector<double> ARIMA_out_of_sample(double[] series, int trainRows)
        {
            throw new NotImplementedException();
        }
    }
}
