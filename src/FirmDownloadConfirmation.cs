using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// ファームウェアダウンロード確認ダイアログクラス: asks whether to download the newer
    /// firmware. Yes downloads it.
    /// </summary>
    public partial class FirmDownloadConfirmation : Form
    {
        private static readonly string className = "FirmDownloadConfirmation";

        public FirmDownloadConfirmation()
        {
            InitializeComponent();

            this.ShowIcon = false;
            // Only Yes or No closes the dialog.
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            // It has no parent to be centred on (it may come from the tray balloon).
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// ダイアログ ロード時の処理
        /// </summary>
        private void FirmDownloadConfirmation_Load(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            //********************************************************
            // ダイアログの表示文字列設定
            //********************************************************
            LocalizeStrings();

            // The same picture as the download link of the firmware page.
            this.pctIcon.Image = Properties.Resources.FW_Information;

            RCTUtility.DialogLoadCommonProc(this, null, btnYes, btnNo, btnYes);
        }

        /// <summary>
        /// 描画時の処理
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            RCTUtility.DialogPaintCommonProc(this, e, btnYes);
        }

        /// <summary>
        /// はいボタン押下動作
        /// </summary>
        private void btnYes_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            DialogResult = DialogResult.Yes;
            this.Close();
        }

        /// <summary>
        /// いいえボタン押下動作
        /// </summary>
        private void btnNo_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            DialogResult = DialogResult.No;
            this.Close();
        }

        /// <summary>
        /// 表示文字列設定
        /// </summary>
        private void LocalizeStrings()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            this.Text = Localize.GetString("IDS_AppName_Title");
            this.lblMessage.Text = Localize.GetString("IDS_FirmDownloadDlg_Message");
            this.btnYes.Text = Localize.GetString("IDS_Button_Yes");
            this.btnNo.Text = Localize.GetString("IDS_Button_No");
        }
    }
}
