using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MathNet.Numerics.Statistics;

namespace AutoStat
{
    public partial class frmDataAttributes : Form
    {
        /// <summary>
        /// Fills the grid with one row for each variable of the selected data: its count, mean,
        /// standard deviation, minimum, maximum, skewness and kurtosis. Empty cells are left out.
        /// </summary>
        public frmDataAttributes()
        {
            InitializeComponent();

            // After a switch of workbooks only the saved range is known, so the data is read again.
            if (Globals.ThisAddIn.mDtInputData == null)
            {
                Globals.ThisAddIn.LoadSelectionData();
            }

            DataTable dt = Globals.ThisAddIn.mDtInputData;

            // Column 0 is the key column, which is not a variable.
            for (int c = 1; c < dt.Columns.Count; c++)
            {
                List<double> values = new List<double>();
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr[c] != DBNull.Value)
                    {
                        values.Add(Convert.ToDouble(dr[c]));
                    }
                }

                DescriptiveStatistics stats = new DescriptiveStatistics(values);
                dgvAttributes.Rows.Add(Globals.ThisAddIn.mColumnHeaders[c].ToString(), stats.Count,
                    Math.Round(stats.Mean, 4), Math.Round(stats.StandardDeviation, 4), stats.Minimum, stats.Maximum,
                    Math.Round(stats.Skewness, 4), Math.Round(stats.Kurtosis, 4));
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
