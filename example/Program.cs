using System;
using System.IO;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Excel = Microsoft.Office.Interop.Excel;

namespace AutoStatHost
{
    /// <summary>
    /// Does the host's part: the stand-in Excel application and its window, the add-in started
    /// through its own start-up, and the CSV named on the command line opened as a workbook.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            System.Windows.Forms.Application.Run(Start(args.Length > 0 ? args[0] : null));
        }

        /// <summary>
        /// Starts Excel with the add-in loaded and, when a path is given, that CSV open.
        /// </summary>
        public static Excel.ExcelWindow Start(string csvPath)
        {
            Excel.Application application = new Excel.Application();
            Excel.ExcelWindow window = new Excel.ExcelWindow(application);
            IEntryPoint addIn;
            window.ShowRibbons(AddInLoader.Load(typeof(AutoStat.ThisAddIn).Assembly, application, out addIn));
            if (csvPath != null)
            {
                application.Workbooks.Open(Path.GetFullPath(csvPath));
            }
            return window;
        }
    }
}
