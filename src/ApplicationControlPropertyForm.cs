using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// アプリケーションコントロール プロパティダイアログクラス: whether application control is
    /// on, and how the application of a new template is chosen (an executable file, or one of the
    /// running applications). OK writes both into the profile.
    /// </summary>
    public partial class ApplicationControlPropertyForm : Form
    {
        private static readonly string className = "ApplicationControlPropertyForm";

        private Form frmParent;

        public ApplicationControlPropertyForm(Form frmParent)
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
        private void ApplicationControlPropertyForm_Load(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            //********************************************************
            // ダイアログの表示文字列設定
            //********************************************************
            LocalizeStrings();

            //********************************************************
            // 現在の設定
            //********************************************************
            ProfileApplicationControlConfiguration appCtrlConfig = ApplicationData.GetInstance().profile.appCtrlConfiguration;
            this.chkEnable.Checked = appCtrlConfig.enable;
            // Any value other than SelectExeFile is shown as the list, the profile's default.
            if (appCtrlConfig.appSelection == (int)ProfileApplicationControlConfiguration.ApplicationSelection.SelectExeFile)
            {
                this.rdoSelectExeFile.Checked = true;
            }
            else
            {
                this.rdoSelectFromList.Checked = true;
            }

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
        /// OKボタン押下動作
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            ProfileApplicationControlConfiguration appCtrlConfig = ApplicationData.GetInstance().profile.appCtrlConfiguration;
            appCtrlConfig.enable = this.chkEnable.Checked;
            if (this.rdoSelectExeFile.Checked)
            {
                appCtrlConfig.appSelection = (int)ProfileApplicationControlConfiguration.ApplicationSelection.SelectExeFile;
            }
            else
            {
                appCtrlConfig.appSelection = (int)ProfileApplicationControlConfiguration.ApplicationSelection.SelectFromList;
            }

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

            this.Text = Localize.GetString("IDS_AC_TB_Properties");
            this.chkEnable.Text = Localize.GetString("IDS_AppCtrl_ContextMenu_AppCtrl");
            this.grpAppSelection.Text = Localize.GetString("IDS_ACPropertyDlg_AppSelection_Group");
            this.rdoSelectExeFile.Text = Localize.GetString("IDS_ACPropertyDlg_SelectExeFile");
            this.rdoSelectFromList.Text = Localize.GetString("IDS_ACPropertyDlg_SelectFromList");
            this.btnOk.Text = Localize.GetString("IDS_Button_OK");
            this.btnCancel.Text = Localize.GetString("IDS_Button_Cancel");
        }
    }
}
