using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;

using Microsoft.Office.Tools.Excel;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using System.Globalization;
using DataTable = System.Data.DataTable;

#region Importing Libraries
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.LinearAlgebra.Double;
#endregion

namespace AutoStat
{
    public sealed partial class ThisAddIn
    {
        public bool mHasHeaders = false;

        public bool mQRErrorBands = false;
        public bool mQROOSTest = false;
        public bool mQRModelRank = false;
        public bool mQRFCastData = false;


        public double ci = 0.95;
        public double mRegularisedParameter = 0d;

        public int mVARLag = 0;
        public int mVARMaxLag = 0;
        public int mOutOfSampleIndex = 0;
        public int mLagsMulti = 0;
        public int mLagPt = 1;

        public int mForecastHorizon = 4;
        public string mForecastType = "constant";
        public string mActivationFunction = "sigmoid";

        public string mHiddenLayers = "";

        public string mKernelFunction = "linear";

        public string mStrInputDataRange = null;
        public string mStrInputSheetName = null;
        public string mDependentVariables = null;
        public string mIndependentVariables = null;
        public string mOutput;
        public string mOutputCell;
        public string mOutputSheetName;

        public int mChartHeight;
        public int mChartWidth;

        public Vector<double> ConvertDtToVector(DataTable dt, int column)
        {
            int rows = dt.Rows.Count;

            double[] v = new double[rows];

            for (int i = 0; i < rows; i++)
            {
                v[i] = (dt.Rows[i][column] == System.DBNull.Value ? 0.0 : System.Convert.ToDouble(dt.Rows[i][column]));
            }

            Vector<double> vc = DenseVector.OfArray(v);

            return (vc);
        }

        public DataTable ConvertMatrixToDt(Matrix<double> mt)
        {
            int rm = mt.RowCount;
            int cm = mt.ColumnCount;

            DataTable dt = new DataTable();

            for (int cl = 0; cl < cm; cl++)
            {
                dt.Columns.Add();
            }

            for (int ri = 0; ri < rm; ri++)
            {
                object[] r = new object[cm];
                for (int cc = 0; cc < cm; cc++)
                {
                    r[cc] = mt[ri, cc];
                }

                dt.Rows.Add(r);

            }

            return (dt);
        }

        public Matrix<double> ConvertDtToMatrix(DataTable dt, bool hasDateColumn)
        {
            int rows = dt.Rows.Count;
            int columns;

            if (hasDateColumn)
            {
                columns = dt.Columns.Count - 1;
            }
            else
            {
                columns = dt.Columns.Count;
            }

            DenseMatrix mt = new DenseMatrix(rows, columns);

            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < columns; c++)
                {
                    if(hasDateColumn)
                    {
                        try
                        {
                            mt[r, c] = System.Convert.ToDouble(dt.Rows[r][c + 1]);
                        }
                        catch(Exception err)
                        {
                            mt[r, c] = 0;
                        }
                    }else
                    {
                        try
                        {
                            mt[r, c] = System.Convert.ToDouble(dt.Rows[r][c]);
                        }catch(Exception err)
                        {
                            mt[r, c] = 0;
                        }
                    }
                }
            }

            return mt;
        }

        /// <summary>
        /// Converts the date to a number that represents its position in the population/season
        /// </summary>
        public int GetStarter(DateTime firstEntry)
        {
            int starter = 1;

            // Set the option depending on the value of mFrequency
            switch (Globals.ThisAddIn.mFrequency)
            {
                case 1:
                    {
                        starter = 1;
                        break;
                    }
                case 12:
                    {
                        starter = firstEntry.Month;
                        break;
                    }
                case 52:
                    {
                        DateTimeFormatInfo dfi = DateTimeFormatInfo.CurrentInfo;
                        Calendar cal = dfi.Calendar;
                        starter = cal.GetWeekOfYear(firstEntry, dfi.CalendarWeekRule, dfi.FirstDayOfWeek);
                        break;
                    }
                case 4:
                    {
                        if (firstEntry.Month >= 1 && firstEntry.Month <= 3)
                        {
                            starter = 1;
                        }
                        if (firstEntry.Month >= 4 && firstEntry.Month <= 6)
                        {
                            starter = 2;
                        }
                        if (firstEntry.Month >= 7 && firstEntry.Month <= 9)
                        {
                            starter = 3;
                        }
                        if (firstEntry.Month >= 10 && firstEntry.Month <= 12)
                        {
                            starter = 4;
                        }
                        break;
                    }

            }

            return (starter);
        }

        public bool IsInputOutputDataOverlap(Range r1, Range r2, bool allowAdjacent = false, bool output = false)
        {
            bool overlappedRange = false;
            // Check for overlap of output range.
            int r1LastRow;
            int r1LastCol;

            r1LastRow = r1.Row + r1.Rows.Count;
            r1LastCol = r1.Column + r1.Columns.Count;

            // Move last row/column into range.
            if (allowAdjacent)
            {
                r1LastRow--;
                r1LastCol--;
            }

            if ((r2.Row <= r1LastRow) && (r2.Column <= r1LastCol)) overlappedRange = true;
            if (output && r2[1, 1].Value != null) overlappedRange = true;

            return (overlappedRange);
        }

        public int AutoGenerateVARLag()
        {
            DataTable dtIn = Globals.ThisAddIn.mDtForecastVariables.Copy();

            PAG.StatModel pagVAR = new PAG.StatModel();

            Matrix<double> mt_input = new MathNet.Numerics.LinearAlgebra.Double.DenseMatrix(dtIn.Rows.Count, dtIn.Columns.Count - 1);
            Matrix<double> mt_res;
            int[] pSelected;

            int start = 1;
            if (Globals.ThisAddIn.mFrequency == 1)
            {
                start = 1;
            }
            else
            {
                if (Globals.ThisAddIn.mHasTimeSeries)
                {
                    start = Globals.ThisAddIn.GetStarter(Convert.ToDateTime(Globals.ThisAddIn.mDtForecastVariables.Rows[0][0].ToString()));
                }
            }

            for (int r = 0; r < dtIn.Rows.Count; r++)
            {
                for (int c = 1; c < dtIn.Columns.Count; c++)
                {
                    try
                    {
                        mt_input[r, c - 1] = Convert.ToDouble(dtIn.Rows[r][c].ToString());
                    }
                    catch (Exception err)
                    {
                        mt_input[r, c - 1] = 0;
                    }
                }
            }

            int param = (Globals.ThisAddIn.mForecastType == "constant" ? 1 : Globals.ThisAddIn.mForecastType == "trend" ? 1 : Globals.ThisAddIn.mForecastType == "both" ? 2 : 0);
            int qvar = mt_input.ColumnCount;
            int obs = mt_input.RowCount;
            int lagLimit = (int)Math.Round(Convert.ToDecimal((obs - param - (Globals.ThisAddIn.mFrequency - 1)) / qvar));
            pagVAR.VAR_select(mt_input, Globals.ThisAddIn.mVARMaxLag, out pSelected, out mt_res, start, Globals.ThisAddIn.mForecastType.ToLower(), Globals.ThisAddIn.mFrequency, Globals.ThisAddIn.mMtInputExog);
            int p = pSelected[0];
            return (p);

        }

        public int AutoGenerateOFSLag()
        {
            DataTable dtIn = Globals.ThisAddIn.mDtForecastVariables.Copy();

            PAG.StatModel pagVAR = new PAG.StatModel();
            int train_rows = Globals.ThisAddIn.mDtForecastVariables.Rows.Count - Convert.ToInt16(Math.Ceiling(Globals.ThisAddIn.mDtForecastVariables.Rows.Count * 0.1));
            Matrix<double> input = new MathNet.Numerics.LinearAlgebra.Double.DenseMatrix(dtIn.Rows.Count, dtIn.Columns.Count - 1);
            Matrix<double> train = input.SubMatrix(0,train_rows,0,input.ColumnCount);
          
            Matrix<double> train_exog = null;
            if (Globals.ThisAddIn.mHasExog)
            {
                train_exog = Globals.ThisAddIn.mMtInputExog.SubMatrix(0, train_rows, 0,Globals.ThisAddIn.mMtInputExog.ColumnCount);
            }

            Matrix<double> mt_res;
            int[] pSelected;

            int start = 1;
            if (Globals.ThisAddIn.mFrequency == 1)
            {
                start = 1;
            }
            else
            {
                if (Globals.ThisAddIn.mHasTimeSeries)
                {
                    start = Globals.ThisAddIn.GetStarter(Convert.ToDateTime(Globals.ThisAddIn.mDtForecastVariables.Rows[0][0].ToString()));
                }
            }

            for (int r = 0; r < train_rows; r++)
            {
                for (int c = 1; c < dtIn.Columns.Count; c++)
                {
                    try
                    {
                        train[r, c - 1] = Convert.ToDouble(dtIn.Rows[r][c].ToString());
                    }
                    catch (Exception err)
                    {
                        train[r, c - 1] = 0;
                    }
                }
            }

            pagVAR.VAR_select(train, Globals.ThisAddIn.mVARMaxLag, out pSelected, out mt_res, start, Globals.ThisAddIn.mForecastType.ToLower(), Globals.ThisAddIn.mFrequency, train_exog);
            int p = pSelected[0];
            return (p);

        }

        /// <summary>
        /// This assumes that the input data has a date/time field
        /// It determines the seasonality of the data based on this field
        /// </summary>
        /// <returns>the seasonality of the data</returns>
        public int AutoGenerateSeasonality(DataTable dt)
        {
            int season = 1;

            DateTime cur, prev;
            for (int row = 1; row < dt.Rows.Count; row++)
            {
                try
                {
                    // The two adjacent datetime values we will compare
                    prev = Convert.ToDateTime(dt.Rows[row - 1][0].ToString());
                    cur = Convert.ToDateTime(dt.Rows[row][0].ToString());

                    // This is to determine whether or not the data has times included
                    if (prev.Hour != cur.Hour || prev.Minute != cur.Minute)
                    {
                        Globals.ThisAddIn.mHasTimeInDateField = true;
                    }

                    // Check for all the possibilities
                    if (prev.AddMinutes(60) == cur && season == 1)
                    {
                        season = 24;
                    }
                    if (prev.AddMinutes(30) == cur && season == 1)
                    {
                        season = 48;
                    }
                    if (prev.AddDays(7) == cur && season == 1)
                    {
                        season = 52;
                    }

                    if (prev.AddMonths(1) == cur)
                    {
                        if (season == 1)
                        {
                            season = 12;
                        }
                    }
                    else if (prev.AddMonths(3) == cur)
                    {
                        if (season == 1)
                        {
                            season = 4;
                        }
                    }
                    else if (prev.AddMonths(12) == cur)
                    {
                        if (season == 1)
                        {
                            season = 1;
                        }
                    }

                    // This means the season has been found
                    if (season > 1)
                    {
                        break;
                    }
                }
                catch (Exception err)
                {
                    season = 1;
                }

                // If it has gone through 10 values and found nothing, then break the for loop
                if (row > 10)
                {
                    break;
                }
            }

            return season;
        }

        public string ValidateXRange()
        {
            string errmsg = "";

            int frequency = Globals.ThisAddIn.mFrequency;

            DateTime datCurrent, datPrevious;
            DataTable dt = Globals.ThisAddIn.mDtForecastVariables;

            for (int row = 1; row < dt.Rows.Count; row++)
            {
                datCurrent = DateTime.FromOADate(Convert.ToDouble(dt.Rows[row][0].ToString()));
                datPrevious = DateTime.FromOADate(Convert.ToDouble(dt.Rows[row - 1][0].ToString()));

                switch (frequency)
                {
                    case 24:
                        {
                            if (datPrevious.AddMinutes(60) != datCurrent)
                            {
                                errmsg = "The data does not match the selected Seasonality";
                            }
                            break;
                        }
                    case 48:
                        {
                            if (datPrevious.AddMinutes(30) != datCurrent)
                            {
                                errmsg = "The data does not match the selected Seasonality";
                            }
                            break;
                        }
                    case 52:
                        {
                            if (datPrevious.AddDays(7) != datCurrent)
                            {
                                errmsg = "The data does not match the selected Seasonality";
                            }
                            break;
                        }
                    case 12:
                        {
                            if (datPrevious.AddMonths(1) != datCurrent)
                            {
                                errmsg = "The data does not match the selected Seasonality";
                            }
                            break;
                        }
                    case 4:
                        {
                            if (datPrevious.AddMonths(3) != datCurrent)
                            {
                                errmsg = "The data does not match the selected Seasonality";
                            }
                            break;
                        }
                    case 1:
                        {
                            if (datPrevious.AddMonths(12) != datCurrent)
                            {
                                errmsg = "The data does not match the selected Seasonality";
                            }
                            break;
                        }
                }
            }
            return (errmsg);
        }

        public bool IsOdd(int value)
        {
            return value % 2 != 0;
        }

        public string ColumnIndexToColumnLetter(int colIndex)
        {
            int div = colIndex;
            string colLetter = String.Empty;
            int mod = 0;

            while (div > 0)
            {
                mod = (div - 1) % 26;
                colLetter = (char)(65 + mod) + colLetter;
                div = (div - mod) / 26;
            }
            return colLetter;
        }

        // Using the training dataset:
        /// <summary>
        /// Use the training dataset to forecast the exogenous variables
        /// </summary>
        /// <param name="exog">The exogenous variables</param>
        /// <param name="fhorizon">The length of the out-of-sample forecast</param>
        /// <returns>The exogenous variables up until fhortizon+1</returns>
        public Matrix<double> ForecastExogVariables(Matrix<double> exog, int fhorizon, int algorithm)
        {
            if (exog == null)
            {
                return null;
            }

            // The number of rows, which indicates the number of entries
            int lenData = exog.RowCount;

            // The number of columns, indicating the number of exogenous variables
            int numofvariables = exog.ColumnCount;

            // This is the respective number of lags
            int lag = Globals.ThisAddIn.mVARLag;

            // The type of forecast
            string forecastType = Globals.ThisAddIn.mForecastType.ToLower();

            // The input data
            Matrix<double> exogenData = exog;

            // The result matrix
            Matrix<double> result = new MathNet.Numerics.LinearAlgebra.Double.DenseMatrix(fhorizon, fhorizon); // This holds the out of sample forecast

            // These 2 matrices will not be used; simply as placeholders;
            Matrix<double> res = new MathNet.Numerics.LinearAlgebra.Double.DenseMatrix(lenData, numofvariables);
            Matrix<double> epsilon = new MathNet.Numerics.LinearAlgebra.Double.DenseMatrix(lenData, numofvariables);

            int start = 1;

            if (Globals.ThisAddIn.mFrequency != 1 && Globals.ThisAddIn.mHasTimeSeries)
            {
                start = Globals.ThisAddIn.GetStarter(Convert.ToDateTime(Globals.ThisAddIn.mDtForecastVariables.Rows[0][0].ToString()));
            }

            switch (algorithm)
            {
                case 1:     // Multidimensional Linear Regression
                    {
                        // Call the PAG library
                        PAG.StatModel pag = new PAG.StatModel();

                        // Obtain the results
                        pag.VAR_forecast(exogenData, lag, fhorizon, ref result, ref res, ref epsilon, start, ci, forecastType.ToLower(), (Globals.ThisAddIn.mHasSeason ? Globals.ThisAddIn.mFrequency : 1), null, null);

                        break;
                    }

                case 2:     // Back propagation
                    {
                        BPNN.ComputeNeuralNet bpnn = new BPNN.ComputeNeuralNet(exogenData, fhorizon, null);

                        result = bpnn.ForecastAhead(fhorizon);
                        break;
                    }

                case 3:  // SVR linear
                    {
                        // apply SVR
                        int kernel_function = 2; //linear
                        double regularised_constraint = 10;

                        ML_SVR_OFS_Library.svr_pag svr = new ML_SVR_OFS_Library.svr_pag();
                        Matrix<double> mt_forecast;
                        Matrix<double> modelErrorBands;
                        svr.TrainAndPredict(exogenData, fhorizon, out mt_forecast, out modelErrorBands, kernel_function, regularised_constraint);

                        result = mt_forecast;
                      
                        break;
                    }

                case 4:  // Pattern matching / KNN 
                    {
                        KNN.KNN_pattern_matching KNN = new KNN.KNN_pattern_matching(exogenData);
                        KNN.ForecastAhead(fhorizon);
                        result = KNN.forecast;
                        break;
                    }
            }
            return (result);
        }

        /// <summary>
        /// Converts a range into a table with one row per observation; series across rows are
        /// turned so that each becomes a column. Column 0 is the key: the first column's dates, or
        /// its numbers for a numeric series, or else the positions 1..N put in front. The data
        /// columns follow, named "A", "B" and so on by their place, as LoadData names them.
        /// Converting the input data range also sets mColumnHeaders: the key's header, then each
        /// data column's header without commas, or its letter when there are no headers.
        /// </summary>
        public DataTable ConvertRangeToDataTable(Excel.Range range, bool hasHeaders, bool hasTimeSeries, bool horizontal)
        {
            bool isInputRange = (range == Globals.ThisAddIn.mInputDataRange);
            bool hasKey = hasTimeSeries || (isInputRange && Globals.ThisAddIn.mHasNumericSeries);
            int fields = horizontal ? range.Rows.Count : range.Columns.Count;
            int observations = horizontal ? range.Columns.Count : range.Rows.Count;
            int firstObservation = hasHeaders ? 2 : 1;

            DataTable dt = new DataTable();
            List<string> headers = new List<string>();

            dt.Columns.Add("Index", hasTimeSeries ? typeof(DateTime) : typeof(double));
            headers.Add((hasKey && hasHeaders) ? Convert.ToString(CellOf(range, 1, 1, horizontal).Value2).Replace(",", "") : "Index");
            for (int f = (hasKey ? 2 : 1); f <= fields; f++)
            {
                string letter = ((char)(dt.Columns.Count + 64)).ToString();
                dt.Columns.Add(letter, typeof(double));
                headers.Add(hasHeaders ? Convert.ToString(CellOf(range, 1, f, horizontal).Value2).Replace(",", "") : letter);
            }

            for (int o = firstObservation; o <= observations; o++)
            {
                object[] row = new object[dt.Columns.Count];
                row[0] = hasKey ? CellToValue(CellOf(range, o, 1, horizontal).Value2, hasTimeSeries) : (double)(o - firstObservation + 1);
                for (int c = 1; c < row.Length; c++)
                {
                    row[c] = CellToValue(CellOf(range, o, (hasKey ? c + 1 : c), horizontal).Value2, false);
                }
                dt.Rows.Add(row);
            }

            if (isInputRange)
            {
                Globals.ThisAddIn.mColumnHeaders = headers;
            }
            return (dt);
        }

        /// <summary>
        /// The cell of the given observation and field, both counted from 1 (the header included).
        /// </summary>
        private Excel.Range CellOf(Excel.Range range, int observation, int field, bool horizontal)
        {
            return horizontal ? range.Cells[field, observation] : range.Cells[observation, field];
        }

        /// <summary>
        /// A cell's Value2 as a date or a number, or DBNull when it is empty or cannot be read.
        /// </summary>
        private object CellToValue(object value, bool isDate)
        {
            double number;
            DateTime date;

            if (value is double)
            {
                return isDate ? (object)DateTime.FromOADate((double)value) : value;
            }
            if (isDate)
            {
                return DateTime.TryParse(Convert.ToString(value), out date) ? (object)date : DBNull.Value;
            }
            return double.TryParse(Convert.ToString(value), out number) ? (object)number : DBNull.Value;
        }

        #region "Error handling"
        public void ShowErrorDialog(string errmsg)
        {
            frmERROR f = new frmERROR(errmsg);

            f.ShowDialog();
        }
        #endregion
        #region "Accessing Data from Excel"
        public void LoadSelectionData()
        {
            Globals.ThisAddIn.mDtInputData = null;

            Excel.Worksheet excelSheet = (Excel.Worksheet)Application.ActiveWorkbook.Worksheets[Globals.ThisAddIn.mStrInputSheetName.ToString()];

            Globals.ThisAddIn.mInputDataRange = excelSheet.get_Range(Globals.ThisAddIn.mStrInputDataRange.ToString(), System.Reflection.Missing.Value);

            DataTable dt = Globals.ThisAddIn.ConvertRangeToDataTable(Globals.ThisAddIn.mInputDataRange, Globals.ThisAddIn.mHasHeaders, Globals.ThisAddIn.mHasTimeSeries, Globals.ThisAddIn.mHorizontalData);

            Globals.ThisAddIn.mDtInputData = dt.Copy();

            dt.Dispose();
        }

        /// <summary>
        /// Retrieve the DataTable that represents the Excel data specified
        /// This is created to facilitate working with the data and the computing libraries
        /// </summary>
        public void LoadData()
        {
            // Clear the data table holding the input data
            if (Globals.ThisAddIn.mDtInputData != null)
            {
                Globals.ThisAddIn.mDtInputData.Clear();
                Globals.ThisAddIn.mDtInputData.Columns.Clear();
            }
            else
            {
                Globals.ThisAddIn.mDtInputData = new DataTable();
            }

            // Clear the data table holding the forecast variables
            if (Globals.ThisAddIn.mDtForecastVariables != null)
            {
                Globals.ThisAddIn.mDtForecastVariables.Clear();
                Globals.ThisAddIn.mDtForecastVariables.Columns.Clear();
            }
            else
            {
                Globals.ThisAddIn.mDtForecastVariables = new DataTable();
            }

            // This is for adding variables onto a data table
            object[] dr;
            object[] dr2;

            DataTable dtExogen = new DataTable();

            Excel.Worksheet excelSheet = (Excel.Worksheet)Application.ActiveWorkbook.Worksheets[Globals.ThisAddIn.mStrInputSheetName.ToString()];

            Globals.ThisAddIn.mInputDataRange = excelSheet.get_Range(Globals.ThisAddIn.mStrInputDataRange.ToString(), System.Reflection.Missing.Value);

            DataTable dt = Globals.ThisAddIn.ConvertRangeToDataTable(Globals.ThisAddIn.mInputDataRange, Globals.ThisAddIn.mHasHeaders, Globals.ThisAddIn.mHasTimeSeries, Globals.ThisAddIn.mHorizontalData);


            Globals.ThisAddIn.mDtInputData = dt.Copy();
            Globals.ThisAddIn.mMtInputForecast = Globals.ThisAddIn.ConvertDtToMatrix(dt, true);

            Globals.ThisAddIn.mDtForecastVariables.Columns.Add(dt.Columns[0].ColumnName.ToString());  // This is the primary key/index

            // Transform the input strings into arrays
            string[] dependentVariables = Globals.ThisAddIn.mDependentVariables.Split(',');
            string[] independentVariables = Globals.ThisAddIn.mIndependentVariables.Split(',');

            if (Globals.ThisAddIn.mForecastColumnHeaders == null)
            {
                Globals.ThisAddIn.mForecastColumnHeaders = new List<string>();
            }

            if (Globals.ThisAddIn.mExogenColumnHeaders == null)
            {
                Globals.ThisAddIn.mExogenColumnHeaders = new List<string>();
            }

            Globals.ThisAddIn.mForecastColumnHeaders.Clear();
            Globals.ThisAddIn.mExogenColumnHeaders.Clear();
            for (int i = 0; i < Globals.ThisAddIn.mColumnHeaders.Count; i++)
            {
                foreach (string dependentVariable in dependentVariables)
                {
                    if (Globals.ThisAddIn.mColumnHeaders[i].ToString() == dependentVariable.ToString())
                    {
                        Globals.ThisAddIn.mForecastColumnHeaders.Add(dependentVariable.ToString());
                        Globals.ThisAddIn.mDtForecastVariables.Columns.Add(((char)(i + 64)).ToString());
                    }
                }

                foreach (string independentVariable in independentVariables)
                {
                    if (Globals.ThisAddIn.mColumnHeaders[i].ToString() == independentVariable.ToString())
                    {
                        Globals.ThisAddIn.mExogenColumnHeaders.Add(independentVariable.ToString());
                        dtExogen.Columns.Add(((char)(i + 64)).ToString());
                    }
                }
            }

            int r;
            int c;
            int tempcol;

            int tempcolExog;

            for (r = 0; r < dt.Rows.Count; r++)
            {
                tempcol = Globals.ThisAddIn.mForecastColumnHeaders.Count;
                tempcolExog = Globals.ThisAddIn.mExogenColumnHeaders.Count;

                tempcol = 0;
                dr = new object[Globals.ThisAddIn.mForecastColumnHeaders.Count + 1];


                if (Globals.ThisAddIn.mExogenColumnHeaders.Count > 0)
                {
                    dr2 = new object[Globals.ThisAddIn.mExogenColumnHeaders.Count];
                }
                else
                {
                    dr2 = new object[1];
                }

                for (c = 0; c < dt.Columns.Count; c++)
                {
                    if (c == 0)
                    {
                        if (dt.Rows[r][c].ToString().Contains("/") || dt.Rows[r][c].ToString().Contains(":") )
                        {
                            try
                            {
                                dr[tempcol] = Convert.ToDateTime(dt.Rows[r][c].ToString());
                            }
                            catch (Exception err)
                            {
                                dr[tempcol] = "";
                            }
                        }
                        else
                        {
                            try
                            {
                                dr[tempcol] = Convert.ToDouble(dt.Rows[r][c].ToString());
                            }
                            catch (Exception err)
                            {
                                dr[tempcol] =0;
                            }
                        }
                        tempcol++;
                    }

                    if (Globals.ThisAddIn.mForecastColumnHeaders.IndexOf(Globals.ThisAddIn.mColumnHeaders[c].ToString()) >= 0)
                    {

                        if (dt.Rows[r][c].ToString().Contains("/") || dt.Rows[r][c].ToString().Contains(":") )
                        {
                            try
                            {
                                dr[tempcol] = Convert.ToDateTime(dt.Rows[r][c].ToString());
                            }
                            catch (Exception err)
                            {
                                dr[tempcol]="";
                            }
                        }
                        else
                        {
                            try
                            {
                                dr[tempcol] = Convert.ToDouble(dt.Rows[r][c].ToString());
                            }
                            catch (Exception err)
                            {
                                dr[tempcol]= 0;
                            }
                        }
                        tempcol++;
                    }
                }


                Globals.ThisAddIn.mDtForecastVariables.Rows.Add(dr);

                // Exogenous Variables
                if (independentVariables.Length > 0 && independentVariables[0].Length > 0)
                {
                    tempcolExog = 0;
                    for (c = 0; c < dt.Columns.Count; c++)
                    {
                        if (independentVariables.Length > 0 && independentVariables[0].Length > 0 && Globals.ThisAddIn.mExogenColumnHeaders.IndexOf(Globals.ThisAddIn.mColumnHeaders[c].ToString()) >= 0)
                        {
                            try
                            {
                                dr2[tempcolExog] = Convert.ToDouble(dt.Rows[r][c].ToString());
                            }
                            catch (Exception err)
                            {
                                dr2[tempcolExog] = 0;
                            }
                            tempcolExog++;
                        }
                    }
                    dtExogen.Rows.Add(dr2);
                }
            }
            
            Globals.ThisAddIn.mForecastOutputData = Globals.ThisAddIn.mDtForecastVariables.Copy(); // Set the dtOutputData

            Globals.ThisAddIn.mMatrix = Globals.ThisAddIn.ConvertDtToMatrix(Globals.ThisAddIn.mDtForecastVariables, true);

            if (independentVariables.Length > 0 && independentVariables[0].Length > 0)
            {
                Globals.ThisAddIn.mMtInputExog = Globals.ThisAddIn.ConvertDtToMatrix(dtExogen, false);
                Globals.ThisAddIn.mDtExogenVariables = dtExogen.Copy();
                
                Globals.ThisAddIn.mHasExog = true;
            }
            else
            {
                Globals.ThisAddIn.mDtExogenVariables = null;
                Globals.ThisAddIn.mMtInputExog = null;
                Globals.ThisAddIn.mHasExog = false;
            }

            Globals.ThisAddIn.mOutOfSampleIndex = Convert.ToInt16(Globals.ThisAddIn.mDtInputData.Rows.Count * 0.1);
        }

        public string GetNextWorksheetName(string newName = "Sheet")
        {
            int nextWorkSheetCount = 1;
            bool foundMatch = false;

            for (int i = 1; i <= 999; i++)
            {
                foreach (Excel.Worksheet ws in Application.Worksheets)
                {
                    if (ws.Name == (newName.Trim() + i.ToString()).Trim())
                    {
                        foundMatch = true;
                    }
                }
                if (!foundMatch)
                {
                    nextWorkSheetCount = i;
                    break;
                }
                else
                {
                    foundMatch = false;
                }
            }

            return (newName.Trim() + nextWorkSheetCount.ToString()).Trim();
        }
        #endregion

        private void ThisAddIn_Startup(object sender, System.EventArgs e)
        {
        }

        #region VSTO generated code

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "11.0.0.0")]
        private object missing;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InternalStartup()
        {
            this.Startup += new System.EventHandler(ThisAddIn_Startup);
            this.Shutdown += new System.EventHandler(ThisAddIn_Shutdown);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "11.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Initialize()
        {
            base.Initialize();
            this.Application = this.GetHostItem<Excel.Application>(typeof(Excel.Application), "Application");
            Globals.ThisAddIn = this;
            System.Windows.Forms.Application.EnableVisualStyles();
            this.InitializeCachedData();
            this.InitializeControls();
            this.InitializeComponents();
            this.InitializeData();
        }
        #endregion
    }
}
