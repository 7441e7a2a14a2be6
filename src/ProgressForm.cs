using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// 進捗表示ダイアログクラス. Shown and driven by ProgressFormController, on the controller's
    /// thread.
    /// </summary>
    internal partial class ProgressForm : Form
    {
        private static readonly string className = "ProgressForm";

        private const int MARGIN = 20;

        private ProgressFormController controller;
        private Rectangle ownerBounds;

        /// <summary>
        /// ownerBounds is empty when there is no owner; the window is then centred on the screen.
        /// </summary>
        public ProgressForm(ProgressFormController controller, Rectangle ownerBounds)
        {
            InitializeComponent();

            this.controller = controller;
            this.ownerBounds = ownerBounds;

            this.ShowIcon = false;
            // The window can only be closed by its controller.
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = controller.showInTaskbar;
            this.StartPosition = FormStartPosition.Manual;
        }

        /// <summary>
        /// ダイアログ ロード時の処理
        /// </summary>
        private void ProgressForm_Load(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            ApplySettings();

            Button btnCancelButton = null;
            if (this.btnCancel.Visible)
            {
                btnCancelButton = this.btnCancel;
            }
            RCTUtility.DialogLoadCommonProc(this, null, null, btnCancelButton, btnCancelButton);

            //********************************************************
            // ダイアログの表示座標設定
            //********************************************************
            Rectangle rcCenter = this.ownerBounds;
            if (rcCenter.IsEmpty)
            {
                rcCenter = Screen.PrimaryScreen.WorkingArea;
            }
            this.Location = new Point(rcCenter.X + (rcCenter.Width - this.Width) / 2, rcCenter.Y + (rcCenter.Height - this.Height) / 2);
        }

        /// <summary>
        /// 描画時の処理
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.btnCancel.Visible)
            {
                RCTUtility.DialogPaintCommonProc(this, e, this.btnCancel);
            }
        }

        /// <summary>
        /// キャンセルボタン押下時の処理
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            this.controller.NotifyCanceled();
        }

        /// <summary>
        /// Takes the controller's texts and values and lays the window out for them.
        /// </summary>
        public void ApplySettings()
        {
            this.Text = this.controller.Title;

            int width = this.controller.clientWidth;
            int contentWidth = width - MARGIN * 2;
            int y = MARGIN;

            // メッセージ
            this.lblMessage.Text = this.controller.Message;
            Size szMessage = Utility.MeasureString(this.lblMessage.Text, this.lblMessage.Font, contentWidth);
            this.lblMessage.Bounds = new Rectangle(MARGIN, y, contentWidth, szMessage.Height);
            y = this.lblMessage.Bottom + 10;

            // 警告メッセージ
            string warning = this.controller.WarningMessage;
            this.lblWarning.Visible = (warning.Length > 0);
            if (this.lblWarning.Visible)
            {
                this.lblWarning.Text = warning;
                Size szWarning = Utility.MeasureString(warning, this.lblWarning.Font, contentWidth);
                this.lblWarning.Bounds = new Rectangle(MARGIN, y, contentWidth, szWarning.Height);
                y = this.lblWarning.Bottom + 10;
            }

            // プログレスバー
            if (this.controller.Marquee)
            {
                this.progressBar.Style = ProgressBarStyle.Marquee;
            }
            else
            {
                this.progressBar.Style = ProgressBarStyle.Continuous;
                this.progressBar.Minimum = this.controller.Minimum;
                this.progressBar.Maximum = this.controller.Maximum;
                this.progressBar.Value = this.controller.Value;
            }
            this.progressBar.Bounds = new Rectangle(MARGIN, y, contentWidth, this.progressBar.Height);
            y = this.progressBar.Bottom + MARGIN;

            // キャンセルボタン
            string cancelTitle = this.controller.CancelButtonTitle;
            this.btnCancel.Visible = (cancelTitle.Length > 0);
            if (this.btnCancel.Visible)
            {
                // The gray band behind the button starts at y; the button sits 12 px inside it.
                this.btnCancel.Text = cancelTitle;
                this.btnCancel.Location = new Point(width - MARGIN - this.btnCancel.Width, y + 12);
                y = this.btnCancel.Bottom + 12;
            }

            this.ClientSize = new Size(width, y);
            this.Invalidate();
        }
    }
}
