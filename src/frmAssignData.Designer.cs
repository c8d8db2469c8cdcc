namespace AutoStat
{
    partial class frmAssignData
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAssignData));
            this.lstData = new System.Windows.Forms.ListBox();
            this.lstForecast = new System.Windows.Forms.ListBox();
            this.lstExplanatory = new System.Windows.Forms.ListBox();
            this.cmbFrequency = new System.Windows.Forms.ComboBox();
            this.txtFreqAhead = new System.Windows.Forms.NumericUpDown();
            this.lblUnitsAhead = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtFCastTo = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtFCastFrom = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtRangeTo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtRangeFrom = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnFCAddOne = new System.Windows.Forms.Button();
            this.btnFCRemOne = new System.Windows.Forms.Button();
            this.btnEXPRemOne = new System.Windows.Forms.Button();
            this.btnEXPAddOne = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.chkQuickReport = new System.Windows.Forms.CheckBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.txtFreqAhead)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.SuspendLayout();
            // 
            // lstData
            // 
            this.lstData.ForeColor = System.Drawing.Color.Blue;
            this.lstData.FormattingEnabled = true;
            this.lstData.Location = new System.Drawing.Point(39, 117);
            this.lstData.Name = "lstData";
            this.lstData.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstData.Size = new System.Drawing.Size(257, 277);
            this.lstData.TabIndex = 0;
            // 
            // lstForecast
            // 
            this.lstForecast.ForeColor = System.Drawing.Color.Blue;
            this.lstForecast.FormattingEnabled = true;
            this.lstForecast.Location = new System.Drawing.Point(348, 117);
            this.lstForecast.Name = "lstForecast";
            this.lstForecast.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstForecast.Size = new System.Drawing.Size(257, 121);
            this.lstForecast.TabIndex = 0;
            // 
            // lstExplanatory
            // 
            this.lstExplanatory.ForeColor = System.Drawing.Color.Blue;
            this.lstExplanatory.FormattingEnabled = true;
            this.lstExplanatory.Location = new System.Drawing.Point(348, 272);
            this.lstExplanatory.Name = "lstExplanatory";
            this.lstExplanatory.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstExplanatory.Size = new System.Drawing.Size(257, 121);
            this.lstExplanatory.TabIndex = 0;
            // 
            // cmbFrequency
            // 
            this.cmbFrequency.BackColor = System.Drawing.Color.White;
            this.cmbFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFrequency.FormattingEnabled = true;
            this.cmbFrequency.Items.AddRange(new object[] {
            "Undefined",
            "Hourly",
            "½ Hourly",
            "Weekly",
            "Monthly",
            "Quarterly",
            "Yearly"});
            this.cmbFrequency.Location = new System.Drawing.Point(531, 435);
            this.cmbFrequency.Name = "cmbFrequency";
            this.cmbFrequency.Size = new System.Drawing.Size(74, 21);
            this.cmbFrequency.TabIndex = 17;
            this.cmbFrequency.SelectedIndexChanged += new System.EventHandler(this.cmbFrequency_SelectedIndexChanged);
            // 
            // txtFreqAhead
            // 
            this.txtFreqAhead.BackColor = System.Drawing.Color.White;
            this.txtFreqAhead.Location = new System.Drawing.Point(422, 461);
            this.txtFreqAhead.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.txtFreqAhead.Name = "txtFreqAhead";
            this.txtFreqAhead.Size = new System.Drawing.Size(40, 20);
            this.txtFreqAhead.TabIndex = 13;
            this.txtFreqAhead.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblUnitsAhead
            // 
            this.lblUnitsAhead.BackColor = System.Drawing.Color.White;
            this.lblUnitsAhead.Location = new System.Drawing.Point(467, 464);
            this.lblUnitsAhead.Name = "lblUnitsAhead";
            this.lblUnitsAhead.Size = new System.Drawing.Size(122, 13);
            this.lblUnitsAhead.TabIndex = 12;
            this.lblUnitsAhead.Text = "ahead.";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.White;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(395, 465);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(18, 13);
            this.label10.TabIndex = 10;
            this.label10.Text = "or";
            // 
            // txtFCastTo
            // 
            this.txtFCastTo.BackColor = System.Drawing.Color.White;
            this.txtFCastTo.Location = new System.Drawing.Point(288, 461);
            this.txtFCastTo.Name = "txtFCastTo";
            this.txtFCastTo.Size = new System.Drawing.Size(95, 20);
            this.txtFCastTo.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(269, 465);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(16, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "to";
            // 
            // txtFCastFrom
            // 
            this.txtFCastFrom.BackColor = System.Drawing.Color.White;
            this.txtFCastFrom.Enabled = false;
            this.txtFCastFrom.ForeColor = System.Drawing.Color.Gray;
            this.txtFCastFrom.Location = new System.Drawing.Point(171, 461);
            this.txtFCastFrom.Name = "txtFCastFrom";
            this.txtFCastFrom.Size = new System.Drawing.Size(95, 20);
            this.txtFCastFrom.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(39, 465);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Generate forecasts from";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(396, 439);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(127, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "and the data frequency is";
            // 
            // txtRangeTo
            // 
            this.txtRangeTo.BackColor = System.Drawing.Color.White;
            this.txtRangeTo.Enabled = false;
            this.txtRangeTo.ForeColor = System.Drawing.Color.Gray;
            this.txtRangeTo.Location = new System.Drawing.Point(288, 435);
            this.txtRangeTo.Name = "txtRangeTo";
            this.txtRangeTo.Size = new System.Drawing.Size(95, 20);
            this.txtRangeTo.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(269, 439);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(16, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "to";
            // 
            // txtRangeFrom
            // 
            this.txtRangeFrom.BackColor = System.Drawing.Color.White;
            this.txtRangeFrom.Enabled = false;
            this.txtRangeFrom.ForeColor = System.Drawing.Color.Gray;
            this.txtRangeFrom.Location = new System.Drawing.Point(171, 435);
            this.txtRangeFrom.Name = "txtRangeFrom";
            this.txtRangeFrom.Size = new System.Drawing.Size(95, 20);
            this.txtRangeFrom.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(39, 439);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(126, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "The current data range is";
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(9, 520);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 25);
            this.btnHelp.TabIndex = 17;
            this.btnHelp.Text = "&Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(470, 520);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 16;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(554, 520);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.White;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(589, 2);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(50, 48);
            this.pictureBox2.TabIndex = 23;
            this.pictureBox2.TabStop = false;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.White;
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label7.Location = new System.Drawing.Point(8, 4);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(581, 46);
            this.label7.TabIndex = 25;
            this.label7.Text = resources.GetString("label7.Text");
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(0, -2);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(644, 55);
            this.label6.TabIndex = 26;
            // 
            // btnFCAddOne
            // 
            this.btnFCAddOne.Font = new System.Drawing.Font("Wingdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnFCAddOne.Location = new System.Drawing.Point(301, 148);
            this.btnFCAddOne.Name = "btnFCAddOne";
            this.btnFCAddOne.Size = new System.Drawing.Size(43, 25);
            this.btnFCAddOne.TabIndex = 29;
            this.btnFCAddOne.Text = "Ø";
            this.btnFCAddOne.UseVisualStyleBackColor = true;
            this.btnFCAddOne.Click += new System.EventHandler(this.btnFCAddOne_Click);
            // 
            // btnFCRemOne
            // 
            this.btnFCRemOne.Font = new System.Drawing.Font("Wingdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnFCRemOne.Location = new System.Drawing.Point(301, 181);
            this.btnFCRemOne.Name = "btnFCRemOne";
            this.btnFCRemOne.Size = new System.Drawing.Size(43, 25);
            this.btnFCRemOne.TabIndex = 31;
            this.btnFCRemOne.Text = "×";
            this.btnFCRemOne.UseVisualStyleBackColor = true;
            this.btnFCRemOne.Click += new System.EventHandler(this.btnFCRemOne_Click);
            // 
            // btnEXPRemOne
            // 
            this.btnEXPRemOne.Font = new System.Drawing.Font("Wingdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnEXPRemOne.Location = new System.Drawing.Point(301, 334);
            this.btnEXPRemOne.Name = "btnEXPRemOne";
            this.btnEXPRemOne.Size = new System.Drawing.Size(43, 25);
            this.btnEXPRemOne.TabIndex = 33;
            this.btnEXPRemOne.Text = "×";
            this.btnEXPRemOne.UseVisualStyleBackColor = true;
            this.btnEXPRemOne.Click += new System.EventHandler(this.btnEXPRemOne_Click);
            // 
            // btnEXPAddOne
            // 
            this.btnEXPAddOne.Font = new System.Drawing.Font("Wingdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnEXPAddOne.Location = new System.Drawing.Point(301, 303);
            this.btnEXPAddOne.Name = "btnEXPAddOne";
            this.btnEXPAddOne.Size = new System.Drawing.Size(43, 25);
            this.btnEXPAddOne.TabIndex = 32;
            this.btnEXPAddOne.Text = "Ø";
            this.btnEXPAddOne.UseVisualStyleBackColor = true;
            this.btnEXPAddOne.Click += new System.EventHandler(this.btnEXPAddOne_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(40, 101);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 35;
            this.pictureBox1.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox1, "This is the data you selected previously.");
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(349, 101);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(16, 16);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox3.TabIndex = 36;
            this.pictureBox3.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox3, "Select the data you want to forecast using the arrows. \r\nYou must select at leas" +
        "t one variable to forecast.");
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(349, 256);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(16, 16);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox4.TabIndex = 37;
            this.pictureBox4.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox4, "Select the data that will impact your forecasts using the arrows. \r\nYou\'re not re" +
        "quired to select any explanatory variables.");
            // 
            // chkQuickReport
            // 
            this.chkQuickReport.AutoSize = true;
            this.chkQuickReport.Location = new System.Drawing.Point(324, 524);
            this.chkQuickReport.Name = "chkQuickReport";
            this.chkQuickReport.Size = new System.Drawing.Size(138, 17);
            this.chkQuickReport.TabIndex = 38;
            this.chkQuickReport.Text = "Generate a quick report";
            this.chkQuickReport.UseVisualStyleBackColor = true;
            // 
            // label28
            // 
            this.label28.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label28.ForeColor = System.Drawing.Color.Gray;
            this.label28.Location = new System.Drawing.Point(24, 70);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(594, 24);
            this.label28.TabIndex = 40;
            this.label28.Text = "Select variables";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.label14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.Gray;
            this.label14.Location = new System.Drawing.Point(39, 100);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(257, 18);
            this.label14.TabIndex = 41;
            this.label14.Text = "     Data";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.label15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.Color.Gray;
            this.label15.Location = new System.Drawing.Point(348, 100);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(257, 18);
            this.label15.TabIndex = 42;
            this.label15.Text = "     Forecast/Dependent Variables(y)";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.label16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.Color.Gray;
            this.label16.Location = new System.Drawing.Point(348, 255);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(257, 18);
            this.label16.TabIndex = 43;
            this.label16.Text = "     Explanatory/Independent Variables(x)";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.Gray;
            this.label17.Location = new System.Drawing.Point(24, 406);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(594, 24);
            this.label17.TabIndex = 44;
            this.label17.Text = "Data Range";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.Silver;
            this.label19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(135)))), ((int)(((byte)(144)))));
            this.label19.Location = new System.Drawing.Point(12, 63);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(620, 441);
            this.label19.TabIndex = 46;
            // 
            // label27
            // 
            this.label27.BackColor = System.Drawing.Color.White;
            this.label27.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label27.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(135)))), ((int)(((byte)(144)))));
            this.label27.Location = new System.Drawing.Point(9, 59);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(620, 441);
            this.label27.TabIndex = 39;
            // 
            // frmAssignData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(641, 556);
            this.Controls.Add(this.cmbFrequency);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.txtFreqAhead);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.lblUnitsAhead);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.txtFCastTo);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.txtFCastFrom);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lstData);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lstExplanatory);
            this.Controls.Add(this.txtRangeTo);
            this.Controls.Add(this.lstForecast);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.txtRangeFrom);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkQuickReport);
            this.Controls.Add(this.btnEXPRemOne);
            this.Controls.Add(this.btnEXPAddOne);
            this.Controls.Add(this.btnFCRemOne);
            this.Controls.Add(this.btnFCAddOne);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.label19);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAssignData";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Define Data";
            this.Load += new System.EventHandler(this.frmAssignData_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtFreqAhead)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox lstData;
        private System.Windows.Forms.ListBox lstForecast;
        private System.Windows.Forms.ListBox lstExplanatory;
        private System.Windows.Forms.NumericUpDown txtFreqAhead;
        private System.Windows.Forms.Label lblUnitsAhead;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtFCastTo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtFCastFrom;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtRangeTo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtRangeFrom;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnFCAddOne;
        private System.Windows.Forms.Button btnFCRemOne;
        private System.Windows.Forms.Button btnEXPRemOne;
        private System.Windows.Forms.Button btnEXPAddOne;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ComboBox cmbFrequency;
        private System.Windows.Forms.CheckBox chkQuickReport;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label27;
    }
}
