namespace RecMicConfigurationTool
{
    partial class ApplicationControlTab
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.grpTemplate = new System.Windows.Forms.GroupBox();
            this.lvMotionEventCommandList = new RecMicConfigurationTool.CustomListView();
            this.lvButtonEventCommandList = new RecMicConfigurationTool.CustomListView();
            this.grpTemplate.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpTemplate
            // 
            this.grpTemplate.Controls.Add(this.lvMotionEventCommandList);
            this.grpTemplate.Controls.Add(this.lvButtonEventCommandList);
            this.grpTemplate.Location = new System.Drawing.Point(22, 28);
            this.grpTemplate.Name = "grpTemplate";
            this.grpTemplate.Size = new System.Drawing.Size(388, 376);
            this.grpTemplate.TabIndex = 0;
            this.grpTemplate.TabStop = false;
            this.grpTemplate.Text = "groupBox1";
            // 
            // lvMotionEventCommandList
            // 
            this.lvMotionEventCommandList.Location = new System.Drawing.Point(32, 245);
            this.lvMotionEventCommandList.Name = "lvMotionEventCommandList";
            this.lvMotionEventCommandList.Size = new System.Drawing.Size(325, 97);
            this.lvMotionEventCommandList.TabIndex = 1;
            this.lvMotionEventCommandList.UseCompatibleStateImageBehavior = false;
            this.lvMotionEventCommandList.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.lvMotionEventCommandList_ColumnWidthChanged);
            this.lvMotionEventCommandList.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.lvMotionEventCommandList_ColumnWidthChanging);
            this.lvMotionEventCommandList.SelectedIndexChanged += new System.EventHandler(this.lvMotionEventCommandList_SelectedIndexChanged);
            this.lvMotionEventCommandList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvMotionEventCommandList_MouseUp);
            // 
            // lvButtonEventCommandList
            // 
            this.lvButtonEventCommandList.Location = new System.Drawing.Point(32, 67);
            this.lvButtonEventCommandList.Name = "lvButtonEventCommandList";
            this.lvButtonEventCommandList.Size = new System.Drawing.Size(325, 159);
            this.lvButtonEventCommandList.TabIndex = 0;
            this.lvButtonEventCommandList.UseCompatibleStateImageBehavior = false;
            this.lvButtonEventCommandList.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.lvButtonEventCommandList_ColumnWidthChanged);
            this.lvButtonEventCommandList.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.lvButtonEventCommandList_ColumnWidthChanging);
            this.lvButtonEventCommandList.SelectedIndexChanged += new System.EventHandler(this.lvButtonEventCommandList_SelectedIndexChanged);
            this.lvButtonEventCommandList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvButtonEventCommandList_MouseUp);
            // 
            // ApplicationControlTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpTemplate);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ApplicationControlTab";
            this.Size = new System.Drawing.Size(439, 428);
            this.Load += new System.EventHandler(this.ApplicationControlTab_Load);
            this.Resize += new System.EventHandler(this.ApplicationControlTab_Resize);
            this.grpTemplate.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private CustomListView lvButtonEventCommandList;
        private System.Windows.Forms.GroupBox grpTemplate;
        private CustomListView lvMotionEventCommandList;
    }
}
