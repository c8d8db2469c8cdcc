namespace AutoStat
{
    partial class frmTornadoAnalysis
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTornadoAnalysis));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lstFrom = new System.Windows.Forms.ListBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtSheetName = new System.Windows.Forms.TextBox();
            this.rdoOutSheet = new System.Windows.Forms.RadioButton();
            this.rdoOutRange = new System.Windows.Forms.RadioButton();
            this.txtOutCell = new System.Windows.Forms.TextBox();
            this.btnRange3 = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(407, 1);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 48);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label2.Location = new System.Drawing.Point(2, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(406, 45);
            this.label2.TabIndex = 9;
            this.label2.Text = "Causality Analysis provides insight into whether changes in the explanatory /independent variable(s) influence changes in the dependent variable(s). \r\n";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(-3, 1);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(458, 48);
            this.label3.TabIndex = 10;
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(361, 163);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 25);
            this.btnHelp.TabIndex = 18;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(361, 98);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 17;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(361, 131);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lstFrom);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(4, 64);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(326, 275);
            this.groupBox3.TabIndex = 19;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Variable Selection";
            // 
            // lstFrom
            // 
            this.lstFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstFrom.FormattingEnabled = true;
            this.lstFrom.Location = new System.Drawing.Point(66, 31);
            this.lstFrom.Name = "lstFrom";
            this.lstFrom.ScrollAlwaysVisible = true;
            this.lstFrom.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstFrom.Size = new System.Drawing.Size(200, 212);
            this.lstFrom.TabIndex = 6;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtSheetName);
            this.groupBox2.Controls.Add(this.rdoOutSheet);
            this.groupBox2.Controls.Add(this.rdoOutRange);
            this.groupBox2.Controls.Add(this.txtOutCell);
            this.groupBox2.Controls.Add(this.btnRange3);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(5, 345);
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
            this.rdoOutSheet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoOutSheet.Location = new System.Drawing.Point(13, 47);
            this.rdoOutSheet.Name = "rdoOutSheet";
            this.rdoOutSheet.Size = new System.Drawing.Size(105, 17);
            this.rdoOutSheet.TabIndex = 10;
            this.rdoOutSheet.Text = "New &Worksheet:";
            this.rdoOutSheet.UseVisualStyleBackColor = true;
            this.rdoOutSheet.CheckedChanged += new System.EventHandler(this.rdoOutSheet_CheckedChanged);
            // 
            // rdoOutRange
            // 
            this.rdoOutRange.AutoSize = true;
            this.rdoOutRange.Checked = true;
            this.rdoOutRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoOutRange.Location = new System.Drawing.Point(13, 23);
            this.rdoOutRange.Name = "rdoOutRange";
            this.rdoOutRange.Size = new System.Drawing.Size(117, 17);
            this.rdoOutRange.TabIndex = 9;
            this.rdoOutRange.TabStop = true;
            this.rdoOutRange.Text = "&Current Worksheet:";
            this.rdoOutRange.UseVisualStyleBackColor = true;
            this.rdoOutRange.CheckedChanged += new System.EventHandler(this.rdoOutRange_CheckedChanged);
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
            this.btnRange3.Image = ((System.Drawing.Image)(resources.GetObject("btnRange3.Image")));
            this.btnRange3.Location = new System.Drawing.Point(280, 19);
            this.btnRange3.Name = "btnRange3";
            this.btnRange3.Size = new System.Drawing.Size(22, 22);
            this.btnRange3.TabIndex = 8;
            this.btnRange3.UseVisualStyleBackColor = true;
            this.btnRange3.Click += new System.EventHandler(this.btnRange3_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // frmTornadoAnalysis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 428);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTornadoAnalysis";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Causality Analysis";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtSheetName;
        private System.Windows.Forms.RadioButton rdoOutSheet;
        private System.Windows.Forms.RadioButton rdoOutRange;
        private System.Windows.Forms.TextBox txtOutCell;
        private System.Windows.Forms.Button btnRange3;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ListBox lstFrom;
    }
}
