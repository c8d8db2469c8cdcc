using System;

namespace AutoStat
{
    /// <summary>
    /// Auto Select with the four models' held-out scores written below its results.
    /// </summary>
    public partial class frmModelPerformance : frmAutoSelect
    {
        public frmModelPerformance()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs the automatic selection, then writes below the model selected the four models
        /// ranked by their held-out R², with their held-out error and its rank.
        /// </summary>
        protected override void RunModel()
        {
            base.RunModel();

            AutoStatRibbon ribbon = Globals.Ribbons.AutoStatRibbon;

            // correlation and secondaryScore are in model order; the indexes list model numbers,
            // best first.
            object[,] cells = new object[correlationindex.Length, 5];
            for (int i = 0; i < correlationindex.Length; i++)
            {
                int model = correlationindex[i];
                cells[i, 0] = i + 1;
                cells[i, 1] = ribbon.ModelName(model);
                cells[i, 2] = correlation[model - 1];
                cells[i, 3] = ribbon.secondaryScore[model - 1];
                cells[i, 4] = Array.IndexOf(ribbon.secondaryIndex, model) + 1;
            }
            ribbon.WriteTable(Globals.ThisAddIn.mOutputSheet, currowpos + 3, Globals.ThisAddIn.mOutputRange.Column, "Model Performance", new[] { "Rank", "Model", "Held-out R²", "Held-out RMSE", "Rank by RMSE" }, cells);
        }
    }
}
