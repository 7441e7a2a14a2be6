namespace RecMicConfigurationTool
{
	partial class DeviceImage
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// DeviceImage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "DeviceImage";
			this.Size = new System.Drawing.Size(175, 188);
			this.Load += new System.EventHandler(this.DeviceImage_Load);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DeviceImage_MouseDown);
			this.ResumeLayout(false);
		}
	}
}
