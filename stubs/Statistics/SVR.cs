// Stand-in for the maker's support vector regression library (ML_SVR_OFS_Library). Until the
// statistical-libraries issue fills it, each member throws NotImplementedException.
using System;
using MathNet.Numerics.LinearAlgebra;

namespace ML_SVR_OFS_Library
{
    public class svr_pag
    {
        public void TrainAndPredict(Matrix<double> data, int horizon, out Matrix<double> forecast, out Matrix<double> errorBands, int kernelFunction, double regularisedConstraint)
        {
            throw new NotImplementedException();
        }

        public Matrix<double> ForecastAhead_scenario(int horizon, int[] exogColumns, Matrix<double> exogenForecast)
        {
            throw new NotImplementedException();
        }
    }

    public class svr_jaldania
    {
        public void Pred_outofSample(Matrix<double> data, out Matrix<double> theta, int trainRows, int nbNode, out Matrix<double> svrUnscaled, out Matrix<double> testY, int noTrees, double C, int option)
        {
            throw new NotImplementedException();
        }
    }
}
