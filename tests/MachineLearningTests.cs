/*
 * Checks the forecasting models, the SVR library classes and the automatic model comparison
 * directly on MathNet matrices, without Excel. Series builds repeatable noisy two-column data, and
 * Close compares matrices element by element within a tolerance. The tests cover multi-step
 * forecasts, held-out predictions that depend only on the training rows, scenario forecasts with
 * one column given, and the ranking that auto_comparison returns.
 */
using System;
using System.Linq;
using MathNet.Numerics.LinearAlgebra;
using Xunit;

namespace AutoStat.Tests
{
    public class MachineLearningTests
    {
        // Two columns with a little seeded noise: a sine of period 12 around 50, and either a
        // cosine of period 6 around 20 or the linear trend 100 + 2t.
        private static Matrix<double> Series(int rows, bool trend)
        {
            // A new Random(5) on each call makes the same arguments give the same matrix. The
            // noise lies within ±0.1.
            Random random = new Random(5);
            return Matrix<double>.Build.Dense(rows, 2, (t, c) => (c == 0 ? 50 + 10 * Math.Sin(Math.PI * t / 6) : trend ? 100 + 2 * t : 20 + 5 * Math.Cos(Math.PI * t / 3)) + 0.2 * (random.NextDouble() - 0.5));
        }

        private static void Close(Matrix<double> expected, Matrix<double> actual, double tolerance)
        {
            Assert.Equal(expected.RowCount, actual.RowCount);
            Assert.Equal(expected.ColumnCount, actual.ColumnCount);
            // The actual matrix is printed as the failure message.
            Assert.True((expected - actual).Enumerate().All(d => Math.Abs(d) <= tolerance), actual.ToString());
        }

        [Fact]
        public void ModelsForecastCleanSeriesAhead()
        {
            // 96 rows of history and a horizon of 6.
            const int n = 96, h = 6;
            Matrix<double> periodic = Series(n + h, false), trend = Series(n + h, true);
            // The first n rows train the models, and the last h rows are the truth the forecasts
            // are compared with.
            Matrix<double> history = periodic.SubMatrix(0, n, 0, 2), future = periodic.SubMatrix(n, h, 0, 2);

            // A tolerance of 0.5 is well above the ±0.1 noise but well below the swings of the
            // sine and cosine.
            Close(future, new BPNN.ComputeNeuralNet(history, h, null).ForecastAhead(h), 0.5);
            KNN.KNN_pattern_matching knn = new KNN.KNN_pattern_matching(history);
            // KNN keeps its forecast in the forecast field rather than returning it.
            knn.ForecastAhead(h);
            Close(future, knn.forecast, 0.5);

            Matrix<double> forecast, bands;
            // SVR is checked on the series with the linear trend.
            new ML_SVR_OFS_Library.svr_pag().TrainAndPredict(trend.SubMatrix(0, n, 0, 2), h, out forecast, out bands, 2, 10);
            Close(trend.SubMatrix(n, h, 0, 2), forecast, 0.5);
            // The lower bounds come first, then the upper ones, centred on the forecast.
            Close(forecast, (bands.SubMatrix(0, h, 0, 2) + bands.SubMatrix(0, h, 2, 2)) / 2, 1e-9);
            // Every band has positive width, with each upper bound above its lower bound.
            Assert.True((bands.SubMatrix(0, h, 2, 2) - bands.SubMatrix(0, h, 0, 2)).Enumerate().All(w => w > 0));
        }

        [Fact]
        public void HeldOutPredictionsUseOnlyTheLeadingRows()
        {
            // 54 training rows leave the last 6 as held-out targets.
            const int n = 60, trainRows = 54;
            Matrix<double> data = Series(n, false);
            Func<Matrix<double>, Matrix<double>>[] models =
            {
                d => { BPNN.ComputeNeuralNet m = new BPNN.ComputeNeuralNet(d, trainRows: trainRows); m.ForecastAhead(10); return m.unscaled_predictions; },
                d => { KNN.KNN_pattern_matching m = new KNN.KNN_pattern_matching(d, trainRows, null); m.ForecastAhead(10); return m.ofs_forecast; },
                d =>
                {
                    Matrix<double> theta, predicted, testY;
                    new ML_SVR_OFS_Library.svr_jaldania().Pred_outofSample(d, out theta, trainRows, 10, out predicted, out testY, 2, 10, -1);
                    // theta returns the held-out actual rows.
                    Assert.Equal(d.SubMatrix(trainRows, n - trainRows, 0, 2), theta);
                    return predicted;
                },
            };
            // The last row is only ever a target, so changing it must not move any prediction.
            Matrix<double> changed = data.Clone();
            // Moving the last target by 100 would shift any prediction that read it far beyond
            // 1e-9.
            changed[n - 1, 0] += 100;
            foreach (Func<Matrix<double>, Matrix<double>> model in models)
            {
                Matrix<double> predicted = model(data);
                // Each of the 6 held-out rows is predicted within 0.5.
                Close(data.SubMatrix(trainRows, n - trainRows, 0, 2), predicted, 0.5);
                Close(predicted, model(changed), 1e-9);
            }
        }

        [Fact]
        public void ScenarioForecastsTakeTheGivenColumn()
        {
            const int h = 5;
            // The given values are 300, 310, 320, 330 and 340, far from the trend column's own
            // path.
            Matrix<double> data = Series(72, true), given = Matrix<double>.Build.Dense(h, 1, (i, j) => 300 + 10 * i);
            // Column 1, the trend, is the one held to the given values.
            int[] exogColumns = { 1 };
            Matrix<double> forecast, bands;
            ML_SVR_OFS_Library.svr_pag svr = new ML_SVR_OFS_Library.svr_pag();
            // svr is trained once here, giving the plain forecast compared at the end and the
            // model used by its scenario call.
            svr.TrainAndPredict(data, h, out forecast, out bands, 2, 10);
            Matrix<double>[] scenarios =
            {
                new BPNN.ComputeNeuralNet(data).ForecastAhead_scenario(h, exogColumns, given),
                svr.ForecastAhead_scenario(h, exogColumns, given),
                new KNN.KNN_pattern_matching(data).ForecastAhead_scenario(h, exogColumns, given),
            };
            foreach (Matrix<double> scenario in scenarios)
            {
                Assert.Equal(2, scenario.ColumnCount);
                // The given column must appear unchanged as column 1 of each scenario.
                Assert.Equal(given.Column(0), scenario.Column(1));
            }
            // Given the model's own forecast of that column, the scenario is the plain forecast.
            Close(forecast, svr.ForecastAhead_scenario(h, exogColumns, forecast.SubMatrix(0, h, 1, 1)), 1e-9);
        }

        [Fact]
        public void AutoComparisonPicksAndRanksTheModels()
        {
            Matrix<double> actual = Series(6, false);
            double[] rsquare, rmse;
            int[] rindex, rmseIndex;
            // The four candidates are actual shifted by 0.4, 0.1, 0 and 0.2. The exact one is best
            // and is returned as 3 (counted from 1). A constant shift of d gives an RMSE of d,
            // which ranks them 3, 2, 4, 1 by both measures.
            int best = new AutoSelection.Auto_Selection().auto_comparison(actual, actual + 0.4, actual + 0.1, actual, actual + 0.2, out rsquare, out rindex, out rmse, out rmseIndex);
            Assert.Equal(3, best);
            Assert.Equal(new[] { 3, 2, 4, 1 }, rindex);
            Assert.Equal(new[] { 3, 2, 4, 1 }, rmseIndex);
            Assert.Equal(1, rsquare[2], 12);
            Assert.Equal(new[] { 0.4, 0.1, 0, 0.2 }, rmse.Select(v => Math.Round(v, 9)));

            // A single ARIMA column equal to the first actual column is scored on that column.
            best = new AutoSelection.Auto_Selection().auto_comparison(actual, actual.SubMatrix(0, 6, 0, 1), actual + 0.1, actual - 0.1, actual * 1.1, out rsquare, out rindex, out rmse, out rmseIndex);
            // The single column equals actual's first column, so it scores an R² of 1 and wins
            // over the shifted and scaled candidates.
            Assert.Equal(1, best);
            Assert.Equal(1, rsquare[0], 12);
        }
    }
}
