namespace RecMicConfigurationTool
{
    partial class MicrophonePage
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
            this.lblActiveMode = new System.Windows.Forms.Label();
            this.grpRecordingMode = new System.Windows.Forms.GroupBox();
            this.lblIntelligentMode = new System.Windows.Forms.Label();
            this.pctNoiseCancellationHigh = new System.Windows.Forms.PictureBox();
            this.pctNoiseCancellationLow = new System.Windows.Forms.PictureBox();
            this.lblHigh = new System.Windows.Forms.Label();
            this.lblLow = new System.Windows.Forms.Label();
            this.pctDirectionalityNarrow = new System.Windows.Forms.PictureBox();
            this.pctDirectionalityWide = new System.Windows.Forms.PictureBox();
            this.lblAGC = new System.Windows.Forms.Label();
            this.lblNoiseCancellation = new System.Windows.Forms.Label();
            this.lblNarrow = new System.Windows.Forms.Label();
            this.lblWide = new System.Windows.Forms.Label();
            this.lblDirectionality = new System.Windows.Forms.Label();
            this.cmbActiveMode = new System.Windows.Forms.ComboBox();
            this.grpMotionControl = new System.Windows.Forms.GroupBox();
            this.chkHandsFreeMode = new System.Windows.Forms.CheckBox();
            this.chkAutoMuteMode = new System.Windows.Forms.CheckBox();
            this.grpRecordingMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctNoiseCancellationHigh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctNoiseCancellationLow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctDirectionalityNarrow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctDirectionalityWide)).BeginInit();
            this.grpMotionControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblActiveMode
            // 
            this.lblActiveMode.AutoSize = true;
            this.lblActiveMode.Location = new System.Drawing.Point(30, 32);
            this.lblActiveMode.Name = "lblActiveMode";
            this.lblActiveMode.Size = new System.Drawing.Size(38, 15);
            this.lblActiveMode.TabIndex = 0;
            this.lblActiveMode.Text = "label1";
            // 
            // grpRecordingMode
            // 
            this.grpRecordingMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.grpRecordingMode.Controls.Add(this.lblIntelligentMode);
            this.grpRecordingMode.Controls.Add(this.pctNoiseCancellationHigh);
            this.grpRecordingMode.Controls.Add(this.pctNoiseCancellationLow);
            this.grpRecordingMode.Controls.Add(this.lblHigh);
            this.grpRecordingMode.Controls.Add(this.lblLow);
            this.grpRecordingMode.Controls.Add(this.pctDirectionalityNarrow);
            this.grpRecordingMode.Controls.Add(this.pctDirectionalityWide);
            this.grpRecordingMode.Controls.Add(this.lblAGC);
            this.grpRecordingMode.Controls.Add(this.lblNoiseCancellation);
            this.grpRecordingMode.Controls.Add(this.lblNarrow);
            this.grpRecordingMode.Controls.Add(this.lblWide);
            this.grpRecordingMode.Controls.Add(this.lblDirectionality);
            this.grpRecordingMode.Controls.Add(this.cmbActiveMode);
            this.grpRecordingMode.Controls.Add(this.lblActiveMode);
            this.grpRecordingMode.Location = new System.Drawing.Point(27, 26);
            this.grpRecordingMode.Name = "grpRecordingMode";
            this.grpRecordingMode.Size = new System.Drawing.Size(369, 359);
            this.grpRecordingMode.TabIndex = 1;
            this.grpRecordingMode.TabStop = false;
            this.grpRecordingMode.Text = "groupBox1";
            // 
            // lblIntelligentMode
            // 
            this.lblIntelligentMode.AutoSize = true;
            this.lblIntelligentMode.Location = new System.Drawing.Point(47, 311);
            this.lblIntelligentMode.Name = "lblIntelligentMode";
            this.lblIntelligentMode.Size = new System.Drawing.Size(38, 15);
            this.lblIntelligentMode.TabIndex = 18;
            this.lblIntelligentMode.Text = "label8";
            // 
            // pctNoiseCancellationHigh
            // 
            this.pctNoiseCancellationHigh.Location = new System.Drawing.Point(270, 214);
            this.pctNoiseCancellationHigh.Name = "pctNoiseCancellationHigh";
            this.pctNoiseCancellationHigh.Size = new System.Drawing.Size(64, 60);
            this.pctNoiseCancellationHigh.TabIndex = 17;
            this.pctNoiseCancellationHigh.TabStop = false;
            // 
            // pctNoiseCancellationLow
            // 
            this.pctNoiseCancellationLow.Location = new System.Drawing.Point(24, 214);
            this.pctNoiseCancellationLow.Name = "pctNoiseCancellationLow";
            this.pctNoiseCancellationLow.Size = new System.Drawing.Size(64, 60);
            this.pctNoiseCancellationLow.TabIndex = 16;
            this.pctNoiseCancellationLow.TabStop = false;
            // 
            // lblHigh
            // 
            this.lblHigh.Location = new System.Drawing.Point(190, 259);
            this.lblHigh.Name = "lblHigh";
            this.lblHigh.Size = new System.Drawing.Size(74, 15);
            this.lblHigh.TabIndex = 15;
            this.lblHigh.Text = "label4";
            this.lblHigh.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblLow
            // 
            this.lblLow.AutoSize = true;
            this.lblLow.Location = new System.Drawing.Point(94, 259);
            this.lblLow.Name = "lblLow";
            this.lblLow.Size = new System.Drawing.Size(38, 15);
            this.lblLow.TabIndex = 14;
            this.lblLow.Text = "label3";
            // 
            // pctDirectionalityNarrow
            // 
            this.pctDirectionalityNarrow.Location = new System.Drawing.Point(270, 116);
            this.pctDirectionalityNarrow.Name = "pctDirectionalityNarrow";
            this.pctDirectionalityNarrow.Size = new System.Drawing.Size(64, 60);
            this.pctDirectionalityNarrow.TabIndex = 13;
            this.pctDirectionalityNarrow.TabStop = false;
            // 
            // pctDirectionalityWide
            // 
            this.pctDirectionalityWide.Location = new System.Drawing.Point(24, 116);
            this.pctDirectionalityWide.Name = "pctDirectionalityWide";
            this.pctDirectionalityWide.Size = new System.Drawing.Size(64, 60);
            this.pctDirectionalityWide.TabIndex = 12;
            this.pctDirectionalityWide.TabStop = false;
            // 
            // lblAGC
            // 
            this.lblAGC.AutoSize = true;
            this.lblAGC.Location = new System.Drawing.Point(30, 290);
            this.lblAGC.Name = "lblAGC";
            this.lblAGC.Size = new System.Drawing.Size(38, 15);
            this.lblAGC.TabIndex = 10;
            this.lblAGC.Text = "label8";
            // 
            // lblNoiseCancellation
            // 
            this.lblNoiseCancellation.AutoSize = true;
            this.lblNoiseCancellation.Location = new System.Drawing.Point(30, 192);
            this.lblNoiseCancellation.Name = "lblNoiseCancellation";
            this.lblNoiseCancellation.Size = new System.Drawing.Size(38, 15);
            this.lblNoiseCancellation.TabIndex = 6;
            this.lblNoiseCancellation.Text = "label7";
            // 
            // lblNarrow
            // 
            this.lblNarrow.Location = new System.Drawing.Point(190, 161);
            this.lblNarrow.Name = "lblNarrow";
            this.lblNarrow.Size = new System.Drawing.Size(74, 15);
            this.lblNarrow.TabIndex = 4;
            this.lblNarrow.Text = "label4";
            this.lblNarrow.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblWide
            // 
            this.lblWide.AutoSize = true;
            this.lblWide.Location = new System.Drawing.Point(94, 161);
            this.lblWide.Name = "lblWide";
            this.lblWide.Size = new System.Drawing.Size(38, 15);
            this.lblWide.TabIndex = 3;
            this.lblWide.Text = "label3";
            // 
            // lblDirectionality
            // 
            this.lblDirectionality.AutoSize = true;
            this.lblDirectionality.Location = new System.Drawing.Point(30, 93);
            this.lblDirectionality.Name = "lblDirectionality";
            this.lblDirectionality.Size = new System.Drawing.Size(38, 15);
            this.lblDirectionality.TabIndex = 2;
            this.lblDirectionality.Text = "label2";
            // 
            // cmbActiveMode
            // 
            this.cmbActiveMode.FormattingEnabled = true;
            this.cmbActiveMode.Location = new System.Drawing.Point(33, 53);
            this.cmbActiveMode.Name = "cmbActiveMode";
            this.cmbActiveMode.Size = new System.Drawing.Size(291, 23);
            this.cmbActiveMode.TabIndex = 1;
            this.cmbActiveMode.SelectedIndexChanged += new System.EventHandler(this.cmbActiveMode_SelectedIndexChanged);
            // 
            // grpMotionControl
            // 
            this.grpMotionControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.grpMotionControl.Controls.Add(this.chkHandsFreeMode);
            this.grpMotionControl.Controls.Add(this.chkAutoMuteMode);
            this.grpMotionControl.Location = new System.Drawing.Point(27, 399);
            this.grpMotionControl.Name = "grpMotionControl";
            this.grpMotionControl.Size = new System.Drawing.Size(369, 108);
            this.grpMotionControl.TabIndex = 3;
            this.grpMotionControl.TabStop = false;
            this.grpMotionControl.Text = "groupBox3";
            // 
            // chkHandsFreeMode
            // 
            this.chkHandsFreeMode.Location = new System.Drawing.Point(24, 59);
            this.chkHandsFreeMode.Name = "chkHandsFreeMode";
            this.chkHandsFreeMode.Size = new System.Drawing.Size(319, 34);
            this.chkHandsFreeMode.TabIndex = 1;
            this.chkHandsFreeMode.Text = "checkBox2";
            this.chkHandsFreeMode.UseVisualStyleBackColor = true;
            this.chkHandsFreeMode.CheckedChanged += new System.EventHandler(this.chkHandsFreeMode_CheckedChanged);
            // 
            // chkAutoMuteMode
            // 
            this.chkAutoMuteMode.Location = new System.Drawing.Point(24, 22);
            this.chkAutoMuteMode.Name = "chkAutoMuteMode";
            this.chkAutoMuteMode.Size = new System.Drawing.Size(319, 34);
            this.chkAutoMuteMode.TabIndex = 0;
            this.chkAutoMuteMode.Text = "checkBox1";
            this.chkAutoMuteMode.UseVisualStyleBackColor = true;
            this.chkAutoMuteMode.CheckedChanged += new System.EventHandler(this.chkAutoMuteMode_CheckedChanged);
            // 
            // MicrophonePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpMotionControl);
            this.Controls.Add(this.grpRecordingMode);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "MicrophonePage";
            this.Size = new System.Drawing.Size(417, 532);
            this.Load += new System.EventHandler(this.MicrophonePage_Load);
            this.grpRecordingMode.ResumeLayout(false);
            this.grpRecordingMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctNoiseCancellationHigh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctNoiseCancellationLow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctDirectionalityNarrow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctDirectionalityWide)).EndInit();
            this.grpMotionControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblActiveMode;
        private System.Windows.Forms.GroupBox grpRecordingMode;
        private System.Windows.Forms.ComboBox cmbActiveMode;
        private System.Windows.Forms.Label lblAGC;
        private System.Windows.Forms.Label lblNoiseCancellation;
        private System.Windows.Forms.Label lblNarrow;
        private System.Windows.Forms.Label lblWide;
        private System.Windows.Forms.Label lblDirectionality;
        private System.Windows.Forms.GroupBox grpMotionControl;
        private System.Windows.Forms.CheckBox chkHandsFreeMode;
        private System.Windows.Forms.CheckBox chkAutoMuteMode;
        private System.Windows.Forms.PictureBox pctDirectionalityNarrow;
        private System.Windows.Forms.PictureBox pctDirectionalityWide;
        private System.Windows.Forms.PictureBox pctNoiseCancellationHigh;
        private System.Windows.Forms.PictureBox pctNoiseCancellationLow;
        private System.Windows.Forms.Label lblHigh;
        private System.Windows.Forms.Label lblLow;
        private System.Windows.Forms.Label lblIntelligentMode;
    }
}
