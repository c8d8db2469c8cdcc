using System;
using System.Data;
using System.Linq;
using Microsoft.Office.Tools.Ribbon;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Core;
using System.Diagnostics;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
using System.Globalization;
using System.Net.NetworkInformation; //.GetPhysicalAddress();

using JALDANIA;
using ML_SVR_OFS_Library;
using AutoSelection;

using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.LinearAlgebra.Double;

namespace AutoStat
{
    public partial class AutoStatRibbon
    {
        /// <summary>
        /// Reads the license and validation entries from the registry, creating a trial entry on
        /// first use. It fills the add-in's license fields and returns whether the license is still
        /// within its expiry date.
        /// </summary>
        public bool GetLicenseInfo() // Validate License
        {
            SimpleAES AES = new SimpleAES();
            ModifyRegistry MyReg = new ModifyRegistry();
            string s = MyReg.Read("License");

            string sval = MyReg.Read("Validation");

            // A missing or empty License value starts a 30-day trial. It stores an encrypted
            // license string and an encrypted validation string, then reads both back, so the
            // checks below run on the stored values and not on the local strings.
            if (s == null || s == "") // trial started
            {
                string CurrDateTime_LIC = DateTime.UtcNow.ToString("yyyy/MM/dd");
                string ExpiryDate_LIC = DateTime.UtcNow.AddDays(30).ToString("yyyy/MM/dd");
                string LastUsedDate_LIC = CurrDateTime_LIC;
                string LastServerValDate_LIC = CurrDateTime_LIC;
                string Validation_LICCode = "1";

                //Set Value
                string l = "Trial" + ";" + "1.0.0.0" + ";" + "Evaluation" + ";" + "TempKey" + ";" + (30).ToString();
                // The validation fields are, in order: install date, expiry date, last used, last
                // server validation and the validity code. All dates are UTC "yyyy/MM/dd", and the
                // parsing below relies on this order.
                string v = CurrDateTime_LIC + ";" + ExpiryDate_LIC + ";" + LastUsedDate_LIC + ";" + LastServerValDate_LIC + ";" + Validation_LICCode;

                MyReg.Write("License", AES.Encrypt(l));
                MyReg.Write("Validation", AES.Encrypt(v));
                s = MyReg.Read("License");
                sval = MyReg.Read("Validation");

            }
            // This runs after the trial write, so it fails only when the stored values are still
            // absent or empty after writing. That happens when the registry write or the read-back
            // did not persist.
            if (s == null || s == "" || sval == null || sval == "")
            {
                MessageBox.Show("Trial/License information does not exist or is corrupted.");
                return false;
            }

            // Both stored strings are decrypted and split on ';', so each field keeps a fixed
            // position. A trial entry written above has five license fields and five validation
            // fields, read as indexes 0 to 4.
            string[] licInfo = AES.Decrypt(s).Split(';');
            string[] licVal = AES.Decrypt(sval).Split(';');

            //--Start. Licensed entries hold their license fields at later indexes than trial entries.
            if (licInfo[0].Trim().ToUpper() == "TRIAL")
            {
                Globals.ThisAddIn.mLicenseType = licInfo[0]; // Trial/Expired/Licensed
                Globals.ThisAddIn.mLicenseID = licInfo[1]; // 1, Client ID
                Globals.ThisAddIn.mLicenseEdition = licInfo[2]; // Trial/Expired/Licensed
                Globals.ThisAddIn.mLicenseKey = licInfo[3]; // 1
                Globals.ThisAddIn.mLicValidDays = Convert.ToInt32(licInfo[4]);

                // Dates are parsed with the en-US culture and the exact "yyyy/MM/dd" pattern used
                // when they were written. If parsing fails, TryParseExact leaves the target at
                // DateTime.MinValue instead of throwing.
                CultureInfo provider = new CultureInfo("en-US");
                DateTime.TryParseExact(licVal[0], "yyyy/MM/dd", provider, DateTimeStyles.None, out Globals.ThisAddIn.mInstalledOn);
                DateTime.TryParseExact(licVal[1], "yyyy/MM/dd", provider, DateTimeStyles.None, out Globals.ThisAddIn.mExpiresOn);
                DateTime.TryParseExact(licVal[2], "yyyy/MM/dd", provider, DateTimeStyles.None, out Globals.ThisAddIn.mLastUsed);
                DateTime.TryParseExact(licVal[3], "yyyy/MM/dd", provider, DateTimeStyles.None, out Globals.ThisAddIn.mLastServerValidation);

                Globals.ThisAddIn.mLicIsValid = Convert.ToInt32(licVal[4]);
            }
            else
            {
                Globals.ThisAddIn.mLicenseType = licInfo[0]; // Trial/Expired/Licensed
                Globals.ThisAddIn.mLicenseID = licInfo[1]; // 1, Client ID
                Globals.ThisAddIn.mLicenseEdition = licInfo[2]; // Trial/Expired/Licensed
                Globals.ThisAddIn.mLicenseKey = licInfo[4]; // 1
                Globals.ThisAddIn.mLicValidDays = Convert.ToInt32(licInfo[5]);

                CultureInfo provider = new CultureInfo("en-US");
                DateTime.TryParseExact(licVal[0], "yyyy/MM/dd", provider, DateTimeStyles.None, out Globals.ThisAddIn.mInstalledOn);
                DateTime.TryParseExact(licVal[1], "yyyy/MM/dd", provider, DateTimeStyles.None, out Globals.ThisAddIn.mExpiresOn);
                DateTime.TryParseExact(licInfo[7], "yyyy/MM/dd", provider, DateTimeStyles.None, out Globals.ThisAddIn.mLastUsed);
                DateTime.TryParseExact(licVal[3], "yyyy/MM/dd", provider, DateTimeStyles.None, out Globals.ThisAddIn.mLastServerValidation);

                Globals.ThisAddIn.mLicIsValid = Convert.ToInt32(licVal[4]);
            }
            //--End.
            var macAddr = (
                            from nic in NetworkInterface.GetAllNetworkInterfaces()
                            where nic.OperationalStatus == OperationalStatus.Up
                            select nic.GetPhysicalAddress().ToString()
                        ).FirstOrDefault();
            Globals.ThisAddIn.mMacAddress = macAddr.ToString();

            // Days left counts whole days from now to expiry plus one, so the expiry day itself
            // still counts. For example, an expiry 29.5 days away gives 29 + 1 = 30, and an expiry
            // 0.5 days away gives 0 + 1 = 1.
            Globals.ThisAddIn.mLicDaysLeft = (Globals.ThisAddIn.mExpiresOn - DateTime.UtcNow).Days + 1;

            Globals.ThisAddIn.mValidLicense = true;
            // A negative day count and an expiry already in the past each mark the license
            // invalid. The second check covers the part-day case where the day count is still zero
            // or more.
            if (Globals.ThisAddIn.mLicDaysLeft < 0)
            {
                Globals.ThisAddIn.mValidLicense = false;
            }
            else if (Globals.ThisAddIn.mExpiresOn < DateTime.UtcNow)
            {
                Globals.ThisAddIn.mValidLicense = false;
            }

            return Globals.ThisAddIn.mValidLicense;
        }

        /// <summary>
        /// Wraps GetLicenseInfo and produces a user-facing message. On failure it resets the
        /// validity code and days left to zero, so later UI code shows the license as expired.
        /// </summary>
        private bool ValidateLicense(out string errorMessage)
        {
            if (!GetLicenseInfo())
            {
                Globals.ThisAddIn.mLicIsValid = 0;
                Globals.ThisAddIn.mLicDaysLeft = 0;
                if (Globals.ThisAddIn.mLicenseType == "Trial")
                {
                    errorMessage = "AutoStat trial period has expired. Please purchase a license by visiting our website, www.forecast-vendor.example";
                }
                else
                {
                    errorMessage = "Your AutoStat license has expired. Please renew/purchase a new license by visiting our website, www.forecast-vendor.example";
                }
                return false;
            }
            else if (Globals.ThisAddIn.mLicDaysLeft > Globals.ThisAddIn.mLicValidDays + 1)
            {
                errorMessage = "Outside of licensed period";
                return false;
            }
            else
            {
                errorMessage = "";
                return true;
            }
        }


        /// <summary>
        /// This event fires before the workbook actually closes, so a count of 1 means the last
        /// open workbook is going away. Every data-dependent button is then disabled.
        /// </summary>
        private void Application_WorkbookDeactivate(Excel.Workbook Wb)
        {

            if (Globals.ThisAddIn.Application.Workbooks.Count == 1) //closing last worksheet
            {
                DisableDataButtons();
            }


        }

        /// <summary>
        /// Disables every button that works on data, Select Data included.
        /// </summary>
        private void DisableDataButtons()
        {
            btnSelData.Enabled = false;
            btnDefineData.Enabled = false;
            btnAuto.Enabled = false;
            btnManual.Enabled = false;
            btnTestCaus.Enabled = false;
            btnTornado.Enabled = false;
            btnQRpt.Enabled = false;
            btnQRptConfig.Enabled = false;
            btnScenario.Enabled = false;
            btnModelCompare.Enabled = false;
            btnDecom.Enabled = false;
            btnDataVis.Enabled = false;
            btnOtherTests.Enabled = false;
        }

        /// <summary>
        /// Only Select Data is re-enabled here, and only with a valid license. The other buttons
        /// wait until data and variables are defined.
        /// </summary>
        private void Application_WorkbookOpen(Excel.Workbook Wb)
        {
            if (!btnSelData.Enabled && Globals.ThisAddIn.mValidLicense)
            {
                btnSelData.Enabled = true;
            }

        }
        /// <summary>
        /// Switching workbooks clears all cached data and settings from the previous workbook. It
        /// then reloads them from this workbook's custom document properties, so each workbook
        /// keeps its own setup.
        /// </summary>
        private void Application_ActiveWorkbookChanged(Excel.Workbook Wb)
        {
            if (!Globals.ThisAddIn.mValidLicense)
            {
                return; //do not enable buttons if license is not valid
            }
            bool bUseExistingSettings = false;
            bool bAllVarDefined = false;

            // Everything is cleared before the properties are read. A property missing from this
            // workbook must not leave a value behind from the previously active workbook.
            Globals.ThisAddIn.mDtExogenVariables = null;
            Globals.ThisAddIn.mExogenColumnHeaders = null;
            Globals.ThisAddIn.mDtInputData = null;
            Globals.ThisAddIn.mDtForecastVariables = null;
            Globals.ThisAddIn.mDtExogenVariables = null;
            Globals.ThisAddIn.mForecastOutputData = null;

            Globals.ThisAddIn.mMtInputForecast = null;
            Globals.ThisAddIn.mMtInputExog = null;
            Globals.ThisAddIn.mMtInputExogFcast = null;
            Globals.ThisAddIn.mMtOutOfSampleExog = null;

            Globals.ThisAddIn.mStrInputDataRange = "";
            Globals.ThisAddIn.mStrInputSheetName = "";
            Globals.ThisAddIn.mDependentVariables = "";
            Globals.ThisAddIn.mIndependentVariables = "";
            Globals.ThisAddIn.mExogRange = "";
            Globals.ThisAddIn.mExogRangeFcast = "";

            Globals.ThisAddIn.mMatrix = null;
            Globals.ThisAddIn.mColumnHeaders = null;
            Globals.ThisAddIn.mForecastColumnHeaders = null;
            Globals.ThisAddIn.mExogenColumnHeaders = null;
            Globals.ThisAddIn.mOutput = "Range";
            Globals.ThisAddIn.mOutputCell = "";
            Globals.ThisAddIn.mOutputSheetName = "";

            // Each property is read inside its own try, so one unreadable or non-numeric value is
            // skipped without stopping the others. A skipped flag or number keeps whatever value
            // it had before.
            var props = (DocumentProperties)Wb.CustomDocumentProperties;
            foreach (DocumentProperty prop in props)
            {
                switch (prop.Name)
                {
                    case "AutoStatRange":
                        bAllVarDefined = true;
                        try { Globals.ThisAddIn.mStrInputDataRange = prop.Value.ToString(); } catch { }
                        break;
                    case "AutoStatInputSheetName":
                        try { Globals.ThisAddIn.mStrInputSheetName = prop.Value.ToString(); } catch { }
                        break;
                    case "AutoStatHeaders":
                        try {if (prop.Value.ToString() == "Yes") { Globals.ThisAddIn.mHasHeaders = true; } else { Globals.ThisAddIn.mHasHeaders = false; } } catch {}
                        break;
                    case "AutoStatHorizontal":
                        try { if (prop.Value.ToString() == "Yes") { Globals.ThisAddIn.mHorizontalData = true; } else { Globals.ThisAddIn.mHorizontalData = false; } } catch { }
                        break;
                    case "AutoStatTimeSeries":
                        try { if (prop.Value.ToString() == "Yes") { Globals.ThisAddIn.mHasTimeSeries = true; } else { Globals.ThisAddIn.mHasTimeSeries = false; } } catch { }
                        break;
                    case "AutoStatDependent":
                        try
                        {
                            Globals.ThisAddIn.mDependentVariables = prop.Value.ToString();
                            bUseExistingSettings = true;
                        }
                        catch { }
                        break;
                    case "AutoStatIndependent":
                        try { Globals.ThisAddIn.mIndependentVariables = prop.Value.ToString(); } catch { }
                        break;
                    case "AutoStatFrequency":
                        try { Globals.ThisAddIn.mFrequency = Convert.ToInt16(prop.Value.ToString()); } catch { }
                        break;
                    case "AutoStatFHorizon":
                        try { Globals.ThisAddIn.mForecastHorizon = Convert.ToInt16(prop.Value.ToString()); } catch { }
                        break;
                    case "AutoStatLag":
                        try { Globals.ThisAddIn.mVARLag = Convert.ToInt16(prop.Value.ToString()); } catch { }
                        break;
                }
            }
            // The buttons are enabled in three levels. Without AutoStatRange everything stays off.
            // A range with no dependent variables enables only Define Variables, Data Attributes
            // and Data Visualization. Both present enables all analysis buttons.
            if (!bAllVarDefined)
            {
                btnDefineData.Enabled = false;
                btnAuto.Enabled = false;
                btnManual.Enabled = false;
                btnTestCaus.Enabled = false;
                btnTornado.Enabled = false;               
                btnQRpt.Enabled = false;
                btnQRptConfig.Enabled = false;
                btnScenario.Enabled = false;
                btnModelCompare.Enabled = false;
                btnDecom.Enabled = false;
                btnDataVis.Enabled = false;
                btnOtherTests.Enabled = false;
            }
            else
            {
                if (Globals.ThisAddIn.mValidLicense)     //check for active license
                {
                    if (bUseExistingSettings)
                    {
                        btnDefineData.Enabled = true;
                        btnAuto.Enabled = true;
                        btnManual.Enabled = true;
                        btnTestCaus.Enabled = true;
                        btnTornado.Enabled = true;                        
                        btnQRpt.Enabled = true;
                        btnQRptConfig.Enabled = true;
                        btnScenario.Enabled = true;
                        btnModelCompare.Enabled = true;
                        btnDecom.Enabled = true;
                        btnDataVis.Enabled = true;
                        btnOtherTests.Enabled = true;
                    }
                    else
                    {
                        btnDefineData.Enabled = true;
                        btnDecom.Enabled = true;
                        btnDataVis.Enabled = true;
                        btnAuto.Enabled = false;
                        btnManual.Enabled = false;
                        btnTestCaus.Enabled = false;
                        btnTornado.Enabled = false;
                        btnQRpt.Enabled = false;
                        btnQRptConfig.Enabled = false;
                        btnScenario.Enabled = false;
                        btnModelCompare.Enabled = false;
                        btnOtherTests.Enabled = false;
                    }

                }

            }
            

        }

        /// <summary>
        /// Returns the value of the named custom document property as text, or null when the
        /// workbook has no such property.
        /// </summary>
        private string ReadDocumentProperty(Excel.Workbook wbook, string propertyName)
        {
            var props = (DocumentProperties)wbook.CustomDocumentProperties;
            foreach (DocumentProperty item in props)
            {
                if (item.Name == propertyName) { return item.Value.ToString(); }
            }
            return null;
        }

        /// <summary>
        /// Checks the license when the ribbon loads. Without a valid license every data button is
        /// disabled; with one, the workbook events keep the buttons in step with the workbooks.
        /// </summary>
        private void Ribbon1_Load(object sender, RibbonUIEventArgs e)
        {
            string errorMessage;
            bool validLicense;
            try
            {
                validLicense = ValidateLicense(out errorMessage);
            }
            catch (Exception)
            {
                validLicense = false;
                errorMessage = "Trial/License information does not exist or is corrupted.";
            }
            if (!validLicense)
            {
                MessageBox.Show(errorMessage, "AutoStat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DisableDataButtons();
            }
            SetLicenseLabels();

            Globals.ThisAddIn.Application.WorkbookOpen += new Excel.AppEvents_WorkbookOpenEventHandler(Application_WorkbookOpen);
            Globals.ThisAddIn.Application.WorkbookDeactivate += new Excel.AppEvents_WorkbookDeactivateEventHandler(Application_WorkbookDeactivate);
            Globals.ThisAddIn.Application.WorkbookActivate += new Excel.AppEvents_WorkbookActivateEventHandler(Application_ActiveWorkbookChanged);
        }

        private void btnSelData_Click(object sender, RibbonControlEventArgs e)
        {
            if (Globals.ThisAddIn.Application.Workbooks.Count == 0) { return; }
            frmSelectData selectdatafrm = new frmSelectData();
            // Dialogs are owned by Excel's main window handle so they stay in front of the
            // workbook. Select Data uses a modal dialog, so its result can be checked right away.
            selectdatafrm.ShowDialog(System.Windows.Forms.NativeWindow.FromHandle((IntPtr)(Globals.ThisAddIn.Application.Hwnd)));
            if (selectdatafrm.DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            // A newly selected range makes any earlier variable definitions stale. So only the
            // data-level buttons are enabled, and the forecasting and analysis buttons stay off
            // until variables are defined again.
            if (Globals.ThisAddIn.mInputDataRange == null) { return; }
            if (Globals.ThisAddIn.mInputDataRange.Rows.Count > 0)
            {
                btnDefineData.Enabled = true;
                btnDecom.Enabled = true;
                btnDataVis.Enabled = true;
                btnAuto.Enabled = false;
                btnManual.Enabled = false;
                btnTestCaus.Enabled = false;
                btnTornado.Enabled = false;
                btnQRpt.Enabled = false;
                btnQRptConfig.Enabled = false;
                btnScenario.Enabled = false;
                btnModelCompare.Enabled = false;
                btnOtherTests.Enabled = false;
            }

        }

        private void btnDefineData_Click(object sender, RibbonControlEventArgs e)
        {
            frmAssignData defineDataFrm = new frmAssignData();
            defineDataFrm.ShowDialog(System.Windows.Forms.NativeWindow.FromHandle((IntPtr)(Globals.ThisAddIn.Application.Hwnd)));
            if (defineDataFrm.DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            // The analysis buttons depend on forecast variables having rows. A confirmed dialog
            // that produced no variables leaves the buttons as they were.
            if (Globals.ThisAddIn.mDtForecastVariables == null) { return; }
            if (Globals.ThisAddIn.mDtForecastVariables.Rows.Count > 0)
            {
                btnAuto.Enabled = true;
                btnManual.Enabled = true;
                btnDecom.Enabled = true;
                btnDataVis.Enabled = true;
                btnTestCaus.Enabled = true;
                btnTornado.Enabled = true;             
                btnQRpt.Enabled = true;
                btnQRptConfig.Enabled = true;
                btnScenario.Enabled = true;
                btnModelCompare.Enabled = true;
                btnOtherTests.Enabled = true;
            }

        }

        private void btnAuto_Click(object sender, RibbonControlEventArgs e)
        {
            frmAutoSelect autoSelect = new frmAutoSelect();
            autoSelect.Show(System.Windows.Forms.NativeWindow.FromHandle((IntPtr)(Globals.ThisAddIn.Application.Hwnd)));
        }

        private void btnQRpt_Click(object sender, RibbonControlEventArgs e)
        {
            GenerateQuickReportNew();
        }

        public void showProgress()
        {
            Form forecastprog = new Processing();
            forecastprog.ShowInTaskbar = false;
            forecastprog.ShowDialog(System.Windows.Forms.NativeWindow.FromHandle((IntPtr)(Globals.ThisAddIn.Application.Hwnd)));
        }

        private void btnAbtHlp_Click(object sender, RibbonControlEventArgs e)
        {
            Process.Start("http://forecast-vendor.example/autostattutorial.php?dc=AutostatHelp");
        }

        private void btnAbtFB_Click(object sender, RibbonControlEventArgs e)
        {
            Process.Start("http://www.forecast-vendor.example/asfeedback.php");
        }

        private void btnTestCaus_Click(object sender, RibbonControlEventArgs e)
        {
            // A comma in the dependent-variable list means several dependent series. These tests
            // need that, or a single series with exogenous variables.
            if ((Globals.ThisAddIn.mDependentVariables.Contains(',')) || (!Globals.ThisAddIn.mDependentVariables.Contains(',') && Globals.ThisAddIn.mHasExog))
            {
                frmTestCausality popCausF = new frmTestCausality();
                popCausF.Show(System.Windows.Forms.NativeWindow.FromHandle((IntPtr)(Globals.ThisAddIn.Application.Hwnd)));
            }
            else
            {
                MessageBox.Show("Define Explanatory Variables !\nYou have selected only one variable, Causality tests cannot be run on a single variable.\nPlease use the 'Range Select' button to redefine your data ranges.", "AutoStat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnTestBlock_Click(object sender, RibbonControlEventArgs e)
        {
            frmTestMultivariate testMultivariateFrm = new frmTestMultivariate();
            testMultivariateFrm.Show(System.Windows.Forms.NativeWindow.FromHandle((IntPtr)(Globals.ThisAddIn.Application.Hwnd)));
        }

        private void btnManual_Click(object sender, RibbonControlEventArgs e)
        {
            frmManualSelectArima manualSelFrm0409 = new frmManualSelectArima();
            manualSelFrm0409.Show(System.Windows.Forms.NativeWindow.FromHandle((IntPtr)(Globals.ThisAddIn.Application.Hwnd)));
        }
        private void btnModelCompare_Click(object sender, RibbonControlEventArgs e)
        {
            frmModelPerformance showModelCompFrm = new frmModelPerformance();
            showModelCompFrm.Show(System.Windows.Forms.NativeWindow.FromHandle((IntPtr)(Globals.ThisAddIn.Application.Hwnd)));
        }

        
        private void btnScenario_Click(object sender, RibbonControlEventArgs e)
        {
            // Scenarios change explanatory variables, so an empty independent-variable list blocks
            // the form.
            if (Globals.ThisAddIn.mIndependentVariables.Length > 0)
            {
                frmScenariocs popScenario = new frmScenariocs();
                popScenario.Show(System.Windows.Forms.NativeWindow.FromHandle((IntPtr)(Globals.ThisAddIn.Application.Hwnd)));
            }
            else { MessageBox.Show("Define Explanatory Variables !\nYou have not selected any explanatory variables, scenarios can only be analysed based on changes to explanatory variables.\nPlease use the 'Range Select' button to redefine your data ranges.", "AutoStat", MessageBoxButtons.OK, MessageBoxIcon.Warning); }
        }

        // The held-out error of each model and the models ranked by it, from the last automatic
        // selection; Model Performance writes them beside the R-squared scores.
        internal double[] secondaryScore;
        internal int[] secondaryIndex;

        /// <summary>
        /// Fits every candidate model on the leading part of the data and scores them on the
        /// held-out tail. It then writes only the winner's full results to the output sheet.
        /// </summary>
        internal void AutoSelectModelAndOutputCharts(Excel.Worksheet outsheet, out Matrix<double> modelforecast, out string[] strOutType, out int currowpos, out string modelselected, out double[] correlation, out int[] correlationindex)
        {
            System.Data.DataTable dt = Globals.ThisAddIn.mDtForecastVariables;

            int intFrequency = Globals.ThisAddIn.mFrequency;
            int intRows = dt.Rows.Count;
            int intCol = dt.Columns.Count - 1;
            int intPeriods = Globals.ThisAddIn.mForecastHorizon;
            int intThisLag = Convert.ToInt32(Globals.ThisAddIn.mVARLag);
            string intInterceptAndTrend = ((string)Globals.ThisAddIn.mForecastType).ToLower();                                    
            double strConfidence = (((double)(95)) / 100);
            // The last 10% of rows, rounded up, are held out for scoring. For example, 45 rows
            // gives ceil(4.5) = 5 held-out rows and ofsRows = 40.
            int ofsRows = Globals.ThisAddIn.mDtForecastVariables.Rows.Count - Convert.ToInt16(Math.Ceiling(Globals.ThisAddIn.mDtForecastVariables.Rows.Count * 0.1));
            Matrix<double> MatrixData = Globals.ThisAddIn.mMatrix;
            Matrix<double> MatrixForecast = new DenseMatrix(intPeriods, intPeriods);
            Matrix<double> simmat = new DenseMatrix(intRows, intCol);
            Matrix<double> residualmat = new DenseMatrix(intRows, intCol);
            Matrix<double> goodnessMatrix = new DenseMatrix(intRows, 10);
            Globals.ThisAddIn.ConvertMatrixToDt(MatrixForecast);
            int r1;
            // With several dependent series, the VAR loses the first lag rows, so the usable row
            // count is shortened by the lag.
            if (Globals.ThisAddIn.mDependentVariables.Contains(','))
            { r1 = MatrixData.RowCount - intThisLag; }
            else
                { r1 = MatrixData.RowCount; }
            // One extra regressor column for "constant" or "trend", two for "both", and none
            // otherwise.
            int varIntercept = (intInterceptAndTrend == "constant") ? 1 : ((intInterceptAndTrend == "trend") ? 1 : ((intInterceptAndTrend == "both") ? 2 : 0));
            int varSeasaonlity = 1;
            // Frequency 1 has no seasonal pattern, so the seasonal offset stays at 1. Otherwise,
            // for time-series data, it comes from the first date in the data.
            if (Globals.ThisAddIn.mFrequency == 1)
            {
                varSeasaonlity = 1;
            }
            else if (Globals.ThisAddIn.mHasTimeSeries)
            {
            varSeasaonlity = Globals.ThisAddIn.GetStarter(Convert.ToDateTime(Globals.ThisAddIn.mDtForecastVariables.Rows[0][0].ToString()));
            }
            Matrix<double> VARInput;
            if (Globals.ThisAddIn.mHasExog)
            {
                Matrix<double> VARInput1 = new DenseMatrix(r1, intCol * (intThisLag + 1) + varIntercept + varSeasaonlity - 1 + Globals.ThisAddIn.mMtInputExog.ColumnCount);
                VARInput = MatrixData;
                VARInput.Append(Globals.ThisAddIn.mMtInputExog);
                // The exogenous columns for the held-out rows are taken from the forecast input.
                // They start after the dependent columns and cover the same tail as ofsRows.
                Globals.ThisAddIn.mMtOutOfSampleExog = Globals.ThisAddIn.mMtInputForecast.SubMatrix(ofsRows, Globals.ThisAddIn.mDtForecastVariables.Rows.Count - ofsRows, Globals.ThisAddIn.mDtForecastVariables.Columns.Count - 1, Globals.ThisAddIn.mMtInputExog.ColumnCount);
            }
            else
            {
                VARInput = MatrixData;
                Globals.ThisAddIn.mMtOutOfSampleExog = null;
            }
            Matrix<double> Zmatrix;
            Matrix<double> BetaEstimaitor;
            Matrix<double> ResidualEstimator;
            if (Globals.ThisAddIn.mHasExog)
            {
                Zmatrix = new DenseMatrix(intCol, intCol * intThisLag + varIntercept + varSeasaonlity - 1 + Globals.ThisAddIn.mMtInputExog.ColumnCount);
                BetaEstimaitor = new DenseMatrix(intCol, intCol);
                ResidualEstimator = new DenseMatrix(r1, intCol);
                ResidualEstimator = new DenseMatrix(r1, intCol);
            }
            else
            {
                Zmatrix = new DenseMatrix(intCol, intCol * intThisLag + varIntercept + varSeasaonlity - 1);
                BetaEstimaitor = new DenseMatrix(intCol, intCol);
                ResidualEstimator = new DenseMatrix(r1, intCol);
                ResidualEstimator = new DenseMatrix(r1, intCol);
            }
            Vector<double> VarforeccastV = null;
            Matrix<double> Varforeccast = null;

            // Several dependent series, or one series with exogenous inputs, use the multivariate
            // VAR. A single series with no exogenous inputs uses ARIMA on its first column.
            if (Globals.ThisAddIn.mDependentVariables.Contains(',') || (!Globals.ThisAddIn.mDependentVariables.Contains(',') && Globals.ThisAddIn.mHasExog))
            {
                int intThisLag1 = Globals.ThisAddIn.AutoGenerateOFSLag();

                StatModel varmodel = new StatModel();
                Varforeccast = varmodel.VAR_outofsample(MatrixData, intThisLag1, ofsRows, varSeasaonlity, strConfidence, intInterceptAndTrend, intFrequency, Globals.ThisAddIn.mMtInputExog, Globals.ThisAddIn.mMtOutOfSampleExog);
            }
            else
            {
                Vector<double> Predictor = VARInput.Column(0);
                double[] values = Predictor.ToArray();
                ARIMA.ARIMA varArima = new ARIMA.ARIMA();
                VarforeccastV = varArima.ARIMA_out_of_sample(values, ofsRows);
            }
            //*******BPNN*Start


            //for BPNN, ENter the lag for the input. Lag1 as the first index, lag2 as the second index, for only one lag, enter one number for the first index
            int[] lagVector = new int[] { 5, 2, 3 };
            BPNN.ComputeNeuralNet out_of_sample_BPNN = new BPNN.ComputeNeuralNet(VARInput, trainRows: ofsRows);
            out_of_sample_BPNN.ForecastAhead(10);
            //------------------------------BPNN End
            //*******SVR*Start
            Matrix<double> tool,

                test_svr_unsales, test_y;
            int nb_node = 10;
            int no_trees = 2;
            double C = 10;
            ML_SVR_OFS_Library.svr_jaldania svr_out_of_sample = new ML_SVR_OFS_Library.svr_jaldania();
            svr_out_of_sample.Pred_outofSample(VARInput, out tool, ofsRows, nb_node, out test_svr_unsales, out test_y, no_trees, C, -1);
            //--------------------------SVR End
            //Call KNN//
            KNN.KNN_pattern_matching out_of_sample_KNN = new KNN.KNN_pattern_matching(VARInput, ofsRows, null);
            out_of_sample_KNN.ForecastAhead(10);

            //----------------------------KNN End
            r1 = MatrixData.RowCount;
            intCol = MatrixData.ColumnCount - 1;
            Matrix<double> mtrxANN = out_of_sample_BPNN.unscaled_predictions.SubMatrix(0, r1 - ofsRows, 0, intCol + 1);
            Matrix<double> mtrxSVR = test_svr_unsales.SubMatrix(0, r1 - ofsRows, 0, intCol + 1);
            Matrix<double> mtrxKNN = out_of_sample_KNN.ofs_forecast.SubMatrix(0, r1 - ofsRows, 0, intCol + 1);
            Matrix<double> mtrxTHETA = tool.SubMatrix(0, r1 - ofsRows, 0, intCol + 1);
            strOutType = null;
            double[] Rsquare;
            int[] Rindex;
            int intModel = 1;
            // The same VAR-or-ARIMA split as above decides whether the benchmark forecast is
            // passed as a matrix or as a single column.
            if (Globals.ThisAddIn.mDependentVariables.Contains(',') || (!Globals.ThisAddIn.mDependentVariables.Contains(',') && Globals.ThisAddIn.mHasExog))
            {
                AutoSelection.Auto_Selection autoSel = new AutoSelection.Auto_Selection();
                intModel = autoSel.auto_comparison(mtrxTHETA, Varforeccast, mtrxANN, mtrxSVR, mtrxKNN, out Rsquare, out Rindex, out secondaryScore, out secondaryIndex);
            }
            else
            {
                AutoSelection.Auto_Selection autoSel = new AutoSelection.Auto_Selection();
                intModel = autoSel.auto_comparison(mtrxTHETA, VarforeccastV.ToColumnMatrix(), mtrxANN, mtrxSVR, mtrxKNN, out Rsquare, out Rindex, out secondaryScore, out secondaryIndex);
            }

            correlation = Rsquare;
            correlationindex = Rindex;
            modelforecast = null;
            currowpos = 0;
            modelselected = "";
            Matrix<double> vstrOutType;
            // The selector returns 1 to 4. Each case forecasts the exogenous inputs with the
            // chosen model's method before writing results. Any other value leaves the forecast
            // null and the row position at 0.
            switch (intModel)
            {
                case 1:
                    Globals.ThisAddIn.mMtInputExogFcast = null;
                    Globals.ThisAddIn.mMtInputExogFcast = Globals.ThisAddIn.ForecastExogVariables(Globals.ThisAddIn.mMtInputExog, intPeriods, 1);
                    if (Globals.ThisAddIn.mDependentVariables.Contains(',') || (!Globals.ThisAddIn.mDependentVariables.Contains(',') && Globals.ThisAddIn.mHasExog))
                    {
                        outputVARModelResults(outsheet, out vstrOutType, out strOutType, out currowpos);
                        modelselected = "Vector Auto Regression (VAR)";
                    }
                    else
                    {
                        outputARIMAModelResults(outsheet, out vstrOutType, out strOutType, out currowpos);
                        modelselected = "Autoregressive integrated moving average (ARIMA)";
                    }

                    modelforecast = vstrOutType;
                    break;
                case 2:
                    Globals.ThisAddIn.mMtInputExogFcast = null;
                    Globals.ThisAddIn.mMtInputExogFcast = Globals.ThisAddIn.ForecastExogVariables(Globals.ThisAddIn.mMtInputExog, intPeriods, 2);
                    modelselected = "Back Propagation Neural Network";
                    outputBPNNResults(outsheet, out vstrOutType, out strOutType, out currowpos);
                    modelforecast = vstrOutType;
                    break;
                case 3:
                    Globals.ThisAddIn.mMtInputExogFcast = null;
                    Globals.ThisAddIn.mMtInputExogFcast = Globals.ThisAddIn.ForecastExogVariables(Globals.ThisAddIn.mMtInputExog, intPeriods, 3);
                    modelselected = "Support Vector Regression";
                    outputSVRResults(outsheet, out vstrOutType, out strOutType, out currowpos);
                    modelforecast = vstrOutType;
                    break;
                case 4:
                    Globals.ThisAddIn.mMtInputExogFcast = null;
                    Globals.ThisAddIn.mMtInputExogFcast = Globals.ThisAddIn.ForecastExogVariables(Globals.ThisAddIn.mMtInputExog, intPeriods, 4);
                    modelselected = "k-Nearest Neighbour";
                    outputKNNResults(outsheet, out vstrOutType, out strOutType, out currowpos);
                    modelforecast = vstrOutType;
                    break;
            }

        }

        public void GenerateQuickReportNew()
        {
            throw new NotImplementedException();
        }

        internal void outputVARModelResults(Excel.Worksheet outsheet, out Matrix<double> forecast, out string[] strOutType, out int currowpos)
        {
            throw new NotImplementedException();
        }

        internal void outputARIMAModelResults(Excel.Worksheet outsheet, out Matrix<double> forecast, out string[] strOutType, out int currowpos)
        {
            throw new NotImplementedException();
        }

        internal void outputBPNNResults(Excel.Worksheet outsheet, out Matrix<double> forecast, out string[] strOutType, out int currowpos)
        {
            throw new NotImplementedException();
        }

        internal void outputSVRResults(Excel.Worksheet outsheet, out Matrix<double> forecast, out string[] strOutType, out int currowpos)
        {
            throw new NotImplementedException();
        }

        internal void outputKNNResults(Excel.Worksheet outsheet, out Matrix<double> forecast, out string[] strOutType, out int currowpos)
        {
            throw new NotImplementedException();
        }

        private void btnDataVis_Click(object sender, RibbonControlEventArgs e)
        {
            frmDecomposition popDecom = new frmDecomposition();
            popDecom.Show(System.Windows.Forms.NativeWindow.FromHandle((IntPtr)(Globals.ThisAddIn.Application.Hwnd)));
        }

        private void btnDecom_Click(object sender, RibbonControlEventArgs e)
        {
            frmDataAttributes popDataAtt = new frmDataAttributes();
            popDataAtt.Show(System.Windows.Forms.NativeWindow.FromHandle((IntPtr)(Globals.ThisAddIn.Application.Hwnd)));
        }

        private void btnQRptConfig_Click(object sender, RibbonControlEventArgs e)
        {
            frmSettings popSettingFrom0409 = new frmSettings();
            popSettingFrom0409.Show(System.Windows.Forms.NativeWindow.FromHandle((IntPtr)(Globals.ThisAddIn.Application.Hwnd)));
        }

        private void btnOtherTests_Click(object sender, RibbonControlEventArgs e)
        {
            if ((Globals.ThisAddIn.mDependentVariables.Contains(',')) || (!Globals.ThisAddIn.mDependentVariables.Contains(',') && Globals.ThisAddIn.mHasExog))
            {
                frmOtherTests otherTestFrm = new frmOtherTests();
                otherTestFrm.Show(System.Windows.Forms.NativeWindow.FromHandle((IntPtr)(Globals.ThisAddIn.Application.Hwnd)));
            }
            else
            {
                MessageBox.Show("ERROR !\nHypothesis tests are run only for a Vector Autoregression Model, containing multiple variables (multiple columns of data).\nThe data you have selected contains only a single variable. Please select more variables using the ‘Define Variables’ button.", "AutoStat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        private void btnTornado_Click(object sender, RibbonControlEventArgs e)
        {
            frmTornadoAnalysis tornadoFrm = new frmTornadoAnalysis();
            tornadoFrm.Show(System.Windows.Forms.NativeWindow.FromHandle((IntPtr)(Globals.ThisAddIn.Application.Hwnd)));
        }

        private void btnAbout_Click(object sender, RibbonControlEventArgs e)
        {
            frmAbout aboutFrm = new frmAbout();
            aboutFrm.Show(System.Windows.Forms.NativeWindow.FromHandle((IntPtr)(Globals.ThisAddIn.Application.Hwnd)));
            SetLicenseLabels();
        }

        /// <summary>
        /// Shows the license type and the days left in the ribbon's labels.
        /// </summary>
        private void SetLicenseLabels()
        {
            // The label text follows license state. Trial users always see the days left. Licensed
            // users see them only within the final 30 days.
            if (Globals.ThisAddIn.mValidLicense)
            {
                if (Globals.ThisAddIn.mLicenseType == "Trial")
                {
                    label2.Label = "■ Free Trial ■";
                    if (Globals.ThisAddIn.mLicDaysLeft > 0)
                    {
                        label3.Label = ((int)Globals.ThisAddIn.mLicDaysLeft).ToString() + " Day(s) Left";
                    }
                    else { label3.Label = "---"; }
                }
             else 
                {
                    label2.Label = "■ Licensed ■";

                    if (Globals.ThisAddIn.mLicDaysLeft > 0 && Globals.ThisAddIn.mLicDaysLeft <= 30)
                    {
                        label3.Label = ((int)Globals.ThisAddIn.mLicDaysLeft).ToString() + " Day(s) Left";
                    }
                    else { label3.Label = ""; }
                }
             
            }
            else
            {
                label2.Label = "■ Expired ■";
                if (Globals.ThisAddIn.mLicenseType == "Trial")
                {
                    label3.Label = "Please Purchase";
                }
                else
                {
                    label3.Label = "Please Renew";
                }
            }
           

            
        }

    }
}
