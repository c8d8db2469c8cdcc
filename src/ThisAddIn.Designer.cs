namespace AutoStat
{
    
    
    /// <summary>
    /// Note: Add a Startup event/Shutdown event on the properties
    /// window or the event list to connect this event to your
    /// own event-handling method.
    /// </summary>
    [global::System.Security.Permissions.PermissionSetAttribute(global::System.Security.Permissions.SecurityAction.Demand, Name="FullTrust")]
    [global::Microsoft.VisualStudio.Tools.Applications.Runtime.StartupObjectAttribute(0)]
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.AddInBase
    {
        public string mXRange, mYRange;
        
        #region VSTO Designer generated code

        internal Microsoft.Office.Tools.CustomTaskPaneCollection CustomTaskPanes;
        
        internal Microsoft.Office.Tools.SmartTagCollection VstoSmartTags;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "11.0.0.0")]
        internal Microsoft.Office.Interop.Excel.Application Application;

        public bool mHasTimeSeries;

        public bool mHasTimeInDateField;

        public bool mHasNumericSeries;

        public bool mHasSeason;

        public bool mHasExog;

        public bool mHasExogForecast;

        public bool mHorizontalData;

        public bool mCustomised;

        public int mFrequency;

        public int mKParameter;

		public Microsoft.Office.Interop.Excel.Range mInputDataRange;

		public System.Data.DataTable mDtInputData;

		public System.Data.DataTable mDtForecastVariables;

		public System.Data.DataTable mDtExogenVariables;
		
		public System.Data.DataTable mForecastOutputData;

        public MathNet.Numerics.LinearAlgebra.Matrix<double>  mMtInputForecast;

        public MathNet.Numerics.LinearAlgebra.Matrix<double> mMtInputExog;

        public MathNet.Numerics.LinearAlgebra.Matrix<double> mMtInputExogFcast;

        public MathNet.Numerics.LinearAlgebra.Matrix<double> mMtOutOfSampleExog;
        
        public string mExogRange;

        public string mExogRangeFcast;

        public MathNet.Numerics.LinearAlgebra.Matrix<double> mMatrix;

        public System.Collections.Generic.List<string> mColumnHeaders;

        public System.Collections.Generic.List<string> mForecastColumnHeaders;

        public System.Collections.Generic.List<string> mExogenColumnHeaders;

        public Microsoft.Office.Interop.Excel.Worksheet mOutputSheet;

        public Microsoft.Office.Interop.Excel.Range mOutputRange;

        public string mLicenseType;

        public string mLicenseID;

        public string mLicenseEdition;

        public string mLicenseKey;

        public int mLicValidDays;

        public System.DateTime mInstalledOn;

        public System.DateTime mExpiresOn;

        public System.DateTime mLastUsed;

        public System.DateTime mLastServerValidation;

        public int mLicIsValid;
        
        public string mMacAddress;

        public int mLicDaysLeft;

        public bool mValidLicense;

        private void ThisAddIn_Shutdown(object sender, System.EventArgs e)
        {
        }
      
        #endregion

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public ThisAddIn(global::Microsoft.Office.Tools.Excel.ApplicationFactory factory, global::System.IServiceProvider serviceProvider) :
                base(factory, serviceProvider, "AddIn", "ThisAddIn")
        {
            Globals.Factory = factory;
        }

        protected override void FinishInitialization()
        {
            this.InternalStartup();
            this.OnStartup();
        }

        private void InitializeCachedData()
        {
        }

        private void InitializeControls()
        {
        }

        private void InitializeComponents()
        {
        }

        private void InitializeData()
        {
        }
    }

    internal sealed partial class Globals
    {
        private Globals()
        {
        }

        private static ThisRibbonCollection _ThisRibbonCollection;

        internal static ThisAddIn ThisAddIn { get; set; }

        internal static global::Microsoft.Office.Tools.Excel.ApplicationFactory Factory { get; set; }

        internal static ThisRibbonCollection Ribbons
        {
            get
            {
                if ((_ThisRibbonCollection == null) || (Factory.GetRibbonFactory() != _ThisRibbonCollection.Factory))
                {
                    _ThisRibbonCollection = new ThisRibbonCollection(Factory.GetRibbonFactory());
                }
                return _ThisRibbonCollection;
            }
        }
    }

    internal sealed partial class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase
    {
        internal ThisRibbonCollection(global::Microsoft.Office.Tools.Ribbon.RibbonFactory factory) :
                base(factory)
        {
            Factory = factory;
        }

        internal global::Microsoft.Office.Tools.Ribbon.RibbonFactory Factory { get; private set; }
    }
}
