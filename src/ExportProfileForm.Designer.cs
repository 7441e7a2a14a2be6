using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// プロファイルエクスポート設定ダイアログクラス
    /// </summary>
    public partial class ExportProfileForm
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.CheckBox chkDeviceConfiguration;
        private System.Windows.Forms.CheckBox chkApplicationControlConfiguration;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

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
            this.lblMessage = new System.Windows.Forms.Label();
            this.chkDeviceConfiguration = new System.Windows.Forms.CheckBox();
            this.chkApplicationControlConfiguration = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(25, 25);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(384, 34);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "label1";
            // 
            // chkDeviceConfiguration
            // 
            this.chkDeviceConfiguration.Location = new System.Drawing.Point(45, 65);
            this.chkDeviceConfiguration.Name = "chkDeviceConfiguration";
            this.chkDeviceConfiguration.Size = new System.Drawing.Size(364, 24);
            this.chkDeviceConfiguration.TabIndex = 1;
            this.chkDeviceConfiguration.Text = "checkBox1";
            this.chkDeviceConfiguration.UseVisualStyleBackColor = true;
            this.chkDeviceConfiguration.CheckedChanged += new System.EventHandler(this.chkConfiguration_CheckedChanged);
            // 
            // chkApplicationControlConfiguration
            // 
            this.chkApplicationControlConfiguration.Location = new System.Drawing.Point(45, 95);
            this.chkApplicationControlConfiguration.Name = "chkApplicationControlConfiguration";
            this.chkApplicationControlConfiguration.Size = new System.Drawing.Size(364, 24);
            this.chkApplicationControlConfiguration.TabIndex = 2;
            this.chkApplicationControlConfiguration.Text = "checkBox2";
            this.chkApplicationControlConfiguration.UseVisualStyleBackColor = true;
            this.chkApplicationControlConfiguration.CheckedChanged += new System.EventHandler(this.chkConfiguration_CheckedChanged);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(166, 150);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(125, 30);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "button1";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(297, 150);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(125, 30);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "button2";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ExportProfileForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 192);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.chkApplicationControlConfiguration);
            this.Controls.Add(this.chkDeviceConfiguration);
            this.Controls.Add(this.lblMessage);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ExportProfileForm";
            this.Text = "ExportProfileForm";
            this.Load += new System.EventHandler(this.ExportProfileForm_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
