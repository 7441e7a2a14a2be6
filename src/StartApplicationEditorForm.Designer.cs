namespace RecMicConfigurationTool
{
    partial class StartApplicationEditorForm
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
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblExecutable = new System.Windows.Forms.Label();
            this.txtExecutable = new System.Windows.Forms.TextBox();
            this.btnExecutable = new System.Windows.Forms.Button();
            this.txtCommandLine = new System.Windows.Forms.TextBox();
            this.lblCommandLine = new System.Windows.Forms.Label();
            this.cmbStartMode = new System.Windows.Forms.ComboBox();
            this.lblStartMode = new System.Windows.Forms.Label();
            this.grpRestrict = new System.Windows.Forms.GroupBox();
            this.lblRestrict = new System.Windows.Forms.Label();
            this.chkRestrict = new System.Windows.Forms.CheckBox();
            this.grpRestrict.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(522, 351);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "button1";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(416, 351);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 30);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "button2";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(20, 20);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(592, 60);
            this.lblMessage.TabIndex = 2;
            this.lblMessage.Text = "label1";
            // 
            // lblExecutable
            // 
            this.lblExecutable.AutoSize = true;
            this.lblExecutable.Location = new System.Drawing.Point(20, 100);
            this.lblExecutable.Name = "lblExecutable";
            this.lblExecutable.Size = new System.Drawing.Size(38, 15);
            this.lblExecutable.TabIndex = 3;
            this.lblExecutable.Text = "label2";
            // 
            // txtExecutable
            // 
            this.txtExecutable.Location = new System.Drawing.Point(218, 97);
            this.txtExecutable.Name = "txtExecutable";
            this.txtExecutable.Size = new System.Drawing.Size(348, 23);
            this.txtExecutable.TabIndex = 4;
            // 
            // btnExecutable
            // 
            this.btnExecutable.Location = new System.Drawing.Point(572, 95);
            this.btnExecutable.Name = "btnExecutable";
            this.btnExecutable.Size = new System.Drawing.Size(40, 26);
            this.btnExecutable.TabIndex = 5;
            this.btnExecutable.Text = "...";
            this.btnExecutable.UseVisualStyleBackColor = true;
            this.btnExecutable.Click += new System.EventHandler(this.btnExecutable_Click);
            // 
            // txtCommandLine
            // 
            this.txtCommandLine.Location = new System.Drawing.Point(218, 126);
            this.txtCommandLine.Name = "txtCommandLine";
            this.txtCommandLine.Size = new System.Drawing.Size(348, 23);
            this.txtCommandLine.TabIndex = 7;
            // 
            // lblCommandLine
            // 
            this.lblCommandLine.AutoSize = true;
            this.lblCommandLine.Location = new System.Drawing.Point(20, 129);
            this.lblCommandLine.Name = "lblCommandLine";
            this.lblCommandLine.Size = new System.Drawing.Size(38, 15);
            this.lblCommandLine.TabIndex = 6;
            this.lblCommandLine.Text = "label3";
            // 
            // cmbStartMode
            // 
            this.cmbStartMode.FormattingEnabled = true;
            this.cmbStartMode.Location = new System.Drawing.Point(218, 155);
            this.cmbStartMode.Name = "cmbStartMode";
            this.cmbStartMode.Size = new System.Drawing.Size(348, 23);
            this.cmbStartMode.TabIndex = 9;
            // 
            // lblStartMode
            // 
            this.lblStartMode.AutoSize = true;
            this.lblStartMode.Location = new System.Drawing.Point(20, 158);
            this.lblStartMode.Name = "lblStartMode";
            this.lblStartMode.Size = new System.Drawing.Size(38, 15);
            this.lblStartMode.TabIndex = 8;
            this.lblStartMode.Text = "label4";
            // 
            // grpRestrict
            // 
            this.grpRestrict.Controls.Add(this.lblRestrict);
            this.grpRestrict.Controls.Add(this.chkRestrict);
            this.grpRestrict.Location = new System.Drawing.Point(23, 195);
            this.grpRestrict.Name = "grpRestrict";
            this.grpRestrict.Size = new System.Drawing.Size(543, 128);
            this.grpRestrict.TabIndex = 10;
            this.grpRestrict.TabStop = false;
            this.grpRestrict.Text = "groupBox1";
            // 
            // lblRestrict
            // 
            this.lblRestrict.Location = new System.Drawing.Point(42, 62);
            this.lblRestrict.Name = "lblRestrict";
            this.lblRestrict.Size = new System.Drawing.Size(477, 44);
            this.lblRestrict.TabIndex = 11;
            this.lblRestrict.Text = "label5";
            // 
            // chkRestrict
            // 
            this.chkRestrict.AutoSize = true;
            this.chkRestrict.Location = new System.Drawing.Point(22, 30);
            this.chkRestrict.Name = "chkRestrict";
            this.chkRestrict.Size = new System.Drawing.Size(82, 19);
            this.chkRestrict.TabIndex = 0;
            this.chkRestrict.Text = "checkBox1";
            this.chkRestrict.UseVisualStyleBackColor = true;
            // 
            // StartApplicationEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 392);
            this.Controls.Add(this.grpRestrict);
            this.Controls.Add(this.lblStartMode);
            this.Controls.Add(this.cmbStartMode);
            this.Controls.Add(this.txtCommandLine);
            this.Controls.Add(this.lblCommandLine);
            this.Controls.Add(this.btnExecutable);
            this.Controls.Add(this.txtExecutable);
            this.Controls.Add(this.lblExecutable);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "StartApplicationEditorForm";
            this.Text = "StartApplicationEditorForm";
            this.Load += new System.EventHandler(this.StartApplicationEditorForm_Load);
            this.grpRestrict.ResumeLayout(false);
            this.grpRestrict.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label lblExecutable;
        private System.Windows.Forms.TextBox txtExecutable;
        private System.Windows.Forms.Button btnExecutable;
        private System.Windows.Forms.TextBox txtCommandLine;
        private System.Windows.Forms.Label lblCommandLine;
        private System.Windows.Forms.ComboBox cmbStartMode;
        private System.Windows.Forms.Label lblStartMode;
        private System.Windows.Forms.GroupBox grpRestrict;
        private System.Windows.Forms.Label lblRestrict;
        private System.Windows.Forms.CheckBox chkRestrict;
    }
}
