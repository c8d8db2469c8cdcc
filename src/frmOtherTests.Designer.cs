namespace AutoStat
{
    partial class frmOtherTests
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
            this.label2 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtLags = new System.Windows.Forms.NumericUpDown();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtSheetName = new System.Windows.Forms.TextBox();
            this.rdoOutSheet = new System.Windows.Forms.RadioButton();
            this.rdoOutRange = new System.Windows.Forms.RadioButton();
            this.txtOutCell = new System.Windows.Forms.TextBox();
            this.btnRange3 = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLags)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(454, 49);
            this.label2.TabIndex = 9;
            this.label2.Text = "VAR Diagnostic Tests check the residuals of the fitted VAR model for autocorrelation (portmanteau test) and for normality (Jarque-Bera test).";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(361, 69);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 17;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(361, 102);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.txtLags);
            this.groupBox3.Location = new System.Drawing.Point(4, 64);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(326, 55);
            this.groupBox3.TabIndex = 19;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Test Options";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(121, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Portmanteau test lags:";
            // 
            // txtLags
            // 
            this.txtLags.Location = new System.Drawing.Point(143, 22);
            this.txtLags.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.txtLags.Name = "txtLags";
            this.txtLags.Size = new System.Drawing.Size(60, 20);
            this.txtLags.TabIndex = 1;
            this.txtLags.Value = new decimal(new int[] { 16, 0, 0, 0 });
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtSheetName);
            this.groupBox2.Controls.Add(this.rdoOutSheet);
            this.groupBox2.Controls.Add(this.rdoOutRange);
            this.groupBox2.Controls.Add(this.txtOutCell);
            this.groupBox2.Controls.Add(this.btnRange3);
            this.groupBox2.Location = new System.Drawing.Point(5, 125);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(325, 75);
            this.groupBox2.TabIndex = 21;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Output Options";
            // 
            // txtSheetName
            // 
            this.txtSheetName.Location = new System.Drawing.Point(143, 46);
            this.txtSheetName.Name = "txtSheetName";
            this.txtSheetName.Size = new System.Drawing.Size(139, 20);
            this.txtSheetName.TabIndex = 11;
            this.txtSheetName.Enter += new System.EventHandler(this.txtSheetName_Enter);
            // 
            // rdoOutSheet
            // 
            this.rdoOutSheet.AutoSize = true;
            this.rdoOutSheet.Location = new System.Drawing.Point(13, 47);
            this.rdoOutSheet.Name = "rdoOutSheet";
            this.rdoOutSheet.Size = new System.Drawing.Size(105, 17);
            this.rdoOutSheet.TabIndex = 10;
            this.rdoOutSheet.Text = "New &Worksheet:";
            this.rdoOutSheet.UseVisualStyleBackColor = true;
            this.rdoOutSheet.CheckedChanged += new System.EventHandler(this.rdoOut_CheckedChanged);
            // 
            // rdoOutRange
            // 
            this.rdoOutRange.AutoSize = true;
            this.rdoOutRange.Checked = true;
            this.rdoOutRange.Location = new System.Drawing.Point(13, 23);
            this.rdoOutRange.Name = "rdoOutRange";
            this.rdoOutRange.Size = new System.Drawing.Size(117, 17);
            this.rdoOutRange.TabIndex = 9;
            this.rdoOutRange.TabStop = true;
            this.rdoOutRange.Text = "&Current Worksheet:";
            this.rdoOutRange.UseVisualStyleBackColor = true;
            this.rdoOutRange.CheckedChanged += new System.EventHandler(this.rdoOut_CheckedChanged);
            // 
            // txtOutCell
            // 
            this.txtOutCell.Location = new System.Drawing.Point(143, 20);
            this.txtOutCell.Name = "txtOutCell";
            this.txtOutCell.Size = new System.Drawing.Size(139, 20);
            this.txtOutCell.TabIndex = 7;
            this.txtOutCell.Enter += new System.EventHandler(this.txtOutCell_Enter);
            // 
            // btnRange3
            // 
            this.btnRange3.Location = new System.Drawing.Point(288, 19);
            this.btnRange3.Name = "btnRange3";
            this.btnRange3.Size = new System.Drawing.Size(22, 22);
            this.btnRange3.TabIndex = 8;
            this.btnRange3.Text = "...";
            this.btnRange3.UseVisualStyleBackColor = true;
            this.btnRange3.Click += new System.EventHandler(this.btnRange3_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // frmOtherTests
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 210);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOtherTests";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "VAR Diagnostic Tests";
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLags)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown txtLags;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtSheetName;
        private System.Windows.Forms.RadioButton rdoOutSheet;
        private System.Windows.Forms.RadioButton rdoOutRange;
        private System.Windows.Forms.TextBox txtOutCell;
        private System.Windows.Forms.Button btnRange3;
        private System.Windows.Forms.ErrorProvider errorProvider1;
    }
}
