namespace AutoStat
{
    partial class frmManualSelectArima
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
            this.lblModel = new System.Windows.Forms.Label();
            this.cmbModel = new System.Windows.Forms.ComboBox();
            this.lblLag = new System.Windows.Forms.Label();
            this.nudLag = new System.Windows.Forms.NumericUpDown();
            this.lblType = new System.Windows.Forms.Label();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLag)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.Text = "Advanced forecasts with the model you choose, with the VAR lag and the deterministic terms you set.";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lblModel);
            this.groupBox3.Controls.Add(this.cmbModel);
            this.groupBox3.Controls.Add(this.lblLag);
            this.groupBox3.Controls.Add(this.nudLag);
            this.groupBox3.Controls.Add(this.lblType);
            this.groupBox3.Controls.Add(this.cmbType);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(5, 139);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(325, 100);
            this.groupBox3.TabIndex = 22;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Model";
            // 
            // lblModel
            // 
            this.lblModel.AutoSize = true;
            this.lblModel.Location = new System.Drawing.Point(13, 23);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(39, 13);
            this.lblModel.TabIndex = 0;
            this.lblModel.Text = "Model:";
            // 
            // cmbModel
            // 
            this.cmbModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModel.FormattingEnabled = true;
            this.cmbModel.Location = new System.Drawing.Point(120, 20);
            this.cmbModel.Name = "cmbModel";
            this.cmbModel.Size = new System.Drawing.Size(195, 21);
            this.cmbModel.TabIndex = 1;
            // 
            // lblLag
            // 
            this.lblLag.AutoSize = true;
            this.lblLag.Location = new System.Drawing.Point(13, 49);
            this.lblLag.Name = "lblLag";
            this.lblLag.Size = new System.Drawing.Size(50, 13);
            this.lblLag.TabIndex = 2;
            this.lblLag.Text = "VAR lag:";
            // 
            // nudLag
            // 
            this.nudLag.Location = new System.Drawing.Point(120, 47);
            this.nudLag.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudLag.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudLag.Name = "nudLag";
            this.nudLag.Size = new System.Drawing.Size(60, 20);
            this.nudLag.TabIndex = 3;
            this.nudLag.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(13, 75);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(103, 13);
            this.lblType.TabIndex = 4;
            this.lblType.Text = "Deterministic terms:";
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Items.AddRange(new object[] {
            "Constant",
            "Trend",
            "Both",
            "None"});
            this.cmbType.Location = new System.Drawing.Point(120, 72);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(100, 21);
            this.cmbType.TabIndex = 5;
            // 
            // frmManualSelectArima
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 247);
            this.Controls.Add(this.groupBox3);
            this.Name = "frmManualSelectArima";
            this.Text = "Advanced";
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLag)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lblModel;
        private System.Windows.Forms.ComboBox cmbModel;
        private System.Windows.Forms.Label lblLag;
        private System.Windows.Forms.NumericUpDown nudLag;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.ComboBox cmbType;
    }
}
