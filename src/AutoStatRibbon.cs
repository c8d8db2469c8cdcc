/*
 * Connects the AutoStat ribbon buttons to the add-in state kept on Globals.ThisAddIn, and produces
 * the quick report. When the ribbon loads, GetLicenseInfo reads the two encrypted registry values
 * (writing a trial entry on first run), ValidateLicense turns the result into a message, and
 * Ribbon1_Load disables the buttons if needed and subscribes to Excel's workbook events. Each
 * workbook activation clears the shared data, reloads the settings saved as custom document
 * properties and enables buttons in three levels: Select Data, then the data buttons, then every
 * forecasting button. For the quick report, GenerateQuickReportNew reloads the data and adds a
 * sheet; AutoSelectModelAndOutputCharts scores four model families on held-out rows, picks one and
 * calls that model's output method. That method writes its table and chart through
 * WriteModelResults and WriteTable.
 */
using System;
using System.Collections.Generic;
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
using MathNet.Numerics.Statistics;

namespace AutoStat
{
    public partial class AutoStatRibbon
    {
        /// <summary>
        /// Reads the License and Validation registry values, each AES-encrypted text split on ';',
        /// and copies their fields into Globals.ThisAddIn. It returns mValidLicense, which is true
        /// until the stored expiry date has passed. Malformed content throws here rather than
        /// returning false: too few fields gives IndexOutOfRangeException and a non-numeric count
        /// gives FormatException from Convert.ToInt32. Ribbon1_Load catches these and reports the
        /// entry as corrupted.
        /// </summary>
        public bool GetLicenseInfo() // Validate License
        {
            SimpleAES AES = new SimpleAES();
            ModifyRegistry MyReg = new ModifyRegistry();
            string s = MyReg.Read("License");

            string sval = MyReg.Read("Validation");

            // A missing or empty License value means no entry exists yet. A 30-day trial entry is
            // written, then both values are read back so the checks below test what the registry
            // actually holds.
            if (s == null || s == "") // trial started
            {
                // Dates are stored as yyyy/MM/dd in UTC, the same format and clock that the
                // parsing and the days-left arithmetic below use. The expiry is today plus 30
                // days, which matches the 30 valid days stored in the license text.
                string CurrDateTime_LIC = DateTime.UtcNow.ToString("yyyy/MM/dd");
                string ExpiryDate_LIC = DateTime.UtcNow.AddDays(30).ToString("yyyy/MM/dd");
                string LastUsedDate_LIC = CurrDateTime_LIC;
                string LastServerValDate_LIC = CurrDateTime_LIC;
                // This code becomes mLicIsValid when the entry is parsed below.
                string Validation_LICCode = "1";

                //Set Value
                string l = "Trial" + ";" + "1.0.0.0" + ";" + "Evaluation" + ";" + "TempKey" + ";" + (30).ToString();
                // The Validation fields are read back by index: 0 installed, 1 expires, 2 last
                // used, 3 last server validation, 4 validity code. The parsing below depends on
                // this order.
                string v = CurrDateTime_LIC + ";" + ExpiryDate_LIC + ";" + LastUsedDate_LIC + ";" + LastServerValDate_LIC + ";" + Validation_LICCode;

                MyReg.Write("License", AES.Encrypt(l));
                MyReg.Write("Validation", AES.Encrypt(v));
                s = MyReg.Read("License");
                sval = MyReg.Read("Validation");

            }
            // This can still be empty after the trial branch if the write did not persist, or if
            // only Validation is missing. In that case the method returns false without setting
            // any license field, so mLicenseType keeps whatever it held before.
            if (s == null || s == "" || sval == null || sval == "")
            {
                MessageBox.Show("Trial/License information does not exist or is corrupted.");
                return false;
            }

            // Both values are decrypted and split into fields. Every index used below must exist,
            // or the method throws.
            string[] licInfo = AES.Decrypt(s).Split(';');
            string[] licVal = AES.Decrypt(sval).Split(';');

            //--Start. Licensed entries hold their license fields at later indexes than trial entries.
            if (licInfo[0].Trim().ToUpper() == "TRIAL")
            {
                // Trial layout of the license text: type, ID, edition, key and valid days at
                // indexes 0 to 4. The type was matched after trimming and upper-casing, but it is
                // stored exactly as read.
                Globals.ThisAddIn.mLicenseType = licInfo[0]; // Trial/Expired/Licensed
                Globals.ThisAddIn.mLicenseID = licInfo[1]; // 1, Client ID
                Globals.ThisAddIn.mLicenseEdition = licInfo[2]; // Trial/Expired/Licensed
                Globals.ThisAddIn.mLicenseKey = licInfo[3]; // 1
                Globals.ThisAddIn.mLicValidDays = Convert.ToInt32(licInfo[4]);

                CultureInfo provider = new CultureInfo("en-US");
                // The TryParseExact results are ignored. A field that fails to parse leaves
                // DateTime.MinValue. For mExpiresOn that gives a hugely negative days-left value,
                // so the license reads as expired.
                DateTime.TryParseExact(licVal[0], "yyyy/MM/dd", provider, DateTimeStyles.None, out Globals.ThisAddIn.mInstalledOn);
                DateTime.TryParseExact(licVal[1], "yyyy/MM/dd", provider, DateTimeStyles.None, out Globals.ThisAddIn.mExpiresOn);
                DateTime.TryParseExact(licVal[2], "yyyy/MM/dd", provider, DateTimeStyles.None, out Globals.ThisAddIn.mLastUsed);
                DateTime.TryParseExact(licVal[3], "yyyy/MM/dd", provider, DateTimeStyles.None, out Globals.ThisAddIn.mLastServerValidation);

                Globals.ThisAddIn.mLicIsValid = Convert.ToInt32(licVal[4]);
            }
            else
            {
                // Licensed layout: the key is at index 4 and the valid days at index 5, index 3 is
                // skipped, and the last-used date comes from index 7 of the license text instead
                // of the Validation value. A licensed entry therefore needs at least eight fields.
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
            // The address comes from the first interface reported as up, in the order
            // GetAllNetworkInterfaces returns them.
            Globals.ThisAddIn.mMacAddress = macAddr.ToString();

            // Days left is the whole days to the expiry date plus one. TimeSpan.Days truncates
            // toward zero. Example: expiry 30 days ahead at midnight and now at noon gives 29.5
            // days, so Days is 29 and 30 days are left. At noon on the expiry date itself the span
            // is -0.5 days, Days is 0, and 1 day is left.
            Globals.ThisAddIn.mLicDaysLeft = (Globals.ThisAddIn.mExpiresOn - DateTime.UtcNow).Days + 1;

            Globals.ThisAddIn.mValidLicense = true;
            // A negative value means more than a day past expiry. The else-if covers the expiry
            // date itself, where truncation still gives 1 day left but the expiry moment is
            // already past.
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
        /// Turns GetLicenseInfo's result into a pass or fail plus a message for the user. On
        /// failure it zeroes mLicIsValid and mLicDaysLeft. A pass also requires that days left not
        /// exceed the license's valid days plus one. Example: a fresh 30-day trial has 30 days left
        /// against a limit of 31 and passes, while an expiry 40 days ahead gives 41 and fails as
        /// outside the licensed period.
        /// </summary>
        private bool ValidateLicense(out string errorMessage)
        {
            if (!GetLicenseInfo())
            {
                Globals.ThisAddIn.mLicIsValid = 0;
                Globals.ThisAddIn.mLicDaysLeft = 0;
                // This test is case-sensitive, but GetLicenseInfo matched the type after trimming
                // and upper-casing. A stored "TRIAL", or a type never set because GetLicenseInfo
                // returned early, gets the license wording.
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
        /// During deactivation the closing workbook is still counted, so a count of 1 means the
        /// only open workbook is losing focus. Every data button is then disabled, Select Data
        /// included. Application_WorkbookOpen re-enables Select Data later.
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
            // btnTornado is hidden by the designer, so its Enabled state here does not show.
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
        /// Only Select Data is enabled here. The other buttons wait for
        /// Application_ActiveWorkbookChanged, which reads the workbook's saved settings, or for the
        /// Select Data and Define Variables dialogs.
        /// </summary>
        private void Application_WorkbookOpen(Excel.Workbook Wb)
        {
            if (!btnSelData.Enabled && Globals.ThisAddIn.mValidLicense)
            {
                btnSelData.Enabled = true;
            }

        }
        /// <summary>
        /// Runs on every workbook activation. With an invalid license it returns before changing
        /// anything, so the buttons stay as Ribbon1_Load left them. Otherwise it clears the
        /// per-workbook data, reloads the saved settings and enables the buttons at one of three
        /// levels.
        /// </summary>
        private void Application_ActiveWorkbookChanged(Excel.Workbook Wb)
        {
            if (!Globals.ThisAddIn.mValidLicense)
            {
                return; //do not enable buttons if license is not valid
            }
            bool bUseExistingSettings = false;
            bool bAllVarDefined = false;

            // The data of the previously active workbook is dropped so that a form opened next
            // cannot use it. GenerateQuickReportNew rebuilds it with LoadData before forecasting.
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
            // Output goes back to a range with no cell or sheet chosen.
            Globals.ThisAddIn.mOutput = "Range";
            Globals.ThisAddIn.mOutputCell = "";
            Globals.ThisAddIn.mOutputSheetName = "";

            // Each known property overwrites its setting. mHasHeaders, mHorizontalData,
            // mHasTimeSeries, mFrequency, mForecastHorizon and mVARLag are not cleared above, so a
            // workbook without those properties keeps the values of the workbook that was active
            // before. Names not listed in the switch are ignored.
            var props = (DocumentProperties)Wb.CustomDocumentProperties;
            foreach (DocumentProperty prop in props)
            {
                switch (prop.Name)
                {
                    // The presence of AutoStatRange alone marks the data as selected, even if its
                    // value cannot be read.
                    case "AutoStatRange":
                        bAllVarDefined = true;
                        // A value that cannot be read is swallowed, leaving the cleared default
                        // set above.
                        try { Globals.ThisAddIn.mStrInputDataRange = prop.Value.ToString(); } catch { }
                        break;
                    case "AutoStatInputSheetName":
                        try { Globals.ThisAddIn.mStrInputSheetName = prop.Value.ToString(); } catch { }
                        break;
                    case "AutoStatHeaders":
                        // Only the exact text "Yes" sets the flag. Any other value, such as "yes",
                        // clears it.
                        try {if (prop.Value.ToString() == "Yes") { Globals.ThisAddIn.mHasHeaders = true; } else { Globals.ThisAddIn.mHasHeaders = false; } } catch {}
                        break;
                    case "AutoStatHorizontal":
                        try { if (prop.Value.ToString() == "Yes") { Globals.ThisAddIn.mHorizontalData = true; } else { Globals.ThisAddIn.mHorizontalData = false; } } catch { }
                        break;
                    case "AutoStatTimeSeries":
                        try { if (prop.Value.ToString() == "Yes") { Globals.ThisAddIn.mHasTimeSeries = true; } else { Globals.ThisAddIn.mHasTimeSeries = false; } } catch { }
                        break;
                    // Only a readable dependent-variable list unlocks the forecasting buttons
                    // below.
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
                        // Convert.ToInt16 throws on non-numeric text or values outside ±32767. The
                        // catch swallows that and keeps the earlier value.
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
            // With no saved range, everything except Select Data is disabled, and Select Data is
            // left as it is.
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
                    // With saved variables every button is enabled. With a range but no variables,
                    // only Define Variables, Data Attributes and Data Visualization are enabled,
                    // matching the state after Select Data.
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
        /// Returns the value of the first custom document property named propertyName as text, or
        /// null when no property has that name.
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
            // Any exception while reading or parsing the license, such as too few fields or a
            // non-numeric count, is reported as corrupted license information.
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
                // The flag is set here explicitly because an exception thrown inside
                // GetLicenseInfo can come before it assigns mValidLicense.
                Globals.ThisAddIn.mValidLicense = false;
                MessageBox.Show(errorMessage, "AutoStat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DisableDataButtons();
            }
            // The labels are refreshed whether the check passed or failed.
            SetLicenseLabels();

            // The handlers are added even without a license. Open and activate test mValidLicense
            // before enabling anything, and deactivate only disables buttons.
            Globals.ThisAddIn.Application.WorkbookOpen += new Excel.AppEvents_WorkbookOpenEventHandler(Application_WorkbookOpen);
            Globals.ThisAddIn.Application.WorkbookDeactivate += new Excel.AppEvents_WorkbookDeactivateEventHandler(Application_WorkbookDeactivate);
            Globals.ThisAddIn.Application.WorkbookActivate += new Excel.AppEvents_WorkbookActivateEventHandler(Application_ActiveWorkbookChanged);
        }

        /// <summary>
        /// Opens the Select Data dialog modally, owned by Excel's window. After OK, with a
        /// non-empty mInputDataRange, it enables the first data level and disables the forecasting
        /// buttons, because their variable assignment no longer matches the new range. Cancel, a
        /// null range or zero rows leave the buttons unchanged.
        /// </summary>
        private void btnSelData_Click(object sender, RibbonControlEventArgs e)
        {
            if (Globals.ThisAddIn.Application.Workbooks.Count == 0) { return; }
            frmSelectData selectdatafrm = new frmSelectData();
            selectdatafrm.ShowDialog(System.Windows.Forms.NativeWindow.FromHandle((IntPtr)(Globals.ThisAddIn.Application.Hwnd)));
            if (selectdatafrm.DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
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

        /// <summary>
        /// After OK, with at least one forecast-variable row, it enables every analysis and
        /// forecasting button. The Define Variables button is not touched. Cancel or an empty table
        /// leaves the buttons as they were.
        /// </summary>
        private void btnDefineData_Click(object sender, RibbonControlEventArgs e)
        {
            frmAssignData defineDataFrm = new frmAssignData();
            defineDataFrm.ShowDialog(System.Windows.Forms.NativeWindow.FromHandle((IntPtr)(Globals.ThisAddIn.Application.Hwnd)));
            if (defineDataFrm.DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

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

        /// <summary>
        /// Show is modeless: this handler returns at once while the form stays open.
        /// </summary>
        private void btnAuto_Click(object sender, RibbonControlEventArgs e)
        {
            frmAutoSelect autoSelect = new frmAutoSelect();
            autoSelect.Show(System.Windows.Forms.NativeWindow.FromHandle((IntPtr)(Globals.ThisAddIn.Application.Hwnd)));
        }

        private void btnQRpt_Click(object sender, RibbonControlEventArgs e)
        {
            GenerateQuickReportNew();
        }

        /// <summary>
        /// ShowDialog blocks until the Processing form closes, with Excel's window as its owner.
        /// </summary>
        public void showProgress()
        {
            Form forecastprog = new Processing();
            forecastprog.ShowInTaskbar = false;
            forecastprog.ShowDialog(System.Windows.Forms.NativeWindow.FromHandle((IntPtr)(Globals.ThisAddIn.Application.Hwnd)));
        }

        /// <summary>
        /// Process.Start with a web address opens it in the shell's default browser.
        /// </summary>
        private void btnAbtHlp_Click(object sender, RibbonControlEventArgs e)
        {
            Process.Start("http://forecast-vendor.example/autostattutorial.php?dc=AutostatHelp");
        }

        private void btnAbtFB_Click(object sender, RibbonControlEventArgs e)
        {
            Process.Start("http://www.forecast-vendor.example/asfeedback.php");
        }

        /// <summary>
        /// The condition reduces to two cases: the dependent list contains a comma, meaning several
        /// forecast variables, or explanatory variables exist. Example: "Sales" alone with no
        /// explanatory variables gives the warning, while "Sales,Price" opens the form. The form
        /// opened is the same one the Tornado button opens.
        /// </summary>
        private void btnTestCaus_Click(object sender, RibbonControlEventArgs e)
        {
            if ((Globals.ThisAddIn.mDependentVariables.Contains(',')) || (!Globals.ThisAddIn.mDependentVariables.Contains(',') && Globals.ThisAddIn.mHasExog))
            {
                frmTornadoAnalysis popCausF = new frmTornadoAnalysis();
                popCausF.Show(System.Windows.Forms.NativeWindow.FromHandle((IntPtr)(Globals.ThisAddIn.Application.Hwnd)));
            }
            else
            {
                MessageBox.Show("Define Explanatory Variables !\nYou have selected only one variable, Causality tests cannot be run on a single variable.\nPlease use the 'Range Select' button to redefine your data ranges.", "AutoStat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Opens frmOtherTests modelessly without the variable check that btnOtherTests_Click
        /// makes.
        /// </summary>
        private void btnTestBlock_Click(object sender, RibbonControlEventArgs e)
        {
            frmOtherTests testMultivariateFrm = new frmOtherTests();
            testMultivariateFrm.Show(System.Windows.Forms.NativeWindow.FromHandle((IntPtr)(Globals.ThisAddIn.Application.Hwnd)));
        }

        private void btnManual_Click(object sender, RibbonControlEventArgs e)
        {
            frmManualSelectArima manualSelFrm = new frmManualSelectArima();
            manualSelFrm.Show(System.Windows.Forms.NativeWindow.FromHandle((IntPtr)(Globals.ThisAddIn.Application.Hwnd)));
        }
        private void btnModelCompare_Click(object sender, RibbonControlEventArgs e)
        {
            frmModelPerformance showModelCompFrm = new frmModelPerformance();
            showModelCompFrm.Show(System.Windows.Forms.NativeWindow.FromHandle((IntPtr)(Globals.ThisAddIn.Application.Hwnd)));
        }

        
        /// <summary>
        /// Scenarios need at least one explanatory variable name. Activation resets this list to
        /// "", so an empty list gives the warning.
        /// </summary>
        private void btnScenario_Click(object sender, RibbonControlEventArgs e)
        {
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
        /// Holds out the last 10% of the rows, rounded up, and trains model 1 (VAR or ARIMA), the
        /// neural network, SVR and KNN on the leading rows. Their predictions for the held-out rows
        /// go to auto_comparison, which returns the chosen model number from 1 to 4, the R² of each
        /// model and the ranking. It then forecasts the explanatory variables by the chosen method
        /// and calls that model's output method, which writes on outsheet and fills the out
        /// parameters.
        /// </summary>
        internal void AutoSelectModelAndOutputCharts(Excel.Worksheet outsheet, out Matrix<double> modelforecast, out string[] strOutType, out int currowpos, out string modelselected, out double[] correlation, out int[] correlationindex)
        {
            System.Data.DataTable dt = Globals.ThisAddIn.mDtForecastVariables;

            int intFrequency = Globals.ThisAddIn.mFrequency;
            int intRows = dt.Rows.Count;
            // The first DataTable column holds the period keys, so intCol counts only the variable
            // columns.
            int intCol = dt.Columns.Count - 1;
            int intPeriods = Globals.ThisAddIn.mForecastHorizon;
            int intThisLag = Globals.ThisAddIn.mVARLag;
            string strInterceptAndTrend = Globals.ThisAddIn.mForecastType.ToLower();                                    
            double dblConfidence = Globals.ThisAddIn.ci;
            // Training rows are the row count less ceil(10%). Examples: 50 rows give 45 training
            // and 5 held out, and 41 rows give 36 and 5. Convert.ToInt16 throws OverflowException
            // once the held-out count passes 32767, which is above 327,670 rows.
            int ofsRows = Globals.ThisAddIn.mDtForecastVariables.Rows.Count - Convert.ToInt16(Math.Ceiling(Globals.ThisAddIn.mDtForecastVariables.Rows.Count * 0.1));
            Matrix<double> MatrixData = Globals.ThisAddIn.mMatrix;
            Matrix<double> MatrixForecast = new DenseMatrix(intPeriods, intPeriods);
            Matrix<double> simmat = new DenseMatrix(intRows, intCol);
            Matrix<double> residualmat = new DenseMatrix(intRows, intCol);
            Matrix<double> goodnessMatrix = new DenseMatrix(intRows, 10);
            Globals.ThisAddIn.ConvertMatrixToDt(MatrixForecast);
            int r1;
            // r1 is reassigned from the row count before the held-out predictions are cut.
            if (Globals.ThisAddIn.mDependentVariables.Contains(','))
            { r1 = MatrixData.RowCount - intThisLag; }
            else
                { r1 = MatrixData.RowCount; }
            // "constant" or "trend" adds 1 term, "both" adds 2, and any other forecast type adds
            // 0.
            int varIntercept = (strInterceptAndTrend == "constant") ? 1 : ((strInterceptAndTrend == "trend") ? 1 : ((strInterceptAndTrend == "both") ? 2 : 0));
            int varStarter = 1;
            // The season start is 1 for yearly data or non-dated keys. Otherwise GetStarter
            // derives it from the first key date.
            if (Globals.ThisAddIn.mFrequency == 1)
            {
                varStarter = 1;
            }
            else if (Globals.ThisAddIn.mHasTimeSeries)
            {
            varStarter = Globals.ThisAddIn.GetStarter(Convert.ToDateTime(Globals.ThisAddIn.mDtForecastVariables.Rows[0][0].ToString()));
            }
            Matrix<double> VARInput;
            // With explanatory variables, the models get mMatrix with the explanatory columns
            // appended. The held-out explanatory rows are cut from mMtInputForecast, starting at
            // column (table columns - 1). Example: 50 rows and 3 table columns take rows 45 to 49
            // from column 2.
            if (Globals.ThisAddIn.mHasExog)
            {
                Matrix<double> VARInput1 = new DenseMatrix(r1, intCol * (intThisLag + 1) + varIntercept + varStarter - 1 + Globals.ThisAddIn.mMtInputExog.ColumnCount);
                VARInput = MatrixData.Append(Globals.ThisAddIn.mMtInputExog);
                Globals.ThisAddIn.mMtOutOfSampleExog = Globals.ThisAddIn.mMtInputForecast.SubMatrix(ofsRows, Globals.ThisAddIn.mDtForecastVariables.Rows.Count - ofsRows, Globals.ThisAddIn.mDtForecastVariables.Columns.Count - 1, Globals.ThisAddIn.mMtInputExog.ColumnCount);
            }
            else
            {
                VARInput = MatrixData;
                Globals.ThisAddIn.mMtOutOfSampleExog = null;
            }
            Matrix<double> Zmatrix;
            Matrix<double> BetaEstimator;
            Matrix<double> ResidualEstimator;
            if (Globals.ThisAddIn.mHasExog)
            {
                Zmatrix = new DenseMatrix(intCol, intCol * intThisLag + varIntercept + varStarter - 1 + Globals.ThisAddIn.mMtInputExog.ColumnCount);
                BetaEstimator = new DenseMatrix(intCol, intCol);
                ResidualEstimator = new DenseMatrix(r1, intCol);
            }
            else
            {
                Zmatrix = new DenseMatrix(intCol, intCol * intThisLag + varIntercept + varStarter - 1);
                BetaEstimator = new DenseMatrix(intCol, intCol);
                ResidualEstimator = new DenseMatrix(r1, intCol);
            }
            Vector<double> VarForecastV = null;
            Matrix<double> VarForecast = null;

            // Model 1 follows the same rule as the causality test. Several variables or
            // explanatory variables use a VAR held-out forecast with the lag from
            // AutoGenerateOFSLag. A single variable uses ARIMA on column 0 only.
            if (Globals.ThisAddIn.mDependentVariables.Contains(',') || (!Globals.ThisAddIn.mDependentVariables.Contains(',') && Globals.ThisAddIn.mHasExog))
            {
                int intOfsLag = Globals.ThisAddIn.AutoGenerateOFSLag();

                StatModel varmodel = new StatModel();
                VarForecast = varmodel.VAR_outofsample(MatrixData, intOfsLag, ofsRows, varStarter, dblConfidence, strInterceptAndTrend, intFrequency, Globals.ThisAddIn.mMtInputExog, Globals.ThisAddIn.mMtOutOfSampleExog);
            }
            else
            {
                Vector<double> Predictor = VARInput.Column(0);
                double[] values = Predictor.ToArray();
                ARIMA.ARIMA varArima = new ARIMA.ARIMA();
                VarForecastV = varArima.ARIMA_out_of_sample(values, ofsRows);
            }
            //*******BPNN*Start


            //for BPNN, ENter the lag for the input. Lag1 as the first index, lag2 as the second index, for only one lag, enter one number for the first index
            int[] lagVector = new int[] { 5, 2, 3 };
            // The network is trained on the first ofsRows rows of VARInput. ForecastAhead uses a
            // fixed 10 rather than the horizon, and unscaled_predictions is read below.
            BPNN.ComputeNeuralNet out_of_sample_BPNN = new BPNN.ComputeNeuralNet(VARInput, trainRows: ofsRows);
            out_of_sample_BPNN.ForecastAhead(10);
            //------------------------------BPNN End
            //*******SVR*Start
            Matrix<double> theta, test_svr_unscaled, test_y;
            int nb_node = 10;
            int no_trees = 2;
            double C = 10;
            ML_SVR_OFS_Library.svr_jaldania svr_out_of_sample = new ML_SVR_OFS_Library.svr_jaldania();
            // The SVR call fills theta and test_svr_unscaled. Both are compared below: theta as
            // auto_comparison's first argument and test_svr_unscaled as the SVR model.
            svr_out_of_sample.Pred_outofSample(VARInput, out theta, ofsRows, nb_node, out test_svr_unscaled, out test_y, no_trees, C, -1);
            //--------------------------SVR End
            //Call KNN//
            KNN.KNN_pattern_matching out_of_sample_KNN = new KNN.KNN_pattern_matching(VARInput, ofsRows, null);
            out_of_sample_KNN.ForecastAhead(10);

            //----------------------------KNN End
            r1 = MatrixData.RowCount;
            // intCol + 1 now equals mMatrix's column count. Each model's output is cut to the
            // held-out row count and those columns, which drops the explanatory columns. Example:
            // 50 rows keep 5 rows.
            intCol = MatrixData.ColumnCount - 1;
            Matrix<double> mtrxANN = out_of_sample_BPNN.unscaled_predictions.SubMatrix(0, r1 - ofsRows, 0, intCol + 1);
            Matrix<double> mtrxSVR = test_svr_unscaled.SubMatrix(0, r1 - ofsRows, 0, intCol + 1);
            Matrix<double> mtrxKNN = out_of_sample_KNN.ofs_forecast.SubMatrix(0, r1 - ofsRows, 0, intCol + 1);
            Matrix<double> mtrxTHETA = theta.SubMatrix(0, r1 - ofsRows, 0, intCol + 1);
            strOutType = null;
            double[] Rsquare;
            int[] Rindex;
            int intModel = 1;
            if (Globals.ThisAddIn.mDependentVariables.Contains(',') || (!Globals.ThisAddIn.mDependentVariables.Contains(',') && Globals.ThisAddIn.mHasExog))
            {
                AutoSelection.Auto_Selection autoSel = new AutoSelection.Auto_Selection();
                // auto_comparison returns the chosen model as 1 to 4 and fills Rsquare, Rindex and
                // the two secondary fields. ARIMA's single vector is passed as a one-column
                // matrix.
                intModel = autoSel.auto_comparison(mtrxTHETA, VarForecast, mtrxANN, mtrxSVR, mtrxKNN, out Rsquare, out Rindex, out secondaryScore, out secondaryIndex);
            }
            else
            {
                AutoSelection.Auto_Selection autoSel = new AutoSelection.Auto_Selection();
                intModel = autoSel.auto_comparison(mtrxTHETA, VarForecastV.ToColumnMatrix(), mtrxANN, mtrxSVR, mtrxKNN, out Rsquare, out Rindex, out secondaryScore, out secondaryIndex);
            }

            correlation = Rsquare;
            correlationindex = Rindex;
            modelforecast = null;
            currowpos = 0;
            modelselected = "";
            Matrix<double> vstrOutType;
            // Each case stores the explanatory forecast made by the matching PAGFArima method
            // before calling the output method. VAR receives mMtInputExogFcast as an argument, and
            // ModelInput appends the explanatory columns only when it is non-null. A number
            // outside 1 to 4 leaves the out values at null, 0 and "".
            switch (intModel)
            {
                case 1:
                    Globals.ThisAddIn.mMtInputExogFcast = null;
                    Globals.ThisAddIn.mMtInputExogFcast = Globals.ThisAddIn.ForecastExogVariables(Globals.ThisAddIn.mMtInputExog, intPeriods, (int)PAGFArima.arima);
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
                    Globals.ThisAddIn.mMtInputExogFcast = Globals.ThisAddIn.ForecastExogVariables(Globals.ThisAddIn.mMtInputExog, intPeriods, (int)PAGFArima.ann);
                    modelselected = "Back Propagation Neural Network";
                    outputBPNNResults(outsheet, out vstrOutType, out strOutType, out currowpos);
                    modelforecast = vstrOutType;
                    break;
                case 3:
                    Globals.ThisAddIn.mMtInputExogFcast = null;
                    Globals.ThisAddIn.mMtInputExogFcast = Globals.ThisAddIn.ForecastExogVariables(Globals.ThisAddIn.mMtInputExog, intPeriods, (int)PAGFArima.svr);
                    modelselected = "Support Vector Regression";
                    outputSVRResults(outsheet, out vstrOutType, out strOutType, out currowpos);
                    modelforecast = vstrOutType;
                    break;
                case 4:
                    Globals.ThisAddIn.mMtInputExogFcast = null;
                    Globals.ThisAddIn.mMtInputExogFcast = Globals.ThisAddIn.ForecastExogVariables(Globals.ThisAddIn.mMtInputExog, intPeriods, (int)PAGFArima.knn);
                    modelselected = "k-Nearest Neighbour";
                    outputKNNResults(outsheet, out vstrOutType, out strOutType, out currowpos);
                    modelforecast = vstrOutType;
                    break;
            }

        }

        /// <summary>
        /// Writes the quick report on a new worksheet: the selected model's forecast and the model
        /// selected, then the sections that the Settings flags ask for: the models ranked by their
        /// held-out R², the selected model's held-out R², and the data with the forecast below it.
        /// </summary>
        public void GenerateQuickReportNew()
        {
            // Any exception is shown with its stack trace. The new sheet stays in place with
            // whatever was written before the failure.
            try
            {
                Matrix<double> modelforecast;
                string[] strOutType;
                int currowpos;
                string modelselected;
                double[] correlation;
                int[] correlationindex;

                // As the forecasting forms do, the data is read again: switching workbooks clears it.
                Globals.ThisAddIn.LoadData();

                // Worksheets.Add with no Before or After inserts the sheet before the active sheet
                // and makes it active.
                string sheetName = Globals.ThisAddIn.GetNextWorksheetName("Quick Report");
                Excel.Worksheet outsheet = (Excel.Worksheet)Globals.ThisAddIn.Application.Worksheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                outsheet.Name = sheetName;
                // WriteModelResults writes at mOutputRange, so the output target must point at A1
                // of this sheet before model selection runs.
                Globals.ThisAddIn.mOutput = "Sheet";
                Globals.ThisAddIn.mOutputSheetName = sheetName;
                Globals.ThisAddIn.mOutputSheet = outsheet;
                Globals.ThisAddIn.mOutputRange = (Excel.Range)outsheet.get_Range("A1", Type.Missing);

                AutoSelectModelAndOutputCharts(outsheet, out modelforecast, out strOutType, out currowpos, out modelselected, out correlation, out correlationindex);

                // currowpos is the first row below the forecast table. Example: a table titled at
                // row 1 with 5 periods returns 8, the model line goes on row 9 after one blank
                // row, and the next section starts at row 11.
                Excel.Range cellO = (Excel.Range)outsheet.Cells[currowpos + 1, 1];
                cellO.Value = "Model selected: " + modelselected;
                cellO.Font.Bold = true;
                currowpos = currowpos + 3;

                // correlation holds the held-out R² of models 1 to 4; correlationindex the model
                // numbers, best first.
                if (Globals.ThisAddIn.mQRModelRank)
                {
                    // Rows follow the ranking, and each R² is looked up by model number minus one.
                    // Example: correlationindex {3,1,4,2} puts SVR first with correlation[2].
                    object[,] cells = new object[correlationindex.Length, 3];
                    for (int i = 0; i < correlationindex.Length; i++)
                    {
                        cells[i, 0] = i + 1;
                        cells[i, 1] = ModelName(correlationindex[i]);
                        cells[i, 2] = correlation[correlationindex[i] - 1];
                    }
                    // The extra row leaves a blank line between sections.
                    currowpos = WriteTable(outsheet, currowpos, 1, "Model Ranking", new[] { "Rank", "Model", "Held-out R²" }, cells) + 1;
                }

                if (Globals.ThisAddIn.mQROOSTest)
                {
                    // The R² shown is that of the first entry in the ranking.
                    object[,] cells = { { modelselected, correlation[correlationindex[0] - 1] } };
                    currowpos = WriteTable(outsheet, currowpos, 1, "Held-out Test of the Selected Model", new[] { "Model", "Held-out R²" }, cells) + 1;
                }

                if (Globals.ThisAddIn.mQRFCastData)
                {
                    // The keys are the history followed by the horizon periods. The values are
                    // mMatrix's leading columns, as many as the forecast has, stacked over the
                    // forecast. Example: 40 history rows and a horizon of 6 give 46 rows.
                    object[] periods = HistoryPeriods().Concat(ForecastPeriods(modelforecast.RowCount)).ToArray();
                    Matrix<double> values = Globals.ThisAddIn.mMatrix.SubMatrix(0, Globals.ThisAddIn.mMatrix.RowCount, 0, modelforecast.ColumnCount).Stack(modelforecast);
                    object[,] cells = new object[periods.Length, 1 + values.ColumnCount];
                    for (int r = 0; r < periods.Length; r++)
                    {
                        cells[r, 0] = periods[r];
                        for (int c = 0; c < values.ColumnCount; c++)
                        {
                            cells[r, 1 + c] = values[r, c];
                        }
                    }
                    // The first heading belongs to the key column, followed by one heading per
                    // forecast column.
                    string[] headers = new[] { Globals.ThisAddIn.mColumnHeaders[0] }.Concat(Globals.ThisAddIn.mForecastColumnHeaders.Take(values.ColumnCount)).ToArray();
                    currowpos = WriteTable(outsheet, currowpos, 1, "Data and Forecast", headers, cells) + 1;
                }
            }
            catch (Exception error)
            {
                Globals.ThisAddIn.ShowErrorDialog(error.Message + "\n\nStack Trace:\n" + error.StackTrace);
            }
        }

        /// <summary>
        /// The name of model 1 to 4 as auto_comparison numbers them, as
        /// AutoSelectModelAndOutputCharts reports the model selected: 1 is VAR or ARIMA by the
        /// same rule, 2 the neural network, 3 SVR and 4 KNN.
        /// </summary>
        internal string ModelName(int model)
        {
            // Numbers other than 1, 2 and 3 fall through to the default name.
            switch (model)
            {
                case 1:
                    if (Globals.ThisAddIn.mDependentVariables.Contains(',') || (!Globals.ThisAddIn.mDependentVariables.Contains(',') && Globals.ThisAddIn.mHasExog))
                    {
                        return "Vector Auto Regression (VAR)";
                    }
                    return "Autoregressive integrated moving average (ARIMA)";
                case 2:
                    return "Back Propagation Neural Network";
                case 3:
                    return "Support Vector Regression";
                default:
                    return "k-Nearest Neighbour";
            }
        }

        /// <summary>
        /// Forecasts with a VAR of mVARLag lags on the forecast variables, with the explanatory
        /// variables and their forecast, and writes the results. The error bands come from the
        /// residuals of the fit.
        /// </summary>
        internal void outputVARModelResults(Excel.Worksheet outsheet, out Matrix<double> forecast, out string[] strOutType, out int currowpos)
        {
            // VAR_forecast fills varForecast, fitted and residuals through ref. The frequency
            // passed is mFrequency only when mHasSeason is set, and 1 otherwise.
            Matrix<double> MatrixData = Globals.ThisAddIn.mMatrix;
            int intPeriods = Globals.ThisAddIn.mForecastHorizon;
            Matrix<double> fitted = new DenseMatrix(MatrixData.RowCount, MatrixData.ColumnCount);
            Matrix<double> residuals = new DenseMatrix(MatrixData.RowCount, MatrixData.ColumnCount);
            Matrix<double> varForecast = new DenseMatrix(intPeriods, MatrixData.ColumnCount);

            // The first observation's place in the season, as the scenario forecasts find it.
            int starter = 1;
            if (Globals.ThisAddIn.mFrequency != 1 && Globals.ThisAddIn.mHasTimeSeries)
            {
                starter = Globals.ThisAddIn.GetStarter(Convert.ToDateTime(Globals.ThisAddIn.mDtForecastVariables.Rows[0][0].ToString()));
            }

            StatModel varmodel = new StatModel();
            varmodel.VAR_forecast(MatrixData, Globals.ThisAddIn.mVARLag, intPeriods, ref varForecast, ref fitted, ref residuals, starter, Globals.ThisAddIn.ci, Globals.ThisAddIn.mForecastType.ToLower(), (Globals.ThisAddIn.mHasSeason ? Globals.ThisAddIn.mFrequency : 1), Globals.ThisAddIn.mMtInputExog, Globals.ThisAddIn.mMtInputExogFcast);

            // The band from the residuals has the same width in every forecast period of a column.
            forecast = WriteModelResults(outsheet, "Vector Auto Regression (VAR)", varForecast, ErrorBand(residuals), out strOutType, out currowpos);
        }

        /// <summary>
        /// Forecasts the first forecast variable with ARIMA and writes the results. The error
        /// bands come from the standard errors of the forecast.
        /// </summary>
        internal void outputARIMAModelResults(Excel.Worksheet outsheet, out Matrix<double> forecast, out string[] strOutType, out int currowpos)
        {
            Vector<double> standardErrors;
            ARIMA.ARIMA varArima = new ARIMA.ARIMA();
            // Only column 0 is forecast. Each period's band is 1.96 times that period's standard
            // error, so the width can change over the horizon, unlike ErrorBand.
            Vector<double> arimaForecast = varArima.Forecast(Globals.ThisAddIn.mMatrix.Column(0).ToArray(), Globals.ThisAddIn.mForecastHorizon, out standardErrors);

            forecast = WriteModelResults(outsheet, "Autoregressive integrated moving average (ARIMA)", arimaForecast.ToColumnMatrix(), (standardErrors * 1.96).ToColumnMatrix(), out strOutType, out currowpos);
        }

        /// <summary>
        /// Forecasts with the neural network and writes the results. The error bands come from a
        /// second network's errors on the held-out rows.
        /// </summary>
        internal void outputBPNNResults(Excel.Worksheet outsheet, out Matrix<double> forecast, out string[] strOutType, out int currowpos)
        {
            int intPeriods = Globals.ThisAddIn.mForecastHorizon;
            // The forecast network is trained on all rows. The band comes from a second network
            // trained on the leading 90%, which is built only when mQRErrorBands is set.
            Matrix<double> MatrixData = ModelInput();
            BPNN.ComputeNeuralNet modelBPNN = new BPNN.ComputeNeuralNet(MatrixData, intPeriods, null);
            Matrix<double> band = HeldOutErrorBand(MatrixData, ofsRows =>
            {
                BPNN.ComputeNeuralNet out_of_sample_BPNN = new BPNN.ComputeNeuralNet(MatrixData, trainRows: ofsRows);
                out_of_sample_BPNN.ForecastAhead(intPeriods);
                return out_of_sample_BPNN.unscaled_predictions;
            });

            forecast = WriteModelResults(outsheet, "Back Propagation Neural Network", modelBPNN.ForecastAhead(intPeriods), band, out strOutType, out currowpos);
        }

        /// <summary>
        /// Forecasts with the linear support vector regression and writes the results, with the
        /// error bands that it gives.
        /// </summary>
        internal void outputSVRResults(Excel.Worksheet outsheet, out Matrix<double> forecast, out string[] strOutType, out int currowpos)
        {
            int intPeriods = Globals.ThisAddIn.mForecastHorizon;
            Matrix<double> MatrixData = ModelInput();
            Matrix<double> svrForecast;
            Matrix<double> modelErrorBands;
            ML_SVR_OFS_Library.svr_pag modelSVR = new ML_SVR_OFS_Library.svr_pag();
            // modelErrorBands holds every column's lower bounds first and then the upper bounds.
            // The band is the upper bound less the forecast, taken over the horizon rows. Example:
            // with 3 input columns the upper bounds are columns 3 to 5. This band is always
            // computed, but WriteModelResults shows it only when mQRErrorBands is set.
            modelSVR.TrainAndPredict(MatrixData, intPeriods, out svrForecast, out modelErrorBands, 2, 10);

            // The upper bounds of every column follow their lower bounds.
            Matrix<double> band = modelErrorBands.SubMatrix(0, intPeriods, MatrixData.ColumnCount, MatrixData.ColumnCount) - svrForecast;
            forecast = WriteModelResults(outsheet, "Support Vector Regression", svrForecast, band, out strOutType, out currowpos);
        }

        /// <summary>
        /// Forecasts with the nearest past patterns and writes the results. The error bands come
        /// from a second model's errors on the held-out rows.
        /// </summary>
        internal void outputKNNResults(Excel.Worksheet outsheet, out Matrix<double> forecast, out string[] strOutType, out int currowpos)
        {
            int intPeriods = Globals.ThisAddIn.mForecastHorizon;
            Matrix<double> MatrixData = ModelInput();
            // The forecast comes from modelKNN.forecast after ForecastAhead runs. The band, if
            // requested, comes from a second model held out like the neural network's.
            KNN.KNN_pattern_matching modelKNN = new KNN.KNN_pattern_matching(MatrixData);
            modelKNN.ForecastAhead(intPeriods);
            Matrix<double> band = HeldOutErrorBand(MatrixData, ofsRows =>
            {
                KNN.KNN_pattern_matching out_of_sample_KNN = new KNN.KNN_pattern_matching(MatrixData, ofsRows, null);
                out_of_sample_KNN.ForecastAhead(intPeriods);
                return out_of_sample_KNN.ofs_forecast;
            });

            forecast = WriteModelResults(outsheet, "k-Nearest Neighbour", modelKNN.forecast, band, out strOutType, out currowpos);
        }

        /// <summary>
        /// The input of the neural network, SVR and KNN: mMatrix, followed by the explanatory
        /// variables when they have a forecast, as the scenario forecasts build it.
        /// </summary>
        private Matrix<double> ModelInput()
        {
            // Depends on call order: AutoSelectModelAndOutputCharts sets mMtInputExogFcast before
            // calling an output method. With it null, only mMatrix is used.
            Matrix<double> MatrixData = Globals.ThisAddIn.mMatrix;
            if (Globals.ThisAddIn.mMtInputExogFcast != null)
            {
                MatrixData = MatrixData.Append(Globals.ThisAddIn.mMtInputExog);
            }
            return MatrixData;
        }

        /// <summary>
        /// Half the width of the 95% error band of every forecast period, one column per column of
        /// errors: 1.96 times the standard deviation of the column's errors.
        /// </summary>
        private Matrix<double> ErrorBand(Matrix<double> errors)
        {
            // MathNet's StandardDeviation is the sample standard deviation, dividing by n - 1.
            // Example: errors 1, -1, 1, -1 give √(4/3) ≈ 1.155, so the half-width is about 2.263
            // for every horizon row.
            double[] sd = errors.EnumerateColumns().Select(c => 1.96 * c.StandardDeviation()).ToArray();
            return DenseMatrix.Create(Globals.ThisAddIn.mForecastHorizon, sd.Length, (r, c) => sd[c]);
        }

        /// <summary>
        /// The error band from the errors of a model trained on the leading rows, as
        /// AutoSelectModelAndOutputCharts holds out the last 10%: heldOutPredictions gets the
        /// number of training rows and returns the predictions of the rows after them. Without
        /// mQRErrorBands no band is shown, so no model is trained and the band is null.
        /// </summary>
        private Matrix<double> HeldOutErrorBand(Matrix<double> MatrixData, Func<int, Matrix<double>> heldOutPredictions)
        {
            if (!Globals.ThisAddIn.mQRErrorBands)
            {
                return null;
            }
            int intCol = Globals.ThisAddIn.mMatrix.ColumnCount;
            // Uses the same 10%-rounded-up split as model selection. Errors are taken only over
            // mMatrix's columns, leaving the explanatory columns out. Example: 50 rows train on 45
            // and compare rows 45 to 49 with prediction rows 0 to 4.
            int ofsRows = MatrixData.RowCount - Convert.ToInt16(Math.Ceiling(MatrixData.RowCount * 0.1));
            Matrix<double> predictions = heldOutPredictions(ofsRows);
            return ErrorBand(MatrixData.SubMatrix(ofsRows, MatrixData.RowCount - ofsRows, 0, intCol) - predictions.SubMatrix(0, MatrixData.RowCount - ofsRows, 0, intCol));
        }

        /// <summary>
        /// Writes a model's forecast on outsheet at mOutputRange: the model's name, then a table of
        /// the forecast periods with one column per forecast variable, each followed by its lower
        /// and upper 95% bound (the forecast less and plus band) when mQRErrorBands is set; and a
        /// line chart of each variable's history and forecast to the right of the table. Only the
        /// leading columns of modelForecast, those of the forecast variables, are written and
        /// returned. strOutType gets the table's headings and currowpos the first row below it.
        /// </summary>
        private Matrix<double> WriteModelResults(Excel.Worksheet outsheet, string modelName, Matrix<double> modelForecast, Matrix<double> band, out string[] strOutType, out int currowpos)
        {
            int intPeriods = Globals.ThisAddIn.mForecastHorizon;
            Matrix<double> MatrixData = Globals.ThisAddIn.mMatrix;
            // The forecast is cut to the horizon rows and at most mMatrix's column count, so
            // explanatory columns in a wider forecast are dropped.
            Matrix<double> forecast = modelForecast.SubMatrix(0, intPeriods, 0, Math.Min(modelForecast.ColumnCount, MatrixData.ColumnCount));
            // Bands need both the setting and a band, so a null band from a model that skipped its
            // held-out training writes no bound columns.
            bool bErrorBands = Globals.ThisAddIn.mQRErrorBands && band != null;
            // Each variable takes 3 columns with bands and 1 without. Example with two variables
            // and bands: key, A, A Lower, A Upper, B, B Lower, B Upper, with B's forecast at
            // column 1 + 1×3 = 4.
            int intColumns = bErrorBands ? 3 : 1;

            List<string> headers = new List<string> { Globals.ThisAddIn.mColumnHeaders[0] };
            for (int c = 0; c < forecast.ColumnCount; c++)
            {
                headers.Add(Globals.ThisAddIn.mForecastColumnHeaders[c]);
                if (bErrorBands)
                {
                    headers.Add(Globals.ThisAddIn.mForecastColumnHeaders[c] + " Lower 95%");
                    headers.Add(Globals.ThisAddIn.mForecastColumnHeaders[c] + " Upper 95%");
                }
            }

            object[] periods = ForecastPeriods(intPeriods);
            object[,] cells = new object[intPeriods, headers.Count];
            for (int r = 0; r < intPeriods; r++)
            {
                cells[r, 0] = periods[r];
                for (int c = 0; c < forecast.ColumnCount; c++)
                {
                    cells[r, 1 + c * intColumns] = forecast[r, c];
                    if (bErrorBands)
                    {
                        cells[r, 2 + c * intColumns] = forecast[r, c] - band[r, c];
                        cells[r, 3 + c * intColumns] = forecast[r, c] + band[r, c];
                    }
                }
            }

            strOutType = headers.ToArray();
            currowpos = WriteTable(outsheet, Globals.ThisAddIn.mOutputRange.Row, Globals.ThisAddIn.mOutputRange.Column, modelName, strOutType, cells);

            // The chart sits beside the table, its position in points from the default cell size.
            Excel.ChartObjects charts = (Excel.ChartObjects)outsheet.ChartObjects(Type.Missing);
            // Left and top assume 48 points per column and 15 per row. Example: output at A1 with
            // 7 headings gives left 384 and top 0, for a chart of 360 × 216 points.
            Excel.Chart chart = charts.Add(48 * (Globals.ThisAddIn.mOutputRange.Column + headers.Count), 15 * (Globals.ThisAddIn.mOutputRange.Row - 1), 360, 216).Chart;
            chart.HasTitle = true;
            chart.ChartTitle.Text = modelName + " Forecast";
            object[] xValues = HistoryPeriods().Concat(periods).ToArray();
            for (int c = 0; c < forecast.ColumnCount; c++)
            {
                Excel.Series series = ((Excel.SeriesCollection)chart.SeriesCollection()).NewSeries();
                series.Name = Globals.ThisAddIn.mForecastColumnHeaders[c];
                // Each series is the column's history followed by its forecast, so its length
                // matches xValues: history rows plus horizon.
                series.Values = MatrixData.Column(c).Concat(forecast.Column(c)).ToArray();
                series.XValues = xValues;
            }
            return forecast;
        }

        /// <summary>
        /// Writes title in bold at the given sheet row and column, and under it a table of the
        /// headings and the cells, bordered as the causality tables are. Returns the first sheet
        /// row below the table.
        /// </summary>
        internal int WriteTable(Excel.Worksheet outsheet, int row, int column, string title, string[] headers, object[,] cells)
        {
            // The title goes at (row, column), the headings on the next row, and the data rows
            // below them. Example: row 1 with 5 rows and 4 headings gives range A2:D7 and returns
            // 8. cells must have at least as many columns as headers.
            Excel.Range cellO = (Excel.Range)outsheet.Cells[row, column];
            cellO.Value = title;
            cellO.Font.Bold = true;

            Excel.Range cell_1 = (Excel.Range)outsheet.Cells[row + 1, column];
            Excel.Range cell_2 = (Excel.Range)outsheet.Cells[row + 1 + cells.GetLength(0), column + headers.Length - 1];
            Excel.Range rng = outsheet.get_Range(cell_1, cell_2);
            for (int c = 0; c < headers.Length; c++)
            {
                rng.Cells[1, c + 1].Value2 = headers[c];
                for (int r = 0; r < cells.GetLength(0); r++)
                {
                    rng.Cells[r + 2, c + 1].Value2 = cells[r, c];
                }
            }
            // Columns are autofitted, and borders cover the headings and data but not the title.
            rng.Columns.AutoFit();

            Excel.Borders border = rng.Borders;
            border.LineStyle = Excel.XlLineStyle.xlContinuous;
            border.Weight = 2d;
            return row + 2 + cells.GetLength(0);
        }

        /// <summary>
        /// The key column of the forecast variables: dates, or numbers for a numeric series or
        /// the positions.
        /// </summary>
        private object[] HistoryPeriods()
        {
            // Each key is parsed as a DateTime when mHasTimeSeries is set, and as a double
            // otherwise. Text that does not parse makes Convert throw, which
            // GenerateQuickReportNew reports.
            return Globals.ThisAddIn.mDtForecastVariables.Rows.Cast<DataRow>().Select(dr => Globals.ThisAddIn.mHasTimeSeries ? (object)Convert.ToDateTime(dr[0].ToString()) : Convert.ToDouble(dr[0].ToString())).ToArray();
        }

        /// <summary>
        /// The key column continued by horizon periods: dates one mFrequency step apart (an hour,
        /// half an hour, a week, a month, a quarter, else a year, as Define Variables maps the
        /// frequencies), or numbers one step of the last two keys apart.
        /// </summary>
        private object[] ForecastPeriods(int horizon)
        {
            // Each period is computed from the last key times h rather than from the previous
            // period, so month-end clamping in AddMonths does not build up. Example: a key on the
            // 31st gives the 30th in a 30-day month, then the 31st again. Numeric keys 10, 12
            // continue as 14, 16, 18, which needs at least two history rows.
            object[] history = HistoryPeriods();
            object[] periods = new object[horizon];
            for (int h = 1; h <= horizon; h++)
            {
                if (Globals.ThisAddIn.mHasTimeSeries)
                {
                    DateTime ndDate = (DateTime)history[history.Length - 1];
                    switch (Globals.ThisAddIn.mFrequency)
                    {
                        case 24:
                            periods[h - 1] = ndDate.AddHours(h);
                            break;
                        case 48:
                            periods[h - 1] = ndDate.AddMinutes(30 * h);
                            break;
                        case 52:
                            periods[h - 1] = ndDate.AddDays(7 * h);
                            break;
                        case 12:
                            periods[h - 1] = ndDate.AddMonths(h);
                            break;
                        case 4:
                            periods[h - 1] = ndDate.AddMonths(3 * h);
                            break;
                        default:
                            periods[h - 1] = ndDate.AddYears(h);
                            break;
                    }
                }
                else
                {
                    double last = (double)history[history.Length - 1];
                    periods[h - 1] = last + h * (last - (double)history[history.Length - 2]);
                }
            }
            return periods;
        }

        /// <summary>
        /// The Data Visualization button opens frmDecomposition modelessly.
        /// </summary>
        private void btnDataVis_Click(object sender, RibbonControlEventArgs e)
        {
            frmDecomposition popDecom = new frmDecomposition();
            popDecom.Show(System.Windows.Forms.NativeWindow.FromHandle((IntPtr)(Globals.ThisAddIn.Application.Hwnd)));
        }

        /// <summary>
        /// The Data Attributes button opens frmDataAttributes modelessly.
        /// </summary>
        private void btnDecom_Click(object sender, RibbonControlEventArgs e)
        {
            frmDataAttributes popDataAtt = new frmDataAttributes();
            popDataAtt.Show(System.Windows.Forms.NativeWindow.FromHandle((IntPtr)(Globals.ThisAddIn.Application.Hwnd)));
        }

        /// <summary>
        /// The settings form is modeless; GenerateQuickReportNew reads the mQR flags at the moment
        /// it runs.
        /// </summary>
        private void btnQRptConfig_Click(object sender, RibbonControlEventArgs e)
        {
            frmSettings popSettingFrm = new frmSettings();
            popSettingFrm.Show(System.Windows.Forms.NativeWindow.FromHandle((IntPtr)(Globals.ThisAddIn.Application.Hwnd)));
        }

        /// <summary>
        /// Uses the same rule as the causality test: several forecast variables or explanatory
        /// variables must exist.
        /// </summary>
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

        /// <summary>
        /// Opens the form without the variable check the causality button makes. The designer hides
        /// this button.
        /// </summary>
        private void btnTornado_Click(object sender, RibbonControlEventArgs e)
        {
            frmTornadoAnalysis tornadoFrm = new frmTornadoAnalysis();
            tornadoFrm.Show(System.Windows.Forms.NativeWindow.FromHandle((IntPtr)(Globals.ThisAddIn.Application.Hwnd)));
        }

        /// <summary>
        /// Show is modeless, so the labels are refreshed as the form opens, not after it closes.
        /// </summary>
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
            // A valid trial shows its days left, or "---" at 0 or below. A valid license shows
            // days only in its last 30, so 31 days left shows nothing. An invalid one shows
            // Expired, with a purchase or renew prompt chosen by the case-sensitive type.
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
