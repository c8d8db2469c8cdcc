// Stand-in for the maker's model-comparison library. Until the statistical-libraries issue
// fills it, each member throws NotImplementedException.
using System;
using MathNet.Numerics.LinearAlgebra;

namespace AutoSelection
{
    public class Auto_Selection
    {
        public int auto_comparison(Matrix<double> theta, Matrix<double> varOrArima, Matrix<double> ann, Matrix<double> svr, Matrix<double> knn, out double[] rsquare, out int[] rindex, out double[] secondaryScore, out int[] secondaryIndex)
        {
            throw new NotImplementedException();
        }
    }
}
