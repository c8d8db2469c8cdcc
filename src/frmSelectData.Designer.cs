namespace AutoStat
{
    partial class frmSelectData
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtRange = new System.Windows.Forms.TextBox();
            this.btnRange = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkHeaders = new System.Windows.Forms.CheckBox();
            this.chkTimeSeries = new System.Windows.Forms.CheckBox();
            this.chkNumericSeries = new System.Windows.Forms.CheckBox();
            this.chkHorizontal = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Data range:";
            // 
            // txtRange
            // 
            this.txtRange.Location = new System.Drawing.Point(83, 12);
            this.txtRange.Name = "txtRange";
            this.txtRange.Size = new System.Drawing.Size(200, 20);
            this.txtRange.TabIndex = 1;
            // 
            // btnRange
            // 
            this.btnRange.Location = new System.Drawing.Point(289, 11);
            this.btnRange.Name = "btnRange";
            this.btnRange.Size = new System.Drawing.Size(22, 22);
            this.btnRange.TabIndex = 2;
            this.btnRange.Text = "...";
            this.btnRange.UseVisualStyleBackColor = true;
            this.btnRange.Click += new System.EventHandler(this.btnRange_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkHeaders);
            this.groupBox1.Controls.Add(this.chkTimeSeries);
            this.groupBox1.Controls.Add(this.chkNumericSeries);
            this.groupBox1.Controls.Add(this.chkHorizontal);
            this.groupBox1.Location = new System.Drawing.Point(12, 44);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(299, 118);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Data Layout";
            // 
            // chkHeaders
            // 
            this.chkHeaders.Location = new System.Drawing.Point(10, 19);
            this.chkHeaders.Name = "chkHeaders";
            this.chkHeaders.Size = new System.Drawing.Size(280, 20);
            this.chkHeaders.TabIndex = 0;
            this.chkHeaders.Text = "Variable names (headers) in the first row";
            this.chkHeaders.UseVisualStyleBackColor = true;
            // 
            // chkTimeSeries
            // 
            this.chkTimeSeries.Location = new System.Drawing.Point(10, 43);
            this.chkTimeSeries.Name = "chkTimeSeries";
            this.chkTimeSeries.Size = new System.Drawing.Size(280, 20);
            this.chkTimeSeries.TabIndex = 1;
            this.chkTimeSeries.Text = "Dates/times in the first column";
            this.chkTimeSeries.UseVisualStyleBackColor = true;
            // 
            // chkNumericSeries
            // 
            this.chkNumericSeries.Location = new System.Drawing.Point(10, 67);
            this.chkNumericSeries.Name = "chkNumericSeries";
            this.chkNumericSeries.Size = new System.Drawing.Size(280, 20);
            this.chkNumericSeries.TabIndex = 2;
            this.chkNumericSeries.Text = "Numeric series (e.g. years) in the first column";
            this.chkNumericSeries.UseVisualStyleBackColor = true;
            // 
            // chkHorizontal
            // 
            this.chkHorizontal.Location = new System.Drawing.Point(10, 91);
            this.chkHorizontal.Name = "chkHorizontal";
            this.chkHorizontal.Size = new System.Drawing.Size(280, 20);
            this.chkHorizontal.TabIndex = 3;
            this.chkHorizontal.Text = "Series across rows";
            this.chkHorizontal.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(155, 172);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(236, 172);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // frmSelectData
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(325, 209);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtRange);
            this.Controls.Add(this.btnRange);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectData";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Data";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtRange;
        private System.Windows.Forms.Button btnRange;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkHeaders;
        private System.Windows.Forms.CheckBox chkTimeSeries;
        private System.Windows.Forms.CheckBox chkNumericSeries;
        private System.Windows.Forms.CheckBox chkHorizontal;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ErrorProvider errorProvider1;
    }
}
