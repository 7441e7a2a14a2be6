using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// バージョン情報ダイアログクラス: the product name, version and copyright of this program.
    /// </summary>
    public partial class AboutForm : Form
    {
        private static readonly string className = "AboutForm";

        private Form frmParent;

        public AboutForm(Form frmParent)
        {
            InitializeComponent();

            this.frmParent = frmParent;

            this.ShowIcon = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
        }

        /// <summary>
        /// ダイアログ ロード時の処理
        /// </summary>
        private void AboutForm_Load(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            //********************************************************
            // ダイアログの表示文字列設定
            //********************************************************
            LocalizeStrings();

            // アプリケーション情報
            this.pctIcon.Image = Properties.Resources.RecMicConfigurationTool.ToBitmap();
            this.lblProductName.Text = ApplicationData.GetInstance().ProductName;
            this.lblVersion.Text = string.Format(Localize.GetString("IDS_AboutDlg_Version"), ApplicationData.GetInstance().FileVersion);
            this.lblCopyright.Text = ApplicationData.GetInstance().Copyright;

            RCTUtility.DialogLoadCommonProc(this, frmParent, btnOk, btnOk, btnOk);
        }

        /// <summary>
        /// 描画時の処理
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            RCTUtility.DialogPaintCommonProc(this, e, btnOk);
        }

        /// <summary>
        /// OKボタン押下動作
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 表示文字列設定
        /// </summary>
        private void LocalizeStrings()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            // The menu text may carry a '&' mnemonic, which a title does not show.
            this.Text = Localize.GetString("IDS_TB_Help_About").Replace("&", "");
            this.btnOk.Text = Localize.GetString("IDS_Button_OK");
        }
    }
}
