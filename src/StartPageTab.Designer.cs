namespace RecMicConfigurationTool
{
    partial class StartPageTab
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.RichTextBox rtbStartPage;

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
            this.rtbStartPage = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // rtbStartPage
            // 
            this.rtbStartPage.BackColor = System.Drawing.Color.White;
            this.rtbStartPage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbStartPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbStartPage.Name = "rtbStartPage";
            this.rtbStartPage.ReadOnly = true;
            this.rtbStartPage.TabIndex = 0;
            this.rtbStartPage.Text = "";
            // 
            // StartPageTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.rtbStartPage);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "StartPageTab";
            this.Padding = new System.Windows.Forms.Padding(20);
            this.Size = new System.Drawing.Size(600, 400);
            this.Load += new System.EventHandler(this.StartPageTab_Load);
            this.ResumeLayout(false);
        }
    }
}
