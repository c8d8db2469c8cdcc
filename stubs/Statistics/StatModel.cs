// Stand-in for the maker's PAG/JALDANIA statistical library (VAR models and causality tests).
// Until the statistical-libraries issue fills it, each member throws NotImplementedException.
using System;
using MathNet.Numerics.LinearAlgebra;

namespace PAG
{
    public class StatModel
    {
        public void VAR(Matrix<double> y, int p, int starter, ref Matrix<double> C, ref Matrix<double>[] A, ref Matrix<double> Phi_L, ref Matrix<double> Z, ref Matrix<double> Y_estim, ref Matrix<double> U, string type, int frequency, Matrix<double> exogen)
        {
            throw new NotImplementedException();
        }

        public void VAR_select(Matrix<double> y, int lagMax, out int[] selection, out Matrix<double> criteria, int starter, string type, int season, Matrix<double> exogen)
        {
            throw new NotImplementedException();
        }

        public void VAR_forecast(Matrix<double> y, int lag, int horizon, ref Matrix<double> forecasts, ref Matrix<double> fitted, ref Matrix<double> residuals, int starter, double ci, string type, int season, Matrix<double> exogen, Matrix<double> exogenForecast)
        {
            throw new NotImplementedException();
        }

        public Matrix<double> VAR_outofsample(Matrix<double> y, int lag, int trainRows, int starter, double ci, string type, int frequency, Matrix<double> exogen, Matrix<double> exogenOutOfSample)
        {
            throw new NotImplementedException();
        }

        public void Causality_Test(int[] cause, int K, int p, string type, Matrix<double> C, Matrix<double> Y_estim, Matrix<double> Z, ref double[] F_Res, ref double[] F_array, object bootData, object bootResiduals, int order, object bootStarter, bool boot, int bootRuns)
        {
            throw new NotImplementedException();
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
