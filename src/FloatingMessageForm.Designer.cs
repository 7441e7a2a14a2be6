using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// フローティングメッセージ表示クラス
    /// </summary>
    public partial class FloatingMessageForm
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.PictureBox pctIcon;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Timer tmClose;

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
            this.components = new System.ComponentModel.Container();
            this.pctIcon = new System.Windows.Forms.PictureBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.tmClose = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pctIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pctIcon
            // 
            this.pctIcon.Location = new System.Drawing.Point(20, 20);
            this.pctIcon.Name = "pctIcon";
            this.pctIcon.Size = new System.Drawing.Size(32, 32);
            this.pctIcon.TabIndex = 0;
            this.pctIcon.TabStop = false;
            this.pctIcon.Click += new System.EventHandler(this.FloatingMessageForm_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(72, 20);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(300, 32);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "label1";
            this.lblMessage.Click += new System.EventHandler(this.FloatingMessageForm_Click);
            // 
            // tmClose
            // 
            this.tmClose.Tick += new System.EventHandler(this.tmClose_Tick);
            // 
            // FloatingMessageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 72);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.pctIcon);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FloatingMessageForm";
            this.Text = "FloatingMessageForm";
            this.Load += new System.EventHandler(this.FloatingMessageForm_Load);
            this.Click += new System.EventHandler(this.FloatingMessageForm_Click);
            ((System.ComponentModel.ISupportInitialize)(this.pctIcon)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
