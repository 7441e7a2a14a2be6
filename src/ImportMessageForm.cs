using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// プロファイルインポート確認ダイアログクラス: asks whether an imported template replaces the
    /// existing template of the same application. Yes replaces it, No keeps it; the check box
    /// applies the answer to every later conflict of the same import.
    /// </summary>
    public partial class ImportMessageForm : Form
    {
        private static readonly string className = "ImportMessageForm";

        private Form frmParent;
        private string strApplicationName;

        /// <summary>
        /// applicationName is the file name, without extension, of the template's application.
        /// </summary>
        public ImportMessageForm(Form frmParent, string applicationName)
        {
            InitializeComponent();

            this.frmParent = frmParent;
            this.strApplicationName = applicationName;

            this.ShowIcon = false;
            // Only Yes or No closes the dialog.
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
        }

        /// <summary>
        /// "Do this for all conflicts" is checked.
        /// </summary>
        public bool SelectedDoThisForAllConflicts
        {
            get { return this.chkDoThisForAllConflicts.Checked; }
        }

        /// <summary>
        /// ダイアログ ロード時の処理
        /// </summary>
        private void ImportMessageForm_Load(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            //********************************************************
            // ダイアログの表示文字列設定
            //********************************************************
            LocalizeStrings();

            RCTUtility.DialogLoadCommonProc(this, frmParent, btnYes, btnNo, btnYes);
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

            this.Text = Localize.GetString("IDS_ImportProfileDlg_Title");
            this.lblMessage.Text = string.Format(Localize.GetString("IDS_ImportProfileDlg_Conflict_Message"), this.strApplicationName);
            this.chkDoThisForAllConflicts.Text = Localize.GetString("IDS_ImportProfileDlg_DoThisForAll");
            this.btnYes.Text = Localize.GetString("IDS_Button_Yes");
            this.btnNo.Text = Localize.GetString("IDS_Button_No");
        }
    }
}
