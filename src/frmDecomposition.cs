using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace AutoStat
{
    public partial class frmDecomposition : Form
    {
        public int frequency;

        /// <summary>
        /// Lists the variables of the selected data. The season length is the one Define Variables
        /// chose, or, before it has run, the one found from the data's dates.
        /// </summary>
        public frmDecomposition()
        {
            InitializeComponent();

            // After a switch of workbooks only the saved range is known, so the data is read again.
            if (Globals.ThisAddIn.mDtInputData == null)
            {
                Globals.ThisAddIn.LoadSelectionData();
            }

            frequency = (Globals.ThisAddIn.mFrequency > 0) ? Globals.ThisAddIn.mFrequency : Globals.ThisAddIn.AutoGenerateSeasonality(Globals.ThisAddIn.mDtInputData);

            // Header 0 is the key column, which is plotted along the x axis.
            for (int i = 1; i < Globals.ThisAddIn.mColumnHeaders.Count; i++)
            {
                lstVariables.Items.Add(Globals.ThisAddIn.mColumnHeaders[i].ToString());
            }
            if (lstVariables.Items.Count > 0)
            {
                lstVariables.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Plots the chosen variable against the key column and, for seasonal data, its classical
        /// additive decomposition: trend, seasonal effect and remainder. Periods without a centred
        /// moving average have no trend or remainder and are left out of those lines.
        /// </summary>
        private void lstVariables_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataTable dt = Globals.ThisAddIn.mDtInputData;
            int column = lstVariables.SelectedIndex + 1;
            int n = dt.Rows.Count;
            double[] values = new double[n];

            for (int r = 0; r < n; r++)
            {
                values[r] = (dt.Rows[r][column] == DBNull.Value) ? double.NaN : Convert.ToDouble(dt.Rows[r][column]);
            }

            chart1.Series.Clear();
            AddSeries(lstVariables.Text, Color.Blue, values);

            if (frequency > 1 && n >= 2 * frequency)
            {
                double[] trend, seasonal, remainder;
                Decompose(values, frequency, out trend, out seasonal, out remainder);
                AddSeries("Trend", Color.Orange, trend);
                AddSeries("Seasonal", Color.Green, seasonal);
                AddSeries("Remainder", Color.Gray, remainder);
                lblStatus.Text = "Additive decomposition with " + frequency.ToString() + " periods a season.";
            }
            else
            {
                lblStatus.Text = "No seasonality found: the variable is shown alone.";
            }
            chart1.Invalidate();
        }

        private void AddSeries(string name, Color color, double[] values)
        {
            Series s = new Series()
            {
                Name = name,
                Color = color,
                ChartType = SeriesChartType.Line,
                BorderWidth = 2,
                LegendText = name
            };
            for (int r = 0; r < values.Length; r++)
            {
                s.Points.AddXY(Globals.ThisAddIn.mDtInputData.Rows[r][0], values[r]);
            }
            chart1.Series.Add(s);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Classical additive decomposition: the trend is the centred moving average over one
        /// season (a 2 x m average when m is even), the seasonal effect of each position in the
        /// season is the mean of the detrended values there, centred to sum to zero, and the
        /// remainder is what is left. NaN marks the ends where the average is not defined.
        /// </summary>
        private static void Decompose(double[] values, int m, out double[] trend, out double[] seasonal, out double[] remainder)
        {
            int n = values.Length;
            int half = m / 2;
            double[] effect = new double[m];
            int[] count = new int[m];

            trend = new double[n];
            seasonal = new double[n];
            remainder = new double[n];

            for (int t = 0; t < n; t++)
            {
                trend[t] = double.NaN;
                if (t - half < 0 || t + half >= n)
                {
                    continue;
                }
                double sum = 0;
                for (int k = -half; k <= half; k++)
                {
                    // With an even season the two end values take half a weight each.
                    sum += ((m % 2 == 0) && Math.Abs(k) == half) ? values[t + k] / 2 : values[t + k];
                }
                trend[t] = sum / m;
                if (!double.IsNaN(values[t]))
                {
                    effect[t % m] += values[t] - trend[t];
                    count[t % m]++;
                }
            }

            double mean = 0;
            for (int s = 0; s < m; s++)
            {
                effect[s] = (count[s] > 0) ? effect[s] / count[s] : 0;
                mean += effect[s] / m;
            }
            for (int t = 0; t < n; t++)
            {
                seasonal[t] = effect[t % m] - mean;
                remainder[t] = values[t] - trend[t] - seasonal[t];
            }
        }
    }
}
