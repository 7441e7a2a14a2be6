using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// ログ情報表示ダイアログクラス
    /// </summary>
    public partial class LogForm
    {
        private LogInfo logInfo = new LogInfo();

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnOpenLogFile;
        private System.Windows.Forms.Label lblErrInfo;
        private System.Windows.Forms.ListView lvErrInfo;
        private System.Windows.Forms.Label lblLogFile;
        private System.Windows.Forms.TextBox txtLogFile;

        public LogForm(LogInfo logInfo)
        {
            InitializeComponent();
            this.logInfo.Copy(logInfo);

            this.ShowIcon = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
        }

        /// <summary>
        /// リソースのクリーンアップ
        /// </summary>
        /// <param name="disposing">Disposeメソッドが直接呼び出せる場合True、それ以外はfalse</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClose = new System.Windows.Forms.Button();
            this.btnOpenLogFile = new System.Windows.Forms.Button();
            this.lblErrInfo = new System.Windows.Forms.Label();
            this.lvErrInfo = new System.Windows.Forms.ListView();
            this.lblLogFile = new System.Windows.Forms.Label();
            this.txtLogFile = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(462, 270);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 30);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "button1";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOpenLogFile
            // 
            this.btnOpenLogFile.Location = new System.Drawing.Point(356, 270);
            this.btnOpenLogFile.Name = "btnOpenLogFile";
            this.btnOpenLogFile.Size = new System.Drawing.Size(100, 30);
            this.btnOpenLogFile.TabIndex = 1;
            this.btnOpenLogFile.Text = "button2";
            this.btnOpenLogFile.UseVisualStyleBackColor = true;
            this.btnOpenLogFile.Click += new System.EventHandler(this.btnOpenLogFile_Click);
            // 
            // lblErrInfo
            // 
            this.lblErrInfo.AutoSize = true;
            this.lblErrInfo.Location = new System.Drawing.Point(12, 19);
            this.lblErrInfo.Name = "lblErrInfo";
            this.lblErrInfo.Size = new System.Drawing.Size(38, 15);
            this.lblErrInfo.TabIndex = 2;
            this.lblErrInfo.Text = "label1";
            // 
            // lvErrInfo
            // 
            this.lvErrInfo.Location = new System.Drawing.Point(12, 37);
            this.lvErrInfo.Name = "lvErrInfo";
            this.lvErrInfo.Size = new System.Drawing.Size(550, 97);
            this.lvErrInfo.TabIndex = 3;
            this.lvErrInfo.UseCompatibleStateImageBehavior = false;
            // 
            // lblLogFile
            // 
            this.lblLogFile.Location = new System.Drawing.Point(12, 147);
            this.lblLogFile.Name = "lblLogFile";
            this.lblLogFile.Size = new System.Drawing.Size(550, 34);
            this.lblLogFile.TabIndex = 4;
            this.lblLogFile.Text = "label2";
            // 
            // txtLogFile
            // 
            this.txtLogFile.Location = new System.Drawing.Point(12, 184);
            this.txtLogFile.Multiline = true;
            this.txtLogFile.Name = "txtLogFile";
            this.txtLogFile.Size = new System.Drawing.Size(550, 58);
            this.txtLogFile.TabIndex = 5;
            // 
            // LogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(574, 312);
            this.Controls.Add(this.txtLogFile);
            this.Controls.Add(this.lblLogFile);
            this.Controls.Add(this.lvErrInfo);
            this.Controls.Add(this.lblErrInfo);
            this.Controls.Add(this.btnOpenLogFile);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "LogForm";
            this.Text = "LogForm";
            this.Load += new System.EventHandler(this.LogForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
