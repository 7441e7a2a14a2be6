namespace RecMicConfigurationTool
{
    partial class PointingDevicePage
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblDelayTime = new System.Windows.Forms.Label();
            this.grpMouseButtons = new System.Windows.Forms.GroupBox();
            this.rdoCustomize = new System.Windows.Forms.RadioButton();
            this.rdoDisable = new System.Windows.Forms.RadioButton();
            this.rdoLeft = new System.Windows.Forms.RadioButton();
            this.rdoRight = new System.Windows.Forms.RadioButton();
            this.pctMouseButtons = new System.Windows.Forms.PictureBox();
            this.grpClickLock = new System.Windows.Forms.GroupBox();
            this.chkClickLock = new System.Windows.Forms.CheckBox();
            this.grpTrackball = new System.Windows.Forms.GroupBox();
            this.lblFast = new System.Windows.Forms.Label();
            this.lblSlow = new System.Windows.Forms.Label();
            this.trkSpeed = new System.Windows.Forms.TrackBar();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.chkTrackball = new System.Windows.Forms.CheckBox();
            this.chkScrollFunctions = new System.Windows.Forms.CheckBox();
            this.grpScrollFunctions = new System.Windows.Forms.GroupBox();
            this.grpMouseButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctMouseButtons)).BeginInit();
            this.grpClickLock.SuspendLayout();
            this.grpTrackball.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkSpeed)).BeginInit();
            this.grpScrollFunctions.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDelayTime
            // 
            this.lblDelayTime.AutoSize = true;
            this.lblDelayTime.Location = new System.Drawing.Point(62, 54);
            this.lblDelayTime.Name = "lblDelayTime";
            this.lblDelayTime.Size = new System.Drawing.Size(38, 15);
            this.lblDelayTime.TabIndex = 0;
            this.lblDelayTime.Text = "label1";
            // 
            // grpMouseButtons
            // 
            this.grpMouseButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.grpMouseButtons.Controls.Add(this.rdoCustomize);
            this.grpMouseButtons.Controls.Add(this.rdoDisable);
            this.grpMouseButtons.Controls.Add(this.rdoLeft);
            this.grpMouseButtons.Controls.Add(this.rdoRight);
            this.grpMouseButtons.Controls.Add(this.pctMouseButtons);
            this.grpMouseButtons.Location = new System.Drawing.Point(27, 28);
            this.grpMouseButtons.Name = "grpMouseButtons";
            this.grpMouseButtons.Size = new System.Drawing.Size(369, 142);
            this.grpMouseButtons.TabIndex = 1;
            this.grpMouseButtons.TabStop = false;
            this.grpMouseButtons.Text = "groupBox1";
            // 
            // rdoCustomize
            // 
            this.rdoCustomize.AutoSize = true;
            this.rdoCustomize.Location = new System.Drawing.Point(152, 103);
            this.rdoCustomize.Name = "rdoCustomize";
            this.rdoCustomize.Size = new System.Drawing.Size(94, 19);
            this.rdoCustomize.TabIndex = 4;
            this.rdoCustomize.TabStop = true;
            this.rdoCustomize.Text = "radioButton4";
            this.rdoCustomize.UseVisualStyleBackColor = true;
            // 
            // rdoDisable
            // 
            this.rdoDisable.AutoSize = true;
            this.rdoDisable.Location = new System.Drawing.Point(152, 78);
            this.rdoDisable.Name = "rdoDisable";
            this.rdoDisable.Size = new System.Drawing.Size(94, 19);
            this.rdoDisable.TabIndex = 3;
            this.rdoDisable.TabStop = true;
            this.rdoDisable.Text = "radioButton3";
            this.rdoDisable.UseVisualStyleBackColor = true;
            // 
            // rdoLeft
            // 
            this.rdoLeft.AutoSize = true;
            this.rdoLeft.Location = new System.Drawing.Point(152, 53);
            this.rdoLeft.Name = "rdoLeft";
            this.rdoLeft.Size = new System.Drawing.Size(94, 19);
            this.rdoLeft.TabIndex = 2;
            this.rdoLeft.TabStop = true;
            this.rdoLeft.Text = "radioButton2";
            this.rdoLeft.UseVisualStyleBackColor = true;
            // 
            // rdoRight
            // 
            this.rdoRight.AutoSize = true;
            this.rdoRight.Location = new System.Drawing.Point(152, 28);
            this.rdoRight.Name = "rdoRight";
            this.rdoRight.Size = new System.Drawing.Size(94, 19);
            this.rdoRight.TabIndex = 1;
            this.rdoRight.TabStop = true;
            this.rdoRight.Text = "radioButton1";
            this.rdoRight.UseVisualStyleBackColor = true;
            // 
            // pctMouseButtons
            // 
            this.pctMouseButtons.Location = new System.Drawing.Point(27, 44);
            this.pctMouseButtons.Name = "pctMouseButtons";
            this.pctMouseButtons.Size = new System.Drawing.Size(100, 60);
            this.pctMouseButtons.TabIndex = 0;
            this.pctMouseButtons.TabStop = false;
            // 
            // grpClickLock
            // 
            this.grpClickLock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.grpClickLock.Controls.Add(this.chkClickLock);
            this.grpClickLock.Controls.Add(this.lblDelayTime);
            this.grpClickLock.Location = new System.Drawing.Point(27, 185);
            this.grpClickLock.Name = "grpClickLock";
            this.grpClickLock.Size = new System.Drawing.Size(369, 96);
            this.grpClickLock.TabIndex = 2;
            this.grpClickLock.TabStop = false;
            this.grpClickLock.Text = "groupBox2";
            // 
            // chkClickLock
            // 
            this.chkClickLock.AutoSize = true;
            this.chkClickLock.Location = new System.Drawing.Point(30, 25);
            this.chkClickLock.Name = "chkClickLock";
            this.chkClickLock.Size = new System.Drawing.Size(82, 19);
            this.chkClickLock.TabIndex = 0;
            this.chkClickLock.Text = "checkBox1";
            this.chkClickLock.UseVisualStyleBackColor = true;
            this.chkClickLock.CheckedChanged += new System.EventHandler(this.chkClickLock_CheckedChanged);
            // 
            // grpTrackball
            // 
            this.grpTrackball.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.grpTrackball.Controls.Add(this.lblFast);
            this.grpTrackball.Controls.Add(this.lblSlow);
            this.grpTrackball.Controls.Add(this.trkSpeed);
            this.grpTrackball.Controls.Add(this.lblSpeed);
            this.grpTrackball.Controls.Add(this.chkTrackball);
            this.grpTrackball.Location = new System.Drawing.Point(27, 299);
            this.grpTrackball.Name = "grpTrackball";
            this.grpTrackball.Size = new System.Drawing.Size(369, 130);
            this.grpTrackball.TabIndex = 4;
            this.grpTrackball.TabStop = false;
            this.grpTrackball.Text = "groupBox2";
            // 
            // lblFast
            // 
            this.lblFast.AutoSize = true;
            this.lblFast.Location = new System.Drawing.Point(250, 77);
            this.lblFast.Name = "lblFast";
            this.lblFast.Size = new System.Drawing.Size(38, 15);
            this.lblFast.TabIndex = 9;
            this.lblFast.Text = "label4";
            // 
            // lblSlow
            // 
            this.lblSlow.Location = new System.Drawing.Point(32, 77);
            this.lblSlow.Name = "lblSlow";
            this.lblSlow.Size = new System.Drawing.Size(70, 15);
            this.lblSlow.TabIndex = 8;
            this.lblSlow.Text = "label3";
            this.lblSlow.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // trkSpeed
            // 
            this.trkSpeed.Location = new System.Drawing.Point(110, 77);
            this.trkSpeed.Name = "trkSpeed";
            this.trkSpeed.Size = new System.Drawing.Size(134, 45);
            this.trkSpeed.TabIndex = 7;
            this.trkSpeed.ValueChanged += new System.EventHandler(this.trkSpeed_ValueChanged);
            // 
            // lblSpeed
            // 
            this.lblSpeed.AutoSize = true;
            this.lblSpeed.Location = new System.Drawing.Point(27, 53);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(38, 15);
            this.lblSpeed.TabIndex = 6;
            this.lblSpeed.Text = "label2";
            // 
            // chkTrackball
            // 
            this.chkTrackball.AutoSize = true;
            this.chkTrackball.Location = new System.Drawing.Point(30, 25);
            this.chkTrackball.Name = "chkTrackball";
            this.chkTrackball.Size = new System.Drawing.Size(82, 19);
            this.chkTrackball.TabIndex = 1;
            this.chkTrackball.Text = "checkBox2";
            this.chkTrackball.UseVisualStyleBackColor = true;
            this.chkTrackball.CheckedChanged += new System.EventHandler(this.chkTrackball_CheckedChanged);
            // 
            // chkScrollFunctions
            // 
            this.chkScrollFunctions.Location = new System.Drawing.Point(30, 23);
            this.chkScrollFunctions.Name = "chkScrollFunctions";
            this.chkScrollFunctions.Size = new System.Drawing.Size(313, 34);
            this.chkScrollFunctions.TabIndex = 2;
            this.chkScrollFunctions.Text = "checkBox3";
            this.chkScrollFunctions.UseVisualStyleBackColor = true;
            this.chkScrollFunctions.CheckedChanged += new System.EventHandler(this.chkScrollFunctions_CheckedChanged);
            // 
            // grpScrollFunctions
            // 
            this.grpScrollFunctions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.grpScrollFunctions.Controls.Add(this.chkScrollFunctions);
            this.grpScrollFunctions.Location = new System.Drawing.Point(27, 446);
            this.grpScrollFunctions.Name = "grpScrollFunctions";
            this.grpScrollFunctions.Size = new System.Drawing.Size(369, 70);
            this.grpScrollFunctions.TabIndex = 6;
            this.grpScrollFunctions.TabStop = false;
            this.grpScrollFunctions.Text = "groupBox4";
            // 
            // PointingDevicePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpScrollFunctions);
            this.Controls.Add(this.grpTrackball);
            this.Controls.Add(this.grpClickLock);
            this.Controls.Add(this.grpMouseButtons);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "PointingDevicePage";
            this.Size = new System.Drawing.Size(417, 543);
            this.Load += new System.EventHandler(this.PointingDevicePage_Load);
            this.grpMouseButtons.ResumeLayout(false);
            this.grpMouseButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctMouseButtons)).EndInit();
            this.grpClickLock.ResumeLayout(false);
            this.grpClickLock.PerformLayout();
            this.grpTrackball.ResumeLayout(false);
            this.grpTrackball.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkSpeed)).EndInit();
            this.grpScrollFunctions.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblDelayTime;
        private System.Windows.Forms.GroupBox grpMouseButtons;
        private System.Windows.Forms.PictureBox pctMouseButtons;
        private System.Windows.Forms.RadioButton rdoCustomize;
        private System.Windows.Forms.RadioButton rdoDisable;
        private System.Windows.Forms.RadioButton rdoLeft;
        private System.Windows.Forms.RadioButton rdoRight;
        private System.Windows.Forms.GroupBox grpClickLock;
        private System.Windows.Forms.CheckBox chkClickLock;
        private System.Windows.Forms.GroupBox grpTrackball;
        private System.Windows.Forms.Label lblFast;
        private System.Windows.Forms.Label lblSlow;
        private System.Windows.Forms.TrackBar trkSpeed;
        private System.Windows.Forms.Label lblSpeed;
        private System.Windows.Forms.CheckBox chkTrackball;
        private System.Windows.Forms.CheckBox chkScrollFunctions;
        private System.Windows.Forms.GroupBox grpScrollFunctions;
    }
}
