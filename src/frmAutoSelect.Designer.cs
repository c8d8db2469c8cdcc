namespace AutoStat
{
    partial class frmAutoSelect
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
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtSheetName = new System.Windows.Forms.TextBox();
            this.rdoOutSheet = new System.Windows.Forms.RadioButton();
            this.rdoOutRange = new System.Windows.Forms.RadioButton();
            this.txtOutCell = new System.Windows.Forms.TextBox();
            this.btnRange3 = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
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
            this.label2.Padding = new System.Windows.Forms.Padding(4);
            this.label2.Size = new System.Drawing.Size(454, 48);
            this.label2.TabIndex = 9;
            this.label2.Text = "Auto Select fits every model on the leading part of the data, scores each on the held-out tail and forecasts with the best one.";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(361, 64);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 17;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(361, 97);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtSheetName);
            this.groupBox2.Controls.Add(this.rdoOutSheet);
            this.groupBox2.Controls.Add(this.rdoOutRange);
            this.groupBox2.Controls.Add(this.txtOutCell);
            this.groupBox2.Controls.Add(this.btnRange3);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(5, 58);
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
            this.btnRange3.Location = new System.Drawing.Point(284, 19);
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
            // frmAutoSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 143);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAutoSelect";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Auto Select";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.Label label2;
        protected System.Windows.Forms.Button btnOK;
        protected System.Windows.Forms.Button btnCancel;
        protected System.Windows.Forms.GroupBox groupBox2;
        protected System.Windows.Forms.TextBox txtSheetName;
        protected System.Windows.Forms.RadioButton rdoOutSheet;
        protected System.Windows.Forms.RadioButton rdoOutRange;
        protected System.Windows.Forms.TextBox txtOutCell;
        protected System.Windows.Forms.Button btnRange3;
        protected System.Windows.Forms.ErrorProvider errorProvider1;
    }
}
