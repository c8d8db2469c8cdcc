using System;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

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
        /// Runs the automatic selection, then writes the table of the four models ranked by their
        /// held-out R-squared, with their held-out error and its rank, one row below.
        /// </summary>
        protected override void RunModel()
        {
            base.RunModel();

            AutoStatRibbon ribbon = Globals.Ribbons.AutoStatRibbon;
            Excel.Worksheet outSheet = Globals.ThisAddIn.mOutputSheet;
            int col = Globals.ThisAddIn.mOutputRange.Column;

            Excel.Range cellO = (Excel.Range)outSheet.Cells[currowpos + 2, col];
            cellO.Value = "Model Performance on the held-out data";
            cellO.Font.Bold = true;

            // A header row and one row per model, best first.
            Excel.Range cell_1 = (Excel.Range)outSheet.Cells[cellO.Row + 1, col];
            Excel.Range cell_2 = (Excel.Range)outSheet.Cells[cellO.Row + 5, col + 4];
            Excel.Range rng = outSheet.get_Range(cell_1, cell_2);

            Excel.Borders border = rng.Borders;
            border.LineStyle = Excel.XlLineStyle.xlContinuous;
            border.Weight = 2d;
            rng.Cells[1, 1] = "Rank";
            rng.Cells[1, 2] = "Model";
            rng.Cells[1, 3] = "R-squared";
            rng.Cells[1, 4] = "Root Mean Square Error";
            rng.Cells[1, 5] = "Rank by Error";

            // correlation and secondaryScore are in model order; the indexes list model numbers.
            for (int i = 0; i < correlationindex.Length; i++)
            {
                int model = correlationindex[i];
                rng.Cells[i + 2, 1] = i + 1;
                rng.Cells[i + 2, 2] = modelNames[model - 1];
                rng.Cells[i + 2, 3] = Math.Round(correlation[model - 1], 4);
                rng.Cells[i + 2, 4] = Math.Round(ribbon.secondaryScore[model - 1], 4);
                rng.Cells[i + 2, 5] = Array.IndexOf(ribbon.secondaryIndex, model) + 1;
            }
            rng.EntireColumn.AutoFit();
        }
    }
}
