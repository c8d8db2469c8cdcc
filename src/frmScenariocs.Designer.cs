namespace AutoStat
{
    partial class frmScenariocs
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmScenariocs));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lstScenarios = new System.Windows.Forms.ListBox();
            this.txtScnName = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkOutData = new System.Windows.Forms.CheckBox();
            this.chkOutDep = new System.Windows.Forms.CheckBox();
            this.chkOutExp = new System.Windows.Forms.CheckBox();
            this.txtSheetName = new System.Windows.Forms.TextBox();
            this.rdoOutSheet = new System.Windows.Forms.RadioButton();
            this.rdoOutRange = new System.Windows.Forms.RadioButton();
            this.txtOutCell = new System.Windows.Forms.TextBox();
            this.btnRange3 = new System.Windows.Forms.Button();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.grpVariables = new System.Windows.Forms.GroupBox();
            this.rdoRV1 = new System.Windows.Forms.RadioButton();
            this.rdoRV2 = new System.Windows.Forms.RadioButton();
            this.label13 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbModel = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lstExpVariables = new System.Windows.Forms.ComboBox();
            this.lblAppTo = new System.Windows.Forms.Label();
            this.lblAppFrom = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.btnScnSave = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.grpValue = new System.Windows.Forms.GroupBox();
            this.cmbFrequency = new System.Windows.Forms.ComboBox();
            this.cmbPcntAmt = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtPcntPrd = new System.Windows.Forms.Label();
            this.txtPcnt = new System.Windows.Forms.NumericUpDown();
            this.rdoAF3 = new System.Windows.Forms.RadioButton();
            this.txtFixed = new System.Windows.Forms.NumericUpDown();
            this.rdoAF2 = new System.Windows.Forms.RadioButton();
            this.rdoAF1 = new System.Windows.Forms.RadioButton();
            this.txtAvg = new System.Windows.Forms.NumericUpDown();
            this.grpRange = new System.Windows.Forms.GroupBox();
            this.lblFHorizon = new System.Windows.Forms.Label();
            this.btnRange = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtRange = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnScnAdd = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.chart2 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbDependantVar = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnPreview = new System.Windows.Forms.Button();
            this.lblStatus2 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.label27 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.grpVariables.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.grpValue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPcnt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFixed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAvg)).BeginInit();
            this.grpRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart2)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.White;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(978, 2);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(50, 48);
            this.pictureBox2.TabIndex = 28;
            this.pictureBox2.TabStop = false;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.White;
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label7.Location = new System.Drawing.Point(1, 7);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(952, 37);
            this.label7.TabIndex = 30;
            this.label7.Text = "Analyse the impact of changes in explanatory/independent variables on your foreca" +
    "st/dependent variables.";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(1, 1);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(1032, 51);
            this.label6.TabIndex = 31;
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(4, 637);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(85, 35);
            this.btnHelp.TabIndex = 35;
            this.btnHelp.Text = "&Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(838, 636);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 35);
            this.btnOK.TabIndex = 34;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(938, 636);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 35);
            this.btnCancel.TabIndex = 33;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lstScenarios
            // 
            this.lstScenarios.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstScenarios.FormattingEnabled = true;
            this.lstScenarios.Location = new System.Drawing.Point(116, 73);
            this.lstScenarios.Name = "lstScenarios";
            this.lstScenarios.ScrollAlwaysVisible = true;
            this.lstScenarios.Size = new System.Drawing.Size(262, 82);
            this.lstScenarios.TabIndex = 0;
            this.lstScenarios.SelectedIndexChanged += new System.EventHandler(this.lstScenarios_SelectedIndexChanged);
            this.lstScenarios.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstScenarios_KeyUp);
            // 
            // txtScnName
            // 
            this.txtScnName.Location = new System.Drawing.Point(116, 41);
            this.txtScnName.MaxLength = 20;
            this.txtScnName.Multiline = true;
            this.txtScnName.Name = "txtScnName";
            this.txtScnName.Size = new System.Drawing.Size(262, 26);
            this.txtScnName.TabIndex = 57;
            this.toolTip1.SetToolTip(this.txtScnName, "Maximum 20 Characters");
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(39, 47);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(74, 13);
            this.label11.TabIndex = 56;
            this.label11.Text = "Add Scenario:";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.White;
            this.groupBox2.Controls.Add(this.chkOutData);
            this.groupBox2.Controls.Add(this.chkOutDep);
            this.groupBox2.Controls.Add(this.chkOutExp);
            this.groupBox2.Controls.Add(this.txtSheetName);
            this.groupBox2.Controls.Add(this.rdoOutSheet);
            this.groupBox2.Controls.Add(this.rdoOutRange);
            this.groupBox2.Controls.Add(this.txtOutCell);
            this.groupBox2.Controls.Add(this.btnRange3);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(3, 564);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(448, 70);
            this.groupBox2.TabIndex = 38;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Output Options";
            // 
            // chkOutData
            // 
            this.chkOutData.AutoSize = true;
            this.chkOutData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkOutData.Location = new System.Drawing.Point(256, 50);
            this.chkOutData.Name = "chkOutData";
            this.chkOutData.Size = new System.Drawing.Size(78, 17);
            this.chkOutData.TabIndex = 14;
            this.chkOutData.Text = "Charts only";
            this.chkOutData.UseVisualStyleBackColor = true;
            // 
            // chkOutDep
            // 
            this.chkOutDep.AutoSize = true;
            this.chkOutDep.Checked = true;
            this.chkOutDep.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOutDep.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkOutDep.Location = new System.Drawing.Point(256, 31);
            this.chkOutDep.Name = "chkOutDep";
            this.chkOutDep.Size = new System.Drawing.Size(179, 17);
            this.chkOutDep.TabIndex = 13;
            this.chkOutDep.Text = "Output dependant variable chart";
            this.chkOutDep.UseVisualStyleBackColor = true;
            this.chkOutDep.CheckedChanged += new System.EventHandler(this.chkOutDep_CheckedChanged);
            // 
            // chkOutExp
            // 
            this.chkOutExp.AutoSize = true;
            this.chkOutExp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkOutExp.Location = new System.Drawing.Point(256, 12);
            this.chkOutExp.Name = "chkOutExp";
            this.chkOutExp.Size = new System.Drawing.Size(182, 17);
            this.chkOutExp.TabIndex = 12;
            this.chkOutExp.Text = "Output explanatory variable chart";
            this.chkOutExp.UseVisualStyleBackColor = true;
            this.chkOutExp.CheckedChanged += new System.EventHandler(this.chkOutExp_CheckedChanged);
            // 
            // txtSheetName
            // 
            this.txtSheetName.Location = new System.Drawing.Point(123, 45);
            this.txtSheetName.Name = "txtSheetName";
            this.txtSheetName.Size = new System.Drawing.Size(102, 20);
            this.txtSheetName.TabIndex = 11;
            this.txtSheetName.Enter += new System.EventHandler(this.txtSheetName_Enter);
            // 
            // rdoOutSheet
            // 
            this.rdoOutSheet.AutoSize = true;
            this.rdoOutSheet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoOutSheet.Location = new System.Drawing.Point(8, 46);
            this.rdoOutSheet.Name = "rdoOutSheet";
            this.rdoOutSheet.Size = new System.Drawing.Size(105, 17);
            this.rdoOutSheet.TabIndex = 10;
            this.rdoOutSheet.Text = "New &Worksheet:";
            this.rdoOutSheet.UseVisualStyleBackColor = true;
            // 
            // rdoOutRange
            // 
            this.rdoOutRange.AutoSize = true;
            this.rdoOutRange.Checked = true;
            this.rdoOutRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoOutRange.Location = new System.Drawing.Point(7, 23);
            this.rdoOutRange.Name = "rdoOutRange";
            this.rdoOutRange.Size = new System.Drawing.Size(117, 17);
            this.rdoOutRange.TabIndex = 9;
            this.rdoOutRange.TabStop = true;
            this.rdoOutRange.Text = "&Current Worksheet:";
            this.rdoOutRange.UseVisualStyleBackColor = true;
            // 
            // txtOutCell
            // 
            this.txtOutCell.Location = new System.Drawing.Point(123, 20);
            this.txtOutCell.Name = "txtOutCell";
            this.txtOutCell.Size = new System.Drawing.Size(102, 20);
            this.txtOutCell.TabIndex = 7;
            this.txtOutCell.Enter += new System.EventHandler(this.txtOutCell_Enter);
            // 
            // btnRange3
            // 
            this.btnRange3.Image = ((System.Drawing.Image)(resources.GetObject("btnRange3.Image")));
            this.btnRange3.Location = new System.Drawing.Point(223, 19);
            this.btnRange3.Name = "btnRange3";
            this.btnRange3.Size = new System.Drawing.Size(22, 22);
            this.btnRange3.TabIndex = 8;
            this.btnRange3.UseVisualStyleBackColor = true;
            this.btnRange3.Click += new System.EventHandler(this.btnRange3_Click);
            // 
            // chart1
            // 
            this.chart1.BackColor = System.Drawing.SystemColors.Control;
            chartArea1.AxisX.Interval = 1D;
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.LabelStyle.Angle = -90;
            chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.LabelStyle.ForeColor = System.Drawing.Color.Gray;
            chartArea1.AxisX.LineColor = System.Drawing.Color.Gray;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisX.MinorGrid.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.LabelStyle.ForeColor = System.Drawing.Color.Gray;
            chartArea1.AxisY.LabelStyle.Format = "#.##";
            chartArea1.AxisY.LineColor = System.Drawing.Color.Gray;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisY.MinorGrid.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            chartArea1.BackColor = System.Drawing.SystemColors.Control;
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            this.chart1.Location = new System.Drawing.Point(455, 78);
            this.chart1.Name = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.Name = "Series1";
            this.chart1.Series.Add(series1);
            this.chart1.Size = new System.Drawing.Size(445, 252);
            this.chart1.TabIndex = 39;
            this.toolTip1.SetToolTip(this.chart1, "Click and drag sideways to zoom in.");
            // 
            // grpVariables
            // 
            this.grpVariables.BackColor = System.Drawing.Color.White;
            this.grpVariables.Controls.Add(this.rdoRV1);
            this.grpVariables.Controls.Add(this.rdoRV2);
            this.grpVariables.Controls.Add(this.lstScenarios);
            this.grpVariables.Controls.Add(this.label13);
            this.grpVariables.Controls.Add(this.label8);
            this.grpVariables.Controls.Add(this.cmbModel);
            this.grpVariables.Controls.Add(this.label15);
            this.grpVariables.Controls.Add(this.pictureBox1);
            this.grpVariables.Controls.Add(this.lstExpVariables);
            this.grpVariables.Controls.Add(this.lblAppTo);
            this.grpVariables.Controls.Add(this.lblAppFrom);
            this.grpVariables.Controls.Add(this.label16);
            this.grpVariables.Controls.Add(this.txtScnName);
            this.grpVariables.Controls.Add(this.btnScnSave);
            this.grpVariables.Controls.Add(this.label11);
            this.grpVariables.Controls.Add(this.label2);
            this.grpVariables.Controls.Add(this.grpValue);
            this.grpVariables.Controls.Add(this.grpRange);
            this.grpVariables.Controls.Add(this.label1);
            this.grpVariables.Controls.Add(this.btnScnAdd);
            this.grpVariables.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpVariables.Location = new System.Drawing.Point(3, 55);
            this.grpVariables.Name = "grpVariables";
            this.grpVariables.Size = new System.Drawing.Size(450, 503);
            this.grpVariables.TabIndex = 54;
            this.grpVariables.TabStop = false;
            // 
            // rdoRV1
            // 
            this.rdoRV1.AutoSize = true;
            this.rdoRV1.Checked = true;
            this.rdoRV1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rdoRV1.Location = new System.Drawing.Point(4, 261);
            this.rdoRV1.Name = "rdoRV1";
            this.rdoRV1.Size = new System.Drawing.Size(291, 17);
            this.rdoRV1.TabIndex = 55;
            this.rdoRV1.TabStop = true;
            this.rdoRV1.Text = "Select/Import alternate forecasts of explanatory variable:";
            this.rdoRV1.UseVisualStyleBackColor = true;
            this.rdoRV1.CheckedChanged += new System.EventHandler(this.toggleRangeValue);
            // 
            // rdoRV2
            // 
            this.rdoRV2.AutoSize = true;
            this.rdoRV2.Location = new System.Drawing.Point(4, 334);
            this.rdoRV2.Name = "rdoRV2";
            this.rdoRV2.Size = new System.Drawing.Size(424, 17);
            this.rdoRV2.TabIndex = 56;
            this.rdoRV2.Text = "Apply percentage changes to generate alternative forecasts of explanatory variable" +
    "s:";
            this.rdoRV2.UseVisualStyleBackColor = true;
            this.rdoRV2.CheckedChanged += new System.EventHandler(this.toggleRangeValue);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.Color.Gray;
            this.label13.Location = new System.Drawing.Point(283, 155);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(97, 12);
            this.label13.TabIndex = 108;
            this.label13.Text = "[DEL]-Delete Scenario";
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Gray;
            this.label8.Location = new System.Drawing.Point(6, 230);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(441, 24);
            this.label8.TabIndex = 107;
            this.label8.Text = "Configure scenario by changing explanatory variable forecasts:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbModel
            // 
            this.cmbModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModel.FormattingEnabled = true;
            this.cmbModel.Items.AddRange(new object[] {
            "Vector Auto Regression ARIMA/VAR",
            "Back Propagation Neural Network (BPNN)",
            "Support Vector Regression",
            "k-Nearest Neighbour"});
            this.cmbModel.Location = new System.Drawing.Point(116, 12);
            this.cmbModel.Name = "cmbModel";
            this.cmbModel.Size = new System.Drawing.Size(262, 21);
            this.cmbModel.TabIndex = 106;
            this.cmbModel.SelectedIndexChanged += new System.EventHandler(this.cmbModel_SelectedIndexChanged_1);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(30, 16);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(83, 13);
            this.label15.TabIndex = 105;
            this.label15.Text = "Forecast Model:";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(384, 179);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 104;
            this.pictureBox1.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox1, "These are the explanatory variables that drive change in the dependent variable.");
            // 
            // lstExpVariables
            // 
            this.lstExpVariables.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstExpVariables.FormattingEnabled = true;
            this.lstExpVariables.Items.AddRange(new object[] {
            "Vector Auto Regression (VAR/ARIMA(p,d,q))",
            "Back Propagation Neural Network (BPNN)",
            "Support Vector Regression",
            "k-Nearest Neighbour"});
            this.lstExpVariables.Location = new System.Drawing.Point(116, 177);
            this.lstExpVariables.Name = "lstExpVariables";
            this.lstExpVariables.Size = new System.Drawing.Size(262, 21);
            this.lstExpVariables.TabIndex = 101;
            this.lstExpVariables.SelectedIndexChanged += new System.EventHandler(this.lstExpVariables_SelectedIndexChanged);
            // 
            // lblAppTo
            // 
            this.lblAppTo.AutoSize = true;
            this.lblAppTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAppTo.Location = new System.Drawing.Point(213, 204);
            this.lblAppTo.Name = "lblAppTo";
            this.lblAppTo.Size = new System.Drawing.Size(28, 13);
            this.lblAppTo.TabIndex = 67;
            this.lblAppTo.Text = "- to -";
            // 
            // lblAppFrom
            // 
            this.lblAppFrom.AutoSize = true;
            this.lblAppFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAppFrom.Location = new System.Drawing.Point(4, 204);
            this.lblAppFrom.Name = "lblAppFrom";
            this.lblAppFrom.Size = new System.Drawing.Size(109, 13);
            this.lblAppFrom.TabIndex = 65;
            this.lblAppFrom.Text = "Set Forecast Horizon:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(16, 181);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(98, 13);
            this.label16.TabIndex = 63;
            this.label16.Text = "Set Driver Variable:";
            // 
            // btnScnSave
            // 
            this.btnScnSave.BackColor = System.Drawing.Color.Honeydew;
            this.btnScnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnScnSave.Location = new System.Drawing.Point(316, 471);
            this.btnScnSave.Name = "btnScnSave";
            this.btnScnSave.Size = new System.Drawing.Size(127, 30);
            this.btnScnSave.TabIndex = 61;
            this.btnScnSave.Text = "&Save Scenario";
            this.btnScnSave.UseVisualStyleBackColor = false;
            this.btnScnSave.Click += new System.EventHandler(this.btnScnSave_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(227, 317);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 13);
            this.label2.TabIndex = 54;
            this.label2.Text = "OR";
            // 
            // grpValue
            // 
            this.grpValue.BackColor = System.Drawing.Color.White;
            this.grpValue.Controls.Add(this.cmbFrequency);
            this.grpValue.Controls.Add(this.cmbPcntAmt);
            this.grpValue.Controls.Add(this.label26);
            this.grpValue.Controls.Add(this.label25);
            this.grpValue.Controls.Add(this.label9);
            this.grpValue.Controls.Add(this.txtPcntPrd);
            this.grpValue.Controls.Add(this.txtPcnt);
            this.grpValue.Controls.Add(this.rdoAF3);
            this.grpValue.Controls.Add(this.txtFixed);
            this.grpValue.Controls.Add(this.rdoAF2);
            this.grpValue.Controls.Add(this.rdoAF1);
            this.grpValue.Controls.Add(this.txtAvg);
            this.grpValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpValue.Location = new System.Drawing.Point(13, 334);
            this.grpValue.Name = "grpValue";
            this.grpValue.Size = new System.Drawing.Size(434, 136);
            this.grpValue.TabIndex = 53;
            this.grpValue.TabStop = false;
            // 
            // cmbFrequency
            // 
            this.cmbFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFrequency.Enabled = false;
            this.cmbFrequency.FormattingEnabled = true;
            this.cmbFrequency.Items.AddRange(new object[] {
            "Unit",
            "Hour",
            "½ Hour",
            "Week",
            "Month",
            "Quarter",
            "Year"});
            this.cmbFrequency.Location = new System.Drawing.Point(225, 104);
            this.cmbFrequency.Name = "cmbFrequency";
            this.cmbFrequency.Size = new System.Drawing.Size(66, 21);
            this.cmbFrequency.TabIndex = 31;
            // 
            // cmbPcntAmt
            // 
            this.cmbPcntAmt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPcntAmt.Enabled = false;
            this.cmbPcntAmt.FormattingEnabled = true;
            this.cmbPcntAmt.Items.AddRange(new object[] {
            "Pcnt",
            "Amt"});
            this.cmbPcntAmt.Location = new System.Drawing.Point(127, 104);
            this.cmbPcntAmt.Name = "cmbPcntAmt";
            this.cmbPcntAmt.Size = new System.Drawing.Size(62, 21);
            this.cmbPcntAmt.TabIndex = 30;
            // 
            // label26
            // 
            this.label26.BackColor = System.Drawing.Color.Silver;
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.ForeColor = System.Drawing.Color.Silver;
            this.label26.Location = new System.Drawing.Point(8, 47);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(420, 1);
            this.label26.TabIndex = 29;
            this.label26.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.Silver;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.ForeColor = System.Drawing.Color.Silver;
            this.label25.Location = new System.Drawing.Point(7, 93);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(420, 1);
            this.label25.TabIndex = 28;
            this.label25.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(295, 109);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(107, 13);
            this.label9.TabIndex = 26;
            this.label9.Text = "to baseline forecasts.";
            // 
            // txtPcntPrd
            // 
            this.txtPcntPrd.AutoSize = true;
            this.txtPcntPrd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPcntPrd.Location = new System.Drawing.Point(197, 108);
            this.txtPcntPrd.Name = "txtPcntPrd";
            this.txtPcntPrd.Size = new System.Drawing.Size(22, 13);
            this.txtPcntPrd.TabIndex = 23;
            this.txtPcntPrd.Text = "per";
            // 
            // txtPcnt
            // 
            this.txtPcnt.DecimalPlaces = 2;
            this.txtPcnt.Enabled = false;
            this.txtPcnt.Location = new System.Drawing.Point(58, 105);
            this.txtPcnt.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.txtPcnt.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.txtPcnt.Name = "txtPcnt";
            this.txtPcnt.Size = new System.Drawing.Size(68, 20);
            this.txtPcnt.TabIndex = 22;
            this.txtPcnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // rdoAF3
            // 
            this.rdoAF3.AutoSize = true;
            this.rdoAF3.Enabled = false;
            this.rdoAF3.Location = new System.Drawing.Point(2, 106);
            this.rdoAF3.Name = "rdoAF3";
            this.rdoAF3.Size = new System.Drawing.Size(51, 17);
            this.rdoAF3.TabIndex = 20;
            this.rdoAF3.Text = "Apply";
            this.rdoAF3.UseVisualStyleBackColor = true;
            this.rdoAF3.CheckedChanged += new System.EventHandler(this.toggleAvgFixed);
            // 
            // txtFixed
            // 
            this.txtFixed.DecimalPlaces = 2;
            this.txtFixed.Enabled = false;
            this.txtFixed.Location = new System.Drawing.Point(223, 60);
            this.txtFixed.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.txtFixed.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.txtFixed.Name = "txtFixed";
            this.txtFixed.Size = new System.Drawing.Size(68, 20);
            this.txtFixed.TabIndex = 18;
            this.txtFixed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // rdoAF2
            // 
            this.rdoAF2.AutoSize = true;
            this.rdoAF2.Enabled = false;
            this.rdoAF2.Location = new System.Drawing.Point(2, 62);
            this.rdoAF2.Name = "rdoAF2";
            this.rdoAF2.Size = new System.Drawing.Size(217, 17);
            this.rdoAF2.TabIndex = 16;
            this.rdoAF2.Text = "Increase/decrease baseline forecasts by";
            this.rdoAF2.UseVisualStyleBackColor = true;
            this.rdoAF2.CheckedChanged += new System.EventHandler(this.toggleAvgFixed);
            // 
            // rdoAF1
            // 
            this.rdoAF1.AutoSize = true;
            this.rdoAF1.Checked = true;
            this.rdoAF1.Enabled = false;
            this.rdoAF1.Location = new System.Drawing.Point(2, 24);
            this.rdoAF1.Name = "rdoAF1";
            this.rdoAF1.Size = new System.Drawing.Size(207, 17);
            this.rdoAF1.TabIndex = 15;
            this.rdoAF1.TabStop = true;
            this.rdoAF1.Text = "Apply average of  historic observations";
            this.rdoAF1.UseVisualStyleBackColor = true;
            this.rdoAF1.CheckedChanged += new System.EventHandler(this.toggleAvgFixed);
            // 
            // txtAvg
            // 
            this.txtAvg.Enabled = false;
            this.txtAvg.Location = new System.Drawing.Point(223, 22);
            this.txtAvg.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.txtAvg.Name = "txtAvg";
            this.txtAvg.Size = new System.Drawing.Size(68, 20);
            this.txtAvg.TabIndex = 0;
            this.txtAvg.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // grpRange
            // 
            this.grpRange.BackColor = System.Drawing.Color.White;
            this.grpRange.Controls.Add(this.lblFHorizon);
            this.grpRange.Controls.Add(this.btnRange);
            this.grpRange.Controls.Add(this.label5);
            this.grpRange.Controls.Add(this.txtRange);
            this.grpRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpRange.Location = new System.Drawing.Point(13, 260);
            this.grpRange.Name = "grpRange";
            this.grpRange.Size = new System.Drawing.Size(434, 49);
            this.grpRange.TabIndex = 52;
            this.grpRange.TabStop = false;
            // 
            // lblFHorizon
            // 
            this.lblFHorizon.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFHorizon.ForeColor = System.Drawing.Color.Gray;
            this.lblFHorizon.Location = new System.Drawing.Point(331, 27);
            this.lblFHorizon.Name = "lblFHorizon";
            this.lblFHorizon.Size = new System.Drawing.Size(97, 12);
            this.lblFHorizon.TabIndex = 109;
            this.lblFHorizon.Text = "Forecast Horizon:";
            this.lblFHorizon.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnRange
            // 
            this.btnRange.Image = ((System.Drawing.Image)(resources.GetObject("btnRange.Image")));
            this.btnRange.Location = new System.Drawing.Point(279, 22);
            this.btnRange.Name = "btnRange";
            this.btnRange.Size = new System.Drawing.Size(22, 22);
            this.btnRange.TabIndex = 15;
            this.btnRange.UseVisualStyleBackColor = true;
            this.btnRange.Click += new System.EventHandler(this.btnRange_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(27, 26);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(71, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "Data Range :";
            // 
            // txtRange
            // 
            this.txtRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRange.Location = new System.Drawing.Point(104, 23);
            this.txtRange.Name = "txtRange";
            this.txtRange.Size = new System.Drawing.Size(175, 20);
            this.txtRange.TabIndex = 14;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Gray;
            this.label1.Location = new System.Drawing.Point(42, 74);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 80;
            this.label1.Text = "Scenario List:";
            // 
            // btnScnAdd
            // 
            this.btnScnAdd.BackColor = System.Drawing.Color.Honeydew;
            this.btnScnAdd.Location = new System.Drawing.Point(384, 41);
            this.btnScnAdd.Name = "btnScnAdd";
            this.btnScnAdd.Size = new System.Drawing.Size(59, 26);
            this.btnScnAdd.TabIndex = 65;
            this.btnScnAdd.Text = "&OK";
            this.btnScnAdd.UseVisualStyleBackColor = false;
            this.btnScnAdd.Click += new System.EventHandler(this.btnScnAdd_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // chart2
            // 
            this.chart2.BackColor = System.Drawing.SystemColors.Control;
            chartArea2.AxisX.Interval = 1D;
            chartArea2.AxisX.IsLabelAutoFit = false;
            chartArea2.AxisX.LabelStyle.Angle = -90;
            chartArea2.AxisX.LabelStyle.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea2.AxisX.LabelStyle.ForeColor = System.Drawing.Color.Gray;
            chartArea2.AxisX.LineColor = System.Drawing.Color.Gray;
            chartArea2.AxisX.MajorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea2.AxisX.MinorGrid.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            chartArea2.AxisY.IsLabelAutoFit = false;
            chartArea2.AxisY.LabelStyle.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea2.AxisY.LabelStyle.ForeColor = System.Drawing.Color.Gray;
            chartArea2.AxisY.LineColor = System.Drawing.Color.Gray;
            chartArea2.AxisY.MajorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea2.AxisY.MinorGrid.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            chartArea2.BackColor = System.Drawing.SystemColors.Control;
            chartArea2.Name = "ChartArea1";
            this.chart2.ChartAreas.Add(chartArea2);
            this.chart2.Location = new System.Drawing.Point(455, 373);
            this.chart2.Name = "chart2";
            series2.ChartArea = "ChartArea1";
            series2.Name = "Series1";
            this.chart2.Series.Add(series2);
            this.chart2.Size = new System.Drawing.Size(445, 252);
            this.chart2.TabIndex = 81;
            this.toolTip1.SetToolTip(this.chart2, "Click and drag sideways to zoom in.");
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(460, 357);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(162, 13);
            this.label4.TabIndex = 83;
            this.label4.Text = "Forecasts of Dependent Variable";
            // 
            // cmbDependantVar
            // 
            this.cmbDependantVar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDependantVar.FormattingEnabled = true;
            this.cmbDependantVar.Location = new System.Drawing.Point(626, 350);
            this.cmbDependantVar.Name = "cmbDependantVar";
            this.cmbDependantVar.Size = new System.Drawing.Size(128, 21);
            this.cmbDependantVar.TabIndex = 85;
            this.cmbDependantVar.SelectedIndexChanged += new System.EventHandler(this.cmbDependantVar_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Blue;
            this.label3.Font = new System.Drawing.Font("Wingdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.label3.ForeColor = System.Drawing.Color.Blue;
            this.label3.Location = new System.Drawing.Point(903, 94);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(13, 13);
            this.label3.TabIndex = 86;
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.label17.Font = new System.Drawing.Font("Wingdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.label17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.label17.Location = new System.Drawing.Point(903, 117);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(13, 13);
            this.label17.TabIndex = 87;
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.Red;
            this.label18.Font = new System.Drawing.Font("Wingdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.label18.ForeColor = System.Drawing.Color.Red;
            this.label18.Location = new System.Drawing.Point(903, 142);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(13, 13);
            this.label18.TabIndex = 88;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.ForeColor = System.Drawing.Color.Gray;
            this.label19.Location = new System.Drawing.Point(918, 94);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(72, 13);
            this.label19.TabIndex = 89;
            this.label19.Text = "- Historic Data";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.ForeColor = System.Drawing.Color.Gray;
            this.label20.Location = new System.Drawing.Point(918, 117);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(79, 13);
            this.label20.TabIndex = 90;
            this.label20.Text = "- Forecast Data";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.ForeColor = System.Drawing.Color.Gray;
            this.label21.Location = new System.Drawing.Point(919, 141);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(107, 13);
            this.label21.TabIndex = 91;
            this.label21.Text = "- Configured Forecast";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(459, 60);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(164, 13);
            this.label22.TabIndex = 92;
            this.label22.Text = "Forecasts of Explanatory Variable";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.BackColor = System.Drawing.Color.White;
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.ForeColor = System.Drawing.Color.Red;
            this.lblStatus.Location = new System.Drawing.Point(336, 72);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 13);
            this.lblStatus.TabIndex = 93;
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(761, 349);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(91, 23);
            this.btnPreview.TabIndex = 94;
            this.btnPreview.Text = "Preview Chart";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // lblStatus2
            // 
            this.lblStatus2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus2.ForeColor = System.Drawing.Color.Red;
            this.lblStatus2.Location = new System.Drawing.Point(858, 352);
            this.lblStatus2.Name = "lblStatus2";
            this.lblStatus2.Size = new System.Drawing.Size(111, 18);
            this.lblStatus2.TabIndex = 95;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel1.Location = new System.Drawing.Point(902, 373);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(124, 248);
            this.panel1.TabIndex = 97;
            // 
            // label27
            // 
            this.label27.BackColor = System.Drawing.Color.White;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Strikeout, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.ForeColor = System.Drawing.Color.Gray;
            this.label27.Location = new System.Drawing.Point(452, 333);
            this.label27.Margin = new System.Windows.Forms.Padding(0);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(581, 10);
            this.label27.TabIndex = 99;
            this.label27.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(633, 60);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 13);
            this.label10.TabIndex = 100;
            this.label10.Text = "label10";
            // 
            // frmScenariocs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1033, 675);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.lblStatus2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbDependantVar);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.chart2);
            this.Controls.Add(this.grpVariables);
            this.Controls.Add(this.chart1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label27);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmScenariocs";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Scenario Analysis";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmScenariocs_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.grpVariables.ResumeLayout(false);
            this.grpVariables.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.grpValue.ResumeLayout(false);
            this.grpValue.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPcnt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFixed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAvg)).EndInit();
            this.grpRange.ResumeLayout(false);
            this.grpRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ListBox lstScenarios;
        private System.Windows.Forms.TextBox txtScnName;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtSheetName;
        private System.Windows.Forms.RadioButton rdoOutSheet;
        private System.Windows.Forms.RadioButton rdoOutRange;
        private System.Windows.Forms.TextBox txtOutCell;
        private System.Windows.Forms.Button btnRange3;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.GroupBox grpVariables;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox grpValue;
        private System.Windows.Forms.GroupBox grpRange;
        private System.Windows.Forms.Button btnRange;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtRange;
        private System.Windows.Forms.Button btnScnSave;
        private System.Windows.Forms.Button btnScnAdd;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.NumericUpDown txtFixed;
        private System.Windows.Forms.RadioButton rdoAF2;
        private System.Windows.Forms.RadioButton rdoAF1;
        private System.Windows.Forms.NumericUpDown txtAvg;
        private System.Windows.Forms.RadioButton rdoRV2;
        private System.Windows.Forms.RadioButton rdoRV1;
        private System.Windows.Forms.ComboBox cmbDependantVar;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label txtPcntPrd;
        private System.Windows.Forms.NumericUpDown txtPcnt;
        private System.Windows.Forms.RadioButton rdoAF3;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.Label lblStatus2;
        private System.Windows.Forms.CheckBox chkOutData;
        private System.Windows.Forms.CheckBox chkOutDep;
        private System.Windows.Forms.CheckBox chkOutExp;
        private System.Windows.Forms.Label lblAppTo;
        private System.Windows.Forms.ComboBox cmbTo;
        private System.Windows.Forms.Label lblAppFrom;
        private System.Windows.Forms.ComboBox cmbFrom;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.ComboBox lstExpVariables;
        private System.Windows.Forms.ComboBox cmbFrequency;
        private System.Windows.Forms.ComboBox cmbPcntAmt;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ComboBox cmbModel;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lblFHorizon;
        private System.Windows.Forms.Label label10;
    }
}
