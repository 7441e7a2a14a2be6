namespace RecMicConfigurationTool
{
    partial class MotionEvent
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblMotionEvent;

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
            this.lblMotionEvent = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblMotionEvent
            // 
            this.lblMotionEvent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMotionEvent.Name = "lblMotionEvent";
            this.lblMotionEvent.TabIndex = 0;
            this.lblMotionEvent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MotionEvent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblMotionEvent);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "MotionEvent";
            this.Size = new System.Drawing.Size(175, 30);
            this.ResumeLayout(false);
        }
    }
}
