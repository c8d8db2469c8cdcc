// Stand-in for the maker's model-comparison library: a small implementation written from the
// add-in's calls.
using System;
using System.Linq;
using MathNet.Numerics.LinearAlgebra;

namespace AutoSelection
{
    public class Auto_Selection
    {
        // Scores each model's held-out predictions against the actual rows, over the rows and
        // columns they share. rsquare (R^2 = 1 - SSres / SStot, pooled over the columns) and
        // secondaryScore (root-mean-square error) are in the order VAR/ARIMA, BPNN, SVR, KNN;
        // rindex and secondaryIndex list the model numbers 1-4 best first. Returns the number
        // of the model with the highest R^2.
        public int auto_comparison(Matrix<double> theta, Matrix<double> varOrArima, Matrix<double> ann, Matrix<double> svr, Matrix<double> knn, out double[] rsquare, out int[] rindex, out double[] secondaryScore, out int[] secondaryIndex)
        {
            Matrix<double>[] models = { varOrArima, ann, svr, knn };
            rsquare = new double[4];
            secondaryScore = new double[4];
            for (int m = 0; m < 4; m++)
            {
                int rows = Math.Min(theta.RowCount, models[m].RowCount), cols = Math.Min(theta.ColumnCount, models[m].ColumnCount);
                Matrix<double> actual = theta.SubMatrix(0, rows, 0, cols);
                double ssRes = Math.Pow((actual - models[m].SubMatrix(0, rows, 0, cols)).FrobeniusNorm(), 2);
                double ssTot = actual.EnumerateColumns().Sum(c => Math.Pow((c - c.Average()).L2Norm(), 2));
                rsquare[m] = 1 - ssRes / ssTot;
                secondaryScore[m] = Math.Sqrt(ssRes / (rows * cols));
            }
            double[] r = rsquare, e = secondaryScore;
            rindex = Enumerable.Range(1, 4).OrderByDescending(m => r[m - 1]).ToArray();
            secondaryIndex = Enumerable.Range(1, 4).OrderBy(m => e[m - 1]).ToArray();
            return rindex[0];
        }
    }
}
