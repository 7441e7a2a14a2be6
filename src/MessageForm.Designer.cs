using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Reflection;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// OKボタンのみのメッセージボックス表示クラス（代替 MessageBox.Show）
    /// </summary>
    public class MessageForm : Form
    {
        private const int MAX_CLIENTWIDTH = 500;
        private const int MIN_BUTTONWIDTH = 80;

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button btnButton1;
        private System.Windows.Forms.Button btnButton2;
        private System.Windows.Forms.Button btnButton3;
        private System.Windows.Forms.PictureBox pctIcon;
        private System.Windows.Forms.Label lblMessage;

        public string strTitle = String.Empty;
        public string strMessage = String.Empty;
        public string strButton1 = String.Empty;
        public string strButton2 = String.Empty;
        public string strButton3 = String.Empty;

        public Form frmParent;
        public MessageBoxButtons messageBoxButtons;
        public MessageBoxIcon messageBoxIcon;
        public MessageBoxDefaultButton defaultButton;
        public MessageBoxDefaultButton cancelButton;

        public MessageForm()
        {
            InitializeComponent();
            this.ShowIcon = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
        }

        private void MessageForm_Load(object sender, EventArgs e)
        {
            DebugLog.TraceDbg("(" + className + ":" + MethodBase.GetCurrentMethod().Name + ")");

            this.Text = strTitle;
            this.lblMessage.AutoSize = false;
            this.lblMessage.Text = strMessage;

            if (messageBoxButtons == MessageBoxButtons.YesNo)
            {
                this.ControlBox = false;
            }

            this.BackColor = Color.White;

            //********************************************************
            // ボタン文字列の設定
            //********************************************************
            InitButtons();

            //********************************************************
            // アイコンの設定
            //********************************************************
            InitIcon();

            //********************************************************
            // 表示サイズ調整
            //********************************************************
            AdjustLayout();

            //********************************************************
            // 表示座標
            //********************************************************
            if (frmParent != null)
            {
                Point pointParentCenter;

                pointParentCenter = new Point(frmParent.Location.X + frmParent.Width / 2, frmParent.Location.Y + frmParent.Height / 2);

                // 中央座標から左上座標を引く
                this.Location = new Point(pointParentCenter.X - (this.Width / 2), pointParentCenter.Y - (this.Height / 2));
            }
            else
            {
                this.Location = new System.Drawing.Point((Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2, (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            RCTUtility.DialogPaintCommonProc(this, e, btnButton1);
        }

        private void btnButton1_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg("(" + className + ":" + MethodBase.GetCurrentMethod().Name + ")");
            if (messageBoxButtons == MessageBoxButtons.OK)
            {
                DialogResult = DialogResult.OK;
            }
            else if (messageBoxButtons == MessageBoxButtons.OKCancel)
            {
                DialogResult = DialogResult.OK;
            }
            else if (messageBoxButtons == MessageBoxButtons.YesNo)
            {
                DialogResult = DialogResult.Yes;
            }
            this.Close();
        }

        private void btnButton2_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg("(" + className + ":" + MethodBase.GetCurrentMethod().Name + ")");
            if (messageBoxButtons == MessageBoxButtons.OKCancel)
            {
                DialogResult = DialogResult.Cancel;
            }
            else if (messageBoxButtons == MessageBoxButtons.YesNo)
            {
                DialogResult = DialogResult.No;
            }
            this.Close();
        }

        private void btnButton3_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg("(" + className + ":" + MethodBase.GetCurrentMethod().Name + ")");
            this.Close();
        }

        /// <summary>
        /// 3ボタン文言取得
        /// </summary>
        public void InitButtons()
        {
            DebugLog.TraceDbg("(" + className + ":" + MethodBase.GetCurrentMethod().Name + ")");

            if (messageBoxButtons == MessageBoxButtons.OK)
            {
                if (strButton1.Length > 0) btnButton1.Text = strButton1;
                else btnButton1.Text = Localize.GetString("IDS_Button_OK");

                btnButton2.Visible = false;
                btnButton3.Visible = false;
            }
            else if (messageBoxButtons == MessageBoxButtons.OKCancel)
            {
                if (strButton1.Length > 0) btnButton1.Text = strButton1;
                else btnButton1.Text = Localize.GetString("IDS_Button_OK");

                if (strButton2.Length > 0) btnButton2.Text = strButton2;
                else btnButton2.Text = Localize.GetString("IDS_Button_Cancel");

                btnButton3.Visible = false;
            }
            else if (messageBoxButtons == MessageBoxButtons.YesNo)
            {
                if (strButton1.Length > 0) btnButton1.Text = strButton1;
                else btnButton1.Text = Localize.GetString("IDS_Button_Yes");

                if (strButton2.Length > 0) btnButton2.Text = strButton2;
                else btnButton2.Text = Localize.GetString("IDS_Button_No");

                btnButton3.Visible = false;
            }


            if (defaultButton == MessageBoxDefaultButton.Button1)
            {
                this.AcceptButton = this.btnButton1;
            }
            else if (defaultButton == MessageBoxDefaultButton.Button2)
            {
                this.AcceptButton = this.btnButton2;
            }
            else if (defaultButton == MessageBoxDefaultButton.Button3)
            {
                this.AcceptButton = this.btnButton3;
            }

            if (cancelButton == MessageBoxDefaultButton.Button1)
            {
                this.CancelButton = this.btnButton1;
            }
            else if (cancelButton == MessageBoxDefaultButton.Button2)
            {
                this.CancelButton = this.btnButton2;
            }
            else if (cancelButton == MessageBoxDefaultButton.Button3)
            {
                this.CancelButton = this.btnButton3;
            }
        }

        /// <summary>
        /// アイコン初期化
        /// </summary>
        public void InitIcon()
        {
            DebugLog.TraceDbg("(" + className + ":" + MethodBase.GetCurrentMethod().Name + ")");

            Bitmap bitmap;
            Graphics graphics;

            bitmap = new Bitmap(this.pctIcon.Width, this.pctIcon.Height);
            graphics = Graphics.FromImage(bitmap);

            if (messageBoxIcon == MessageBoxIcon.Hand || messageBoxIcon == MessageBoxIcon.Error || messageBoxIcon == MessageBoxIcon.Stop)
            {
                graphics.DrawIcon(SystemIcons.Error, 0, 0);
            }
            else if (messageBoxIcon == MessageBoxIcon.Question)
            {
                graphics.DrawIcon(SystemIcons.Question, 0, 0);
            }
            else if (messageBoxIcon == MessageBoxIcon.Exclamation)
            {
                graphics.DrawIcon(SystemIcons.Exclamation, 0, 0);
            }
            else if (messageBoxIcon == MessageBoxIcon.Asterisk || messageBoxIcon == MessageBoxIcon.Information)
            {
                graphics.DrawIcon(SystemIcons.Information, 0, 0);
            }
            else
            {
                graphics.Dispose();
                pctIcon.Visible = false;
                return;
            }

            graphics.Dispose();

            pctIcon.Image = bitmap;
        }

        /// <summary>
        /// 表示サイズ調整
        /// </summary>
        public void AdjustLayout()
        {
            DebugLog.TraceDbg("(" + className + ":" + MethodBase.GetCurrentMethod().Name + ")");

            const int margin8 = 20;
            const int margin6 = 20;
            const int margin5 = 10;
            const int margin3 = 6;

            const int margin4 = 12;
            const int margin9 = 20;
            const int margin10 = 12;

            Rectangle rectIcon;
            rectIcon = pctIcon.Bounds;

            Size szMessage;
            szMessage = new Size(0, 0);

            int ncTmpWidth;
            if (IsShown(pctIcon))
            {
                ncTmpWidth = MAX_CLIENTWIDTH - rectIcon.Width - margin6 - margin8 - margin9;
            }
            else
            {
                ncTmpWidth = MAX_CLIENTWIDTH - margin8 * 2;
            }
            // メッセージテキストのサイズを測る
            szMessage = Utility.MeasureString(lblMessage.Text, lblMessage.Font, ncTmpWidth);

            // ボタンテキストのサイズを測る
            int ncButtonWidth1 = 0;
            int ncButtonWidth2 = 0;
            int ncButtonWidth3 = 0;

            if (IsShown(btnButton1))
            {
                ncButtonWidth1 = Utility.MeasureStringWidth(btnButton1.Text, btnButton1.Font);
                ncButtonWidth1 += margin5;
                if (ncButtonWidth1 < MIN_BUTTONWIDTH)
                {
                    ncButtonWidth1 = MIN_BUTTONWIDTH;
                }
            }
            if (IsShown(btnButton2))
            {
                ncButtonWidth2 = Utility.MeasureStringWidth(btnButton2.Text, btnButton2.Font);
                ncButtonWidth2 += margin5;
                if (ncButtonWidth2 < MIN_BUTTONWIDTH)
                {
                    ncButtonWidth2 = MIN_BUTTONWIDTH;
                }
            }
            if (IsShown(btnButton3))
            {
                ncButtonWidth3 = Utility.MeasureStringWidth(btnButton3.Text, btnButton3.Font);
                ncButtonWidth3 += margin5;
                if (ncButtonWidth3 < MIN_BUTTONWIDTH)
                {
                    ncButtonWidth3 = MIN_BUTTONWIDTH;
                }
            }

            // 全体のサイズを見る
            int ncTotalWidth;
            int ncTotalHeight;
            ncTotalWidth = 0;
            ncTotalHeight = 0;

            if (IsShown(pctIcon))
            {
                ncTmpWidth = rectIcon.Width + szMessage.Width + margin6 + margin8 + margin9;
            }
            else
            {
                ncTmpWidth = szMessage.Width + margin8 * 2;
            }
            if (ncTotalWidth < ncTmpWidth)
            {
                ncTotalWidth = ncTmpWidth;
            }

            // ボタンは左右マージンをみて
            ncTmpWidth = margin4;
            if (IsShown(btnButton1) && IsShown(btnButton2) && IsShown(btnButton3))
            {
                ncTmpWidth += ncButtonWidth3;
                ncTmpWidth += margin3;
                ncTmpWidth += ncButtonWidth2;
                ncTmpWidth += margin3;
                ncTmpWidth += ncButtonWidth1;
            }
            else if (IsShown(btnButton2) && IsShown(btnButton1))
            {
                ncTmpWidth += ncButtonWidth2;
                ncTmpWidth += margin3;
                ncTmpWidth += ncButtonWidth1;
            }
            else if (IsShown(btnButton1))
            {
                ncTmpWidth += ncButtonWidth1;
            }
            ncTmpWidth += margin4;

            if (ncTotalWidth < ncTmpWidth)
            {
                ncTotalWidth = ncTmpWidth;
            }

            int ncTmpHeight;
            ncTmpHeight = margin6 + rectIcon.Height + margin6 * 2;
            if (ncTotalHeight < ncTmpHeight)
            {
                ncTotalHeight = ncTmpHeight;
            }

            ncTmpHeight = margin8 + szMessage.Height + margin8 * 2;
            if (ncTotalHeight < ncTmpHeight)
            {
                ncTotalHeight = ncTmpHeight;
            }

            ncTotalHeight += margin10;
            ncTotalHeight += btnButton1.Height;
            ncTotalHeight += margin10;

            // この時点で決まるものを入れる
            this.ClientSize = new System.Drawing.Size(ncTotalWidth, ncTotalHeight);
            if (IsShown(pctIcon))
            {
                lblMessage.Left = margin6 + rectIcon.Width + margin9;
            }
            else
            {
                lblMessage.Left = margin8;
            }
            lblMessage.Top = margin8;
            lblMessage.Size = szMessage;

            // 右寄せできるのでそうする
            int nButtonTop;
            int nButtonRight;
            nButtonTop = this.ClientSize.Height;
            nButtonTop -= margin10;
            nButtonTop -= btnButton1.Height;

            nButtonRight = ClientSize.Width - margin4;

            if (IsShown(btnButton3))
            {
                btnButton3.Width = ncButtonWidth3;
                btnButton3.Left = nButtonRight - ncButtonWidth3;
                btnButton3.Top = nButtonTop;

                nButtonRight -= (ncButtonWidth3 + margin3);
            }

            if (IsShown(btnButton2))
            {
                btnButton2.Width = ncButtonWidth2;
                btnButton2.Left = nButtonRight - ncButtonWidth2;
                btnButton2.Top = nButtonTop;

                nButtonRight -= (ncButtonWidth2 + margin3);
            }

            if (IsShown(btnButton1))
            {
                btnButton1.Width = ncButtonWidth1;
                btnButton1.Left = nButtonRight - ncButtonWidth1;
                btnButton1.Top = nButtonTop;

                nButtonRight -= (ncButtonWidth1 + margin3);
            }
        }

        /// <summary>
        /// メッセージボックスを表示する。
        /// </summary>
        /// <param name="title"></param>
        /// <param name="message"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <param name="defaultButton"></param>
        /// <param name="cancelButton"></param>
        /// <returns></returns>
        public static DialogResult Show(Form frmParent, string title, string message, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxDefaultButton cancelButton)
        {
            MessageForm msgBox;
            msgBox = new MessageForm();

            msgBox.frmParent = frmParent;
            msgBox.strTitle = title;
            msgBox.strMessage = message;
            msgBox.messageBoxButtons = buttons;
            msgBox.messageBoxIcon = icon;
            msgBox.defaultButton = defaultButton;
            msgBox.cancelButton = cancelButton;

            DialogResult ret = msgBox.ShowDialog();
            msgBox.Dispose();
            return ret;
        }

        /// <summary>
        /// メッセージボックスを表示する。
        /// </summary>
        /// <param name="title"></param>
        /// <param name="message"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <param name="defaultButton"></param>
        /// <param name="cancelButton"></param>
        /// <param name="strButton1"></param>
        /// <param name="strButton2"></param>
        /// <param name="strButton3"></param>
        /// <returns></returns>
        public static DialogResult Show(Form frmParent, string title, string message, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxDefaultButton cancelButton, string strButton1, string strButton2, string strButton3)
        {
            MessageForm msgBox;
            msgBox = new MessageForm();

            msgBox.frmParent = frmParent;
            msgBox.strTitle = title;
            msgBox.strMessage = message;
            msgBox.messageBoxButtons = buttons;
            msgBox.messageBoxIcon = icon;
            msgBox.defaultButton = defaultButton;
            msgBox.cancelButton = cancelButton;
            msgBox.strButton1 = strButton1;
            msgBox.strButton2 = strButton2;
            msgBox.strButton3 = strButton3;

            DialogResult ret = msgBox.ShowDialog();
            msgBox.Dispose();
            return ret;
        }

        private bool IsShown(Control control)
        {
            if (control == pctIcon) return pctIcon.Image != null;
            if (control == btnButton1) return true;
            if (control == btnButton2) return messageBoxButtons != MessageBoxButtons.OK;
            return messageBoxButtons != MessageBoxButtons.OK && messageBoxButtons != MessageBoxButtons.OKCancel && messageBoxButtons != MessageBoxButtons.YesNo;
        }

        private static readonly string className = "MessageForm";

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
            this.btnButton1 = new System.Windows.Forms.Button();
            this.btnButton2 = new System.Windows.Forms.Button();
            this.btnButton3 = new System.Windows.Forms.Button();
            this.pctIcon = new System.Windows.Forms.PictureBox();
            this.lblMessage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pctIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // btnButton1
            // 
            this.btnButton1.Location = new System.Drawing.Point(85, 170);
            this.btnButton1.Name = "btnButton1";
            this.btnButton1.Size = new System.Drawing.Size(125, 30);
            this.btnButton1.TabIndex = 0;
            this.btnButton1.Text = "button1";
            this.btnButton1.UseVisualStyleBackColor = true;
            this.btnButton1.Click += new System.EventHandler(this.btnButton1_Click);
            // 
            // btnButton2
            // 
            this.btnButton2.Location = new System.Drawing.Point(216, 170);
            this.btnButton2.Name = "btnButton2";
            this.btnButton2.Size = new System.Drawing.Size(125, 30);
            this.btnButton2.TabIndex = 1;
            this.btnButton2.Text = "button2";
            this.btnButton2.UseVisualStyleBackColor = true;
            this.btnButton2.Click += new System.EventHandler(this.btnButton2_Click);
            // 
            // btnButton3
            // 
            this.btnButton3.Location = new System.Drawing.Point(347, 170);
            this.btnButton3.Name = "btnButton3";
            this.btnButton3.Size = new System.Drawing.Size(125, 30);
            this.btnButton3.TabIndex = 2;
            this.btnButton3.Text = "button3";
            this.btnButton3.UseVisualStyleBackColor = true;
            this.btnButton3.Click += new System.EventHandler(this.btnButton3_Click);
            // 
            // pctIcon
            // 
            this.pctIcon.Location = new System.Drawing.Point(16, 16);
            this.pctIcon.Name = "pctIcon";
            this.pctIcon.Size = new System.Drawing.Size(32, 32);
            this.pctIcon.TabIndex = 3;
            this.pctIcon.TabStop = false;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(78, 16);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(38, 15);
            this.lblMessage.TabIndex = 4;
            this.lblMessage.Text = "label1";
            // 
            // MessageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 212);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.pctIcon);
            this.Controls.Add(this.btnButton3);
            this.Controls.Add(this.btnButton2);
            this.Controls.Add(this.btnButton1);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "MessageForm";
            this.Text = "MessageForm";
            this.Load += new System.EventHandler(this.MessageForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pctIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
