namespace AutoStat
{
    partial class frmDataAttributes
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
            this.dgvAttributes = new System.Windows.Forms.DataGridView();
            this.colVariable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMean = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStdDev = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMinimum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMaximum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSkewness = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKurtosis = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAttributes)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvAttributes
            // 
            this.dgvAttributes.AllowUserToAddRows = false;
            this.dgvAttributes.AllowUserToDeleteRows = false;
            this.dgvAttributes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colVariable,
            this.colCount,
            this.colMean,
            this.colStdDev,
            this.colMinimum,
            this.colMaximum,
            this.colSkewness,
            this.colKurtosis});
            this.dgvAttributes.Location = new System.Drawing.Point(8, 8);
            this.dgvAttributes.Name = "dgvAttributes";
            this.dgvAttributes.ReadOnly = true;
            this.dgvAttributes.RowHeadersVisible = false;
            this.dgvAttributes.Size = new System.Drawing.Size(660, 220);
            this.dgvAttributes.TabIndex = 0;
            // 
            // colVariable
            // 
            this.colVariable.HeaderText = "Variable";
            this.colVariable.Name = "colVariable";
            this.colVariable.Width = 120;
            // 
            // colCount
            // 
            this.colCount.HeaderText = "Count";
            this.colCount.Name = "colCount";
            this.colCount.Width = 60;
            // 
            // colMean
            // 
            this.colMean.HeaderText = "Mean";
            this.colMean.Name = "colMean";
            this.colMean.Width = 80;
            // 
            // colStdDev
            // 
            this.colStdDev.HeaderText = "Std. Deviation";
            this.colStdDev.Name = "colStdDev";
            this.colStdDev.Width = 80;
            // 
            // colMinimum
            // 
            this.colMinimum.HeaderText = "Minimum";
            this.colMinimum.Name = "colMinimum";
            this.colMinimum.Width = 80;
            // 
            // colMaximum
            // 
            this.colMaximum.HeaderText = "Maximum";
            this.colMaximum.Name = "colMaximum";
            this.colMaximum.Width = 80;
            // 
            // colSkewness
            // 
            this.colSkewness.HeaderText = "Skewness";
            this.colSkewness.Name = "colSkewness";
            this.colSkewness.Width = 70;
            // 
            // colKurtosis
            // 
            this.colKurtosis.HeaderText = "Kurtosis";
            this.colKurtosis.Name = "colKurtosis";
            this.colKurtosis.Width = 70;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(593, 236);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 25);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmDataAttributes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(676, 269);
            this.Controls.Add(this.dgvAttributes);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDataAttributes";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Data Attributes";
            ((System.ComponentModel.ISupportInitialize)(this.dgvAttributes)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvAttributes;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVariable;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMean;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStdDev;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMinimum;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMaximum;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSkewness;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKurtosis;
        private System.Windows.Forms.Button btnClose;
    }
}
