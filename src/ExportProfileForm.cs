using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// プロファイルエクスポート設定ダイアログクラス: asks which parts of the profile to export.
    /// </summary>
    public partial class ExportProfileForm : Form
    {
        private static readonly string className = "ExportProfileForm";

        private Form frmParent;

        public ExportProfileForm(Form frmParent)
        {
            InitializeComponent();

            this.frmParent = frmParent;

            this.ShowIcon = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
        }

        /// <summary>
        /// The device configuration part is chosen. Valid after ShowDialog returned OK.
        /// </summary>
        public bool SelectedDeviceConfiguration
        {
            get { return this.chkDeviceConfiguration.Checked; }
        }

        /// <summary>
        /// The application control part is chosen. Valid after ShowDialog returned OK.
        /// </summary>
        public bool SelectedApplicationControlConfiguration
        {
            get { return this.chkApplicationControlConfiguration.Checked; }
        }

        /// <summary>
        /// ダイアログ ロード時の処理
        /// </summary>
        private void ExportProfileForm_Load(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            //********************************************************
            // ダイアログの表示文字列設定
            //********************************************************
            LocalizeStrings();

            // Both parts are chosen at first.
            this.chkDeviceConfiguration.Checked = true;
            this.chkApplicationControlConfiguration.Checked = true;

            RCTUtility.DialogLoadCommonProc(this, frmParent, btnOk, btnCancel, btnOk);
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
        /// OK is possible only while at least one part is chosen.
        /// </summary>
        private void chkConfiguration_CheckedChanged(object sender, EventArgs e)
        {
            this.btnOk.Enabled = this.chkDeviceConfiguration.Checked || this.chkApplicationControlConfiguration.Checked;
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
        /// キャンセルボタン押下動作
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 表示文字列設定
        /// </summary>
        private void LocalizeStrings()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            this.Text = Localize.GetString("IDS_ExportProfileDlg_Title");
            this.lblMessage.Text = Localize.GetString("IDS_ExportProfileDlg_Message");
            this.chkDeviceConfiguration.Text = Localize.GetString("IDS_Tab_Device");
            this.chkApplicationControlConfiguration.Text = Localize.GetString("IDS_Tab_ApplicationControl");
            this.btnOk.Text = Localize.GetString("IDS_Button_OK");
            this.btnCancel.Text = Localize.GetString("IDS_Button_Cancel");
        }
    }
}
