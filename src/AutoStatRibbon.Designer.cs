namespace AutoStat
{
    partial class AutoStatRibbon : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// Benötigte Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public AutoStatRibbon()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoStatRibbon));
            this.AutoStat = this.Factory.CreateRibbonTab();
            this.grpRange = this.Factory.CreateRibbonGroup();
            this.btnSelData = this.Factory.CreateRibbonButton();
            this.btnDefineData = this.Factory.CreateRibbonButton();
            this.group1 = this.Factory.CreateRibbonGroup();
            this.btnDataVis = this.Factory.CreateRibbonButton();
            this.btnDecom = this.Factory.CreateRibbonButton();
            this.grpCausAna = this.Factory.CreateRibbonGroup();
            this.btnTestCaus = this.Factory.CreateRibbonButton();
            this.btnTornado = this.Factory.CreateRibbonButton();
            this.grpModel = this.Factory.CreateRibbonGroup();
            this.btnAuto = this.Factory.CreateRibbonButton();
            this.btnManual = this.Factory.CreateRibbonButton();
            this.grpDiag = this.Factory.CreateRibbonGroup();
            this.btnModelCompare = this.Factory.CreateRibbonButton();
            this.separator1 = this.Factory.CreateRibbonSeparator();
            this.btnOtherTests = this.Factory.CreateRibbonButton();
            this.group2 = this.Factory.CreateRibbonGroup();
            this.btnScenario = this.Factory.CreateRibbonButton();
            this.group3 = this.Factory.CreateRibbonGroup();
            this.btnQRpt = this.Factory.CreateRibbonButton();
            this.btnQRptConfig = this.Factory.CreateRibbonButton();
            this.grpAbout = this.Factory.CreateRibbonGroup();
            this.btnAbtHlp = this.Factory.CreateRibbonButton();
            this.btnAbtFB = this.Factory.CreateRibbonButton();
            this.btnAbout = this.Factory.CreateRibbonButton();
            this.group4 = this.Factory.CreateRibbonGroup();
            this.label1 = this.Factory.CreateRibbonLabel();
            this.label2 = this.Factory.CreateRibbonLabel();
            this.label3 = this.Factory.CreateRibbonLabel();
            this.btnnew = this.Factory.CreateRibbonButton();
            this.AutoStat.SuspendLayout();
            this.grpRange.SuspendLayout();
            this.group1.SuspendLayout();
            this.grpCausAna.SuspendLayout();
            this.grpModel.SuspendLayout();
            this.grpDiag.SuspendLayout();
            this.group2.SuspendLayout();
            this.group3.SuspendLayout();
            this.grpAbout.SuspendLayout();
            this.group4.SuspendLayout();
            // 
            // AutoStat
            // 
            this.AutoStat.Groups.Add(this.grpRange);
            this.AutoStat.Groups.Add(this.group1);
            this.AutoStat.Groups.Add(this.grpCausAna);
            this.AutoStat.Groups.Add(this.grpModel);
            this.AutoStat.Groups.Add(this.grpDiag);
            this.AutoStat.Groups.Add(this.group2);
            this.AutoStat.Groups.Add(this.group3);
            this.AutoStat.Groups.Add(this.grpAbout);
            this.AutoStat.Groups.Add(this.group4);
            this.AutoStat.Label = "AutoStat";
            this.AutoStat.Name = "AutoStat";
            // 
            // grpRange
            // 
            this.grpRange.Items.Add(this.btnSelData);
            this.grpRange.Items.Add(this.btnDefineData);
            this.grpRange.Label = "Data";
            this.grpRange.Name = "grpRange";
            // 
            // btnSelData
            // 
            this.btnSelData.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnSelData.Image = ((System.Drawing.Image)(resources.GetObject("btnSelData.Image")));
            this.btnSelData.Label = "Select Data";
            this.btnSelData.Name = "btnSelData";
            this.btnSelData.ShowImage = true;
            this.btnSelData.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnSelData_Click);
            // 
            // btnDefineData
            // 
            this.btnDefineData.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnDefineData.Image = ((System.Drawing.Image)(resources.GetObject("btnDefineData.Image")));
            this.btnDefineData.Label = "Define Variables";
            this.btnDefineData.Name = "btnDefineData";
            this.btnDefineData.ShowImage = true;
            this.btnDefineData.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnDefineData_Click);
            // 
            // group1
            // 
            this.group1.Items.Add(this.btnDataVis);
            this.group1.Items.Add(this.btnDecom);
            this.group1.Label = "Data Analysis";
            this.group1.Name = "group1";
            // 
            // btnDataVis
            // 
            this.btnDataVis.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnDataVis.Image = ((System.Drawing.Image)(resources.GetObject("btnDataVis.Image")));
            this.btnDataVis.Label = "Data Visualization";
            this.btnDataVis.Name = "btnDataVis";
            this.btnDataVis.ShowImage = true;
            this.btnDataVis.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnDataVis_Click);
            // 
            // btnDecom
            // 
            this.btnDecom.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnDecom.Enabled = false;
            this.btnDecom.Image = ((System.Drawing.Image)(resources.GetObject("btnDecom.Image")));
            this.btnDecom.Label = "Data Attributes";
            this.btnDecom.Name = "btnDecom";
            this.btnDecom.ShowImage = true;
            this.btnDecom.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnDecom_Click);
            // 
            // grpCausAna
            // 
            this.grpCausAna.Items.Add(this.btnTestCaus);
            this.grpCausAna.Items.Add(this.btnTornado);
            this.grpCausAna.Label = "Causality Analysis";
            this.grpCausAna.Name = "grpCausAna";
            // 
            // btnTestCaus
            // 
            this.btnTestCaus.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnTestCaus.Enabled = false;
            this.btnTestCaus.Image = ((System.Drawing.Image)(resources.GetObject("btnTestCaus.Image")));
            this.btnTestCaus.Label = "Causality Test";
            this.btnTestCaus.Name = "btnTestCaus";
            this.btnTestCaus.ShowImage = true;
            this.btnTestCaus.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnTestCaus_Click);
            // 
            // btnTornado
            // 
            this.btnTornado.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnTornado.Enabled = false;
            this.btnTornado.Image = ((System.Drawing.Image)(resources.GetObject("btnTornado.Image")));
            this.btnTornado.Label = "Tornado Analysis";
            this.btnTornado.Name = "btnTornado";
            this.btnTornado.ShowImage = true;
            this.btnTornado.Visible = false;
            this.btnTornado.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnTornado_Click);
            // 
            // grpModel
            // 
            this.grpModel.Items.Add(this.btnAuto);
            this.grpModel.Items.Add(this.btnManual);
            this.grpModel.Label = "Forecast";
            this.grpModel.Name = "grpModel";
            // 
            // btnAuto
            // 
            this.btnAuto.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnAuto.Enabled = false;
            this.btnAuto.Image = ((System.Drawing.Image)(resources.GetObject("btnAuto.Image")));
            this.btnAuto.Label = "Auto Select";
            this.btnAuto.Name = "btnAuto";
            this.btnAuto.ShowImage = true;
            this.btnAuto.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnAuto_Click);
            // 
            // btnManual
            // 
            this.btnManual.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnManual.Enabled = false;
            this.btnManual.Image = ((System.Drawing.Image)(resources.GetObject("btnManual.Image")));
            this.btnManual.Label = "Advanced";
            this.btnManual.Name = "btnManual";
            this.btnManual.ShowImage = true;
            this.btnManual.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnManual_Click);
            // 
            // grpDiag
            // 
            this.grpDiag.Items.Add(this.btnModelCompare);
            this.grpDiag.Items.Add(this.separator1);
            this.grpDiag.Items.Add(this.btnOtherTests);
            this.grpDiag.Label = "Model Accuracy";
            this.grpDiag.Name = "grpDiag";
            // 
            // btnModelCompare
            // 
            this.btnModelCompare.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnModelCompare.Enabled = false;
            this.btnModelCompare.Image = ((System.Drawing.Image)(resources.GetObject("btnModelCompare.Image")));
            this.btnModelCompare.Label = "Model Performance";
            this.btnModelCompare.Name = "btnModelCompare";
            this.btnModelCompare.ShowImage = true;
            this.btnModelCompare.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnModelCompare_Click);
            // 
            // separator1
            // 
            this.separator1.Name = "separator1";
            // 
            // btnOtherTests
            // 
            this.btnOtherTests.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnOtherTests.Enabled = false;
            this.btnOtherTests.Image = ((System.Drawing.Image)(resources.GetObject("btnOtherTests.Image")));
            this.btnOtherTests.Label = "VAR Diagnostic Tests";
            this.btnOtherTests.Name = "btnOtherTests";
            this.btnOtherTests.ShowImage = true;
            this.btnOtherTests.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnOtherTests_Click);
            // 
            // group2
            // 
            this.group2.Items.Add(this.btnScenario);
            this.group2.Label = "Scenario Analysis";
            this.group2.Name = "group2";
            // 
            // btnScenario
            // 
            this.btnScenario.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnScenario.Enabled = false;
            this.btnScenario.Image = ((System.Drawing.Image)(resources.GetObject("btnScenario.Image")));
            this.btnScenario.Label = "Scenario Analysis";
            this.btnScenario.Name = "btnScenario";
            this.btnScenario.ShowImage = true;
            this.btnScenario.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnScenario_Click);
            // 
            // group3
            // 
            this.group3.Items.Add(this.btnQRpt);
            this.group3.Items.Add(this.btnQRptConfig);
            this.group3.Label = "Quick Report";
            this.group3.Name = "group3";
            // 
            // btnQRpt
            // 
            this.btnQRpt.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnQRpt.Enabled = false;
            this.btnQRpt.Image = ((System.Drawing.Image)(resources.GetObject("btnQRpt.Image")));
            this.btnQRpt.Label = "Quick Report";
            this.btnQRpt.Name = "btnQRpt";
            this.btnQRpt.ShowImage = true;
            this.btnQRpt.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnQRpt_Click);
            // 
            // btnQRptConfig
            // 
            this.btnQRptConfig.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnQRptConfig.Enabled = false;
            this.btnQRptConfig.Image = ((System.Drawing.Image)(resources.GetObject("btnQRptConfig.Image")));
            this.btnQRptConfig.Label = "Settings";
            this.btnQRptConfig.Name = "btnQRptConfig";
            this.btnQRptConfig.ShowImage = true;
            this.btnQRptConfig.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnQRptConfig_Click);
            // 
            // grpAbout
            // 
            this.grpAbout.Items.Add(this.btnAbtHlp);
            this.grpAbout.Items.Add(this.btnAbtFB);
            this.grpAbout.Items.Add(this.btnAbout);
            this.grpAbout.Label = "AutoStat";
            this.grpAbout.Name = "grpAbout";
            // 
            // btnAbtHlp
            // 
            this.btnAbtHlp.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnAbtHlp.Image = ((System.Drawing.Image)(resources.GetObject("btnAbtHlp.Image")));
            this.btnAbtHlp.Label = "Help";
            this.btnAbtHlp.Name = "btnAbtHlp";
            this.btnAbtHlp.ShowImage = true;
            this.btnAbtHlp.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnAbtHlp_Click);
            // 
            // btnAbtFB
            // 
            this.btnAbtFB.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnAbtFB.Image = ((System.Drawing.Image)(resources.GetObject("btnAbtFB.Image")));
            this.btnAbtFB.Label = "Feedback";
            this.btnAbtFB.Name = "btnAbtFB";
            this.btnAbtFB.ShowImage = true;
            this.btnAbtFB.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnAbtFB_Click);
            // 
            // btnAbout
            // 
            this.btnAbout.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.btnAbout.Image = ((System.Drawing.Image)(resources.GetObject("btnAbout.Image")));
            this.btnAbout.Label = "About AutoStat";
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.ShowImage = true;
            this.btnAbout.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnAbout_Click);
            // 
            // group4
            // 
            this.group4.Items.Add(this.label1);
            this.group4.Items.Add(this.label2);
            this.group4.Items.Add(this.label3);
            this.group4.Name = "group4";
            // 
            // label1
            // 
            this.label1.Label = "**Debug mode**";
            this.label1.Name = "label1";
            this.label1.Visible = false;
            // 
            // label2
            // 
            this.label2.Label = "■ Licensed ■";
            this.label2.Name = "label2";
            // 
            // label3
            // 
            this.label3.Label = "365 Day(s) Left";
            this.label3.Name = "label3";
            // 
            // btnnew
            // 
            this.btnnew.Label = "";
            this.btnnew.Name = "btnnew";
            // 
            // AutoStatRibbon
            // 
            this.Name = "AutoStatRibbon";
            this.RibbonType = "Microsoft.Excel.Workbook";
            this.Tabs.Add(this.AutoStat);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.Ribbon1_Load);
            this.AutoStat.ResumeLayout(false);
            this.AutoStat.PerformLayout();
            this.grpRange.ResumeLayout(false);
            this.grpRange.PerformLayout();
            this.group1.ResumeLayout(false);
            this.group1.PerformLayout();
            this.grpCausAna.ResumeLayout(false);
            this.grpCausAna.PerformLayout();
            this.grpModel.ResumeLayout(false);
            this.grpModel.PerformLayout();
            this.grpDiag.ResumeLayout(false);
            this.grpDiag.PerformLayout();
            this.group2.ResumeLayout(false);
            this.group2.PerformLayout();
            this.group3.ResumeLayout(false);
            this.group3.PerformLayout();
            this.grpAbout.ResumeLayout(false);
            this.grpAbout.PerformLayout();
            this.group4.ResumeLayout(false);
            this.group4.PerformLayout();

        }

        #endregion

        private Microsoft.Office.Tools.Ribbon.RibbonTab AutoStat;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpRange;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnSelData;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpModel;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnAuto;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnManual;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpDiag;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpCausAna;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnTestCaus;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnQRpt;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpAbout;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnAbtHlp;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnAbtFB;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnQRptConfig;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnModelCompare;
        internal Microsoft.Office.Tools.Ribbon.RibbonSeparator separator1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group3;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group2;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnScenario;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnDecom;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnOtherTests;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group1;

        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnDataVis;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnTornado;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnAbout;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnDefineData;
        internal Microsoft.Office.Tools.Ribbon.RibbonLabel label1;
        internal Microsoft.Office.Tools.Ribbon.RibbonLabel label2;
        internal Microsoft.Office.Tools.Ribbon.RibbonLabel label3;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group4;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnnew;
    }

    partial class ThisRibbonCollection
    {
        internal AutoStatRibbon AutoStatRibbon
        {
            get { return this.GetRibbon<AutoStatRibbon>(); }
        }
    }
}
