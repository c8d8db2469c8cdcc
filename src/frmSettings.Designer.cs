namespace AutoStat
{
    partial class frmSettings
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkErrorBands = new System.Windows.Forms.CheckBox();
            this.chkOOSTest = new System.Windows.Forms.CheckBox();
            this.chkModelRank = new System.Windows.Forms.CheckBox();
            this.chkFCastData = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkErrorBands);
            this.groupBox1.Controls.Add(this.chkOOSTest);
            this.groupBox1.Controls.Add(this.chkModelRank);
            this.groupBox1.Controls.Add(this.chkFCastData);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(310, 122);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Besides the forecast, the quick report shows";
            // 
            // chkErrorBands
            // 
            this.chkErrorBands.AutoSize = true;
            this.chkErrorBands.Location = new System.Drawing.Point(15, 22);
            this.chkErrorBands.Name = "chkErrorBands";
            this.chkErrorBands.Size = new System.Drawing.Size(229, 17);
            this.chkErrorBands.TabIndex = 0;
            this.chkErrorBands.Text = "The 95% error bands of the forecast";
            this.chkErrorBands.UseVisualStyleBackColor = true;
            // 
            // chkOOSTest
            // 
            this.chkOOSTest.AutoSize = true;
            this.chkOOSTest.Location = new System.Drawing.Point(15, 45);
            this.chkOOSTest.Name = "chkOOSTest";
            this.chkOOSTest.Size = new System.Drawing.Size(254, 17);
            this.chkOOSTest.TabIndex = 1;
            this.chkOOSTest.Text = "The held-out test of the selected model";
            this.chkOOSTest.UseVisualStyleBackColor = true;
            // 
            // chkModelRank
            // 
            this.chkModelRank.AutoSize = true;
            this.chkModelRank.Location = new System.Drawing.Point(15, 68);
            this.chkModelRank.Name = "chkModelRank";
            this.chkModelRank.Size = new System.Drawing.Size(230, 17);
            this.chkModelRank.TabIndex = 2;
            this.chkModelRank.Text = "The models ranked by their held-out R²";
            this.chkModelRank.UseVisualStyleBackColor = true;
            // 
            // chkFCastData
            // 
            this.chkFCastData.AutoSize = true;
            this.chkFCastData.Location = new System.Drawing.Point(15, 91);
            this.chkFCastData.Name = "chkFCastData";
            this.chkFCastData.Size = new System.Drawing.Size(236, 17);
            this.chkFCastData.TabIndex = 3;
            this.chkFCastData.Text = "The data with the forecast appended";
            this.chkFCastData.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(166, 145);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(247, 145);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmSettings
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(334, 180);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Quick Report Settings";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkErrorBands;
        private System.Windows.Forms.CheckBox chkOOSTest;
        private System.Windows.Forms.CheckBox chkModelRank;
        private System.Windows.Forms.CheckBox chkFCastData;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
