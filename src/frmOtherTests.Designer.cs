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
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtLags = new System.Windows.Forms.NumericUpDown();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLags)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.Text = "VAR Diagnostic Tests check the residuals of the fitted VAR model for autocorrelation (portmanteau test) and for normality (Jarque-Bera test).";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.txtLags);
            this.groupBox3.Location = new System.Drawing.Point(5, 139);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(325, 55);
            this.groupBox3.TabIndex = 22;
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
            // frmOtherTests
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 202);
            this.Controls.Add(this.groupBox3);
            this.Name = "frmOtherTests";
            this.Text = "VAR Diagnostic Tests";
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLags)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown txtLags;
    }
}
