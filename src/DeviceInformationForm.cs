using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// デバイス情報ダイアログクラス: the model, serial number and firmware version of the current
    /// device. The fields stay empty when no device is selected.
    /// </summary>
    public partial class DeviceInformationForm : Form
    {
        private static readonly string className = "DeviceInformationForm";

        private Form frmParent;

        public DeviceInformationForm(Form frmParent)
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
        private void DeviceInformationForm_Load(object sender, EventArgs e)
        {
            string strMethodName = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strMethodName);

            //********************************************************
            // ダイアログの表示文字列設定
            //********************************************************
            LocalizeStrings();

            //********************************************************
            // デバイス情報
            //********************************************************
            RecMic recMic = RecMicList.GetInstance().CurrentRecMic;
            if (recMic == null)
            {
                DebugLog.TraceErr(string.Format("{0}, No currentRecMic", strMethodName));
            }
            else
            {
                this.txtModel.Text = recMic.modelName;
                this.txtSerialNumber.Text = recMic.serialNumber;
                this.txtFirmwareVersion.Text = recMic.FirmwareVersionString;
                DebugLog.TraceDbg(string.Format("{0} {1}, {2}, {3}", strMethodName, this.txtModel.Text, this.txtSerialNumber.Text, this.txtFirmwareVersion.Text));
            }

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

            this.Text = Localize.GetString("IDS_Tooltip_DeviceInfo_Title");
            this.lblModel.Text = Localize.GetString("IDS_DeviceInfoDlg_Model");
            this.lblSerialNumber.Text = Localize.GetString("IDS_DeviceInfoDlg_SerialNumber");
            this.lblFirmwareVersion.Text = Localize.GetString("IDS_DeviceInfoDlg_FirmwareVersion");
            this.btnOk.Text = Localize.GetString("IDS_Button_OK");
        }
    }
}
