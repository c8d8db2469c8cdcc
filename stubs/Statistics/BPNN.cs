// Stand-in for the maker's back-propagation neural network library. Until the
// statistical-libraries issue fills it, each member throws NotImplementedException.
using System;
using MathNet.Numerics.LinearAlgebra;

namespace BPNN
{
    public class ComputeNeuralNet
    {
        public Matrix<double> unscaled_predictions;

        public ComputeNeuralNet(Matrix<double> data, int horizon = 1, int[] lags = null)
        {
            throw new NotImplementedException();
        }

        public Matrix<double> ForecastAhead(int horizon)
        {
            throw new NotImplementedException();
        }

        public Matrix<double> ForecastAhead_scenario(int horizon, int[] exogColumns, Matrix<double> exogenForecast)
        {
            throw new NotImplementedException();
        }
    }
}
