using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// アプリケーションコントロール プロパティダイアログクラス
    /// </summary>
    public partial class ApplicationControlPropertyForm
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.CheckBox chkEnable;
        private System.Windows.Forms.GroupBox grpAppSelection;
        private System.Windows.Forms.RadioButton rdoSelectExeFile;
        private System.Windows.Forms.RadioButton rdoSelectFromList;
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
            this.chkEnable = new System.Windows.Forms.CheckBox();
            this.grpAppSelection = new System.Windows.Forms.GroupBox();
            this.rdoSelectExeFile = new System.Windows.Forms.RadioButton();
            this.rdoSelectFromList = new System.Windows.Forms.RadioButton();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpAppSelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkEnable
            // 
            this.chkEnable.Location = new System.Drawing.Point(25, 25);
            this.chkEnable.Name = "chkEnable";
            this.chkEnable.Size = new System.Drawing.Size(384, 24);
            this.chkEnable.TabIndex = 0;
            this.chkEnable.Text = "checkBox1";
            this.chkEnable.UseVisualStyleBackColor = true;
            // 
            // grpAppSelection
            // 
            this.grpAppSelection.Controls.Add(this.rdoSelectFromList);
            this.grpAppSelection.Controls.Add(this.rdoSelectExeFile);
            this.grpAppSelection.Location = new System.Drawing.Point(25, 60);
            this.grpAppSelection.Name = "grpAppSelection";
            this.grpAppSelection.Size = new System.Drawing.Size(384, 90);
            this.grpAppSelection.TabIndex = 1;
            this.grpAppSelection.TabStop = false;
            this.grpAppSelection.Text = "groupBox1";
            // 
            // rdoSelectExeFile
            // 
            this.rdoSelectExeFile.Location = new System.Drawing.Point(20, 25);
            this.rdoSelectExeFile.Name = "rdoSelectExeFile";
            this.rdoSelectExeFile.Size = new System.Drawing.Size(350, 24);
            this.rdoSelectExeFile.TabIndex = 0;
            this.rdoSelectExeFile.TabStop = true;
            this.rdoSelectExeFile.Text = "radioButton1";
            this.rdoSelectExeFile.UseVisualStyleBackColor = true;
            // 
            // rdoSelectFromList
            // 
            this.rdoSelectFromList.Location = new System.Drawing.Point(20, 55);
            this.rdoSelectFromList.Name = "rdoSelectFromList";
            this.rdoSelectFromList.Size = new System.Drawing.Size(350, 24);
            this.rdoSelectFromList.TabIndex = 1;
            this.rdoSelectFromList.TabStop = true;
            this.rdoSelectFromList.Text = "radioButton2";
            this.rdoSelectFromList.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(166, 180);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(125, 30);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "button1";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(297, 180);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(125, 30);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "button2";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ApplicationControlPropertyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 222);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grpAppSelection);
            this.Controls.Add(this.chkEnable);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ApplicationControlPropertyForm";
            this.Text = "ApplicationControlPropertyForm";
            this.Load += new System.EventHandler(this.ApplicationControlPropertyForm_Load);
            this.grpAppSelection.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
