using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// フローティングメッセージ表示クラス. A borderless message that stays on top without
    /// blocking the program. A click closes it; so does the timeout when one is given. A new
    /// message replaces the one on screen.
    /// </summary>
    public partial class FloatingMessageForm : Form
    {
        private static readonly string className = "FloatingMessageForm";

        private const int MAX_MESSAGEWIDTH = 360;
        private const int MARGIN = 20;

        /// <summary>
        /// Holds the one message on screen; OnFormClosed clears it only while it still points to
        /// the closing form, so a replaced message cannot clear its successor.
        /// </summary>
        private static FloatingMessageForm current = null;

        private Form frmParent;
        private MessageBoxIcon messageBoxIcon;
        private string strMessage;
        private int timeout;

        private FloatingMessageForm(Form frmParent, MessageBoxIcon icon, string message, int timeout)
        {
            InitializeComponent();

            this.frmParent = frmParent;
            this.messageBoxIcon = icon;
            this.strMessage = message;
            this.timeout = timeout;

            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.Manual;
        }

        /// <summary>
        /// Shows the message centred on owner (or on the screen when owner is null or hidden).
        /// timeout is in milliseconds; 0 keeps the message until it is clicked.
        /// </summary>
        public static void ShowFloatingMessage(Form owner, MessageBoxIcon icon, string message, int timeout)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1}) {2}", className, MethodBase.GetCurrentMethod().Name, message));

            // Closing the previous message first means at most one floating message is ever open.
            if (current != null && !current.IsDisposed)
            {
                current.Close();
            }

            current = new FloatingMessageForm(owner, icon, message, timeout);
            // A hidden owner gets an unowned window, which matches Load centring it on the working
            // area instead.
            if (owner != null && owner.Visible)
            {
                current.Show(owner);
            }
            else
            {
                current.Show();
            }
        }

        private void FloatingMessageForm_Load(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            this.BackColor = Color.White;
            this.lblMessage.Text = this.strMessage;

            // InitIcon must run before AdjustLayout, which reads pctIcon.Visible to decide where
            // the text starts.
            InitIcon();
            // Layout must be final before positioning, because the centring below uses this form's
            // Width and Height.
            AdjustLayout();

            // 表示座標
            Rectangle rcCenter;
            if (this.frmParent != null && this.frmParent.Visible)
            {
                rcCenter = this.frmParent.Bounds;
            }
            else
            {
                rcCenter = Screen.PrimaryScreen.WorkingArea;
            }
            // With owner bounds X=100 and Width=800 and a form width of 292, X = 100 + (800 - 292)
            // / 2 = 354.
            this.Location = new Point(rcCenter.X + (rcCenter.Width - this.Width) / 2, rcCenter.Y + (rcCenter.Height - this.Height) / 2);

            // A timeout of 0 or less never starts the timer, so only a click closes the message.
            if (this.timeout > 0)
            {
                this.tmClose.Interval = this.timeout;
                this.tmClose.Start();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The borderless window gets a thin frame.
            Pen pen = new Pen(Color.Silver, 1);
            e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
            pen.Dispose();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Stopping the timer keeps a pending tick from closing a form that is already closed.
            this.tmClose.Stop();
            if (current == this)
            {
                current = null;
            }
            base.OnFormClosed(e);
        }

        private void FloatingMessageForm_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            this.Close();
        }

        private void tmClose_Tick(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            this.Close();
        }

        /// <summary>
        /// アイコン初期化 (the same icons as MessageForm)
        /// </summary>
        private void InitIcon()
        {
            Icon icon = null;
            if (messageBoxIcon == MessageBoxIcon.Hand || messageBoxIcon == MessageBoxIcon.Error || messageBoxIcon == MessageBoxIcon.Stop)
            {
                icon = SystemIcons.Error;
            }
            else if (messageBoxIcon == MessageBoxIcon.Question)
            {
                icon = SystemIcons.Question;
            }
            else if (messageBoxIcon == MessageBoxIcon.Exclamation)
            {
                icon = SystemIcons.Exclamation;
            }
            else if (messageBoxIcon == MessageBoxIcon.Asterisk || messageBoxIcon == MessageBoxIcon.Information)
            {
                icon = SystemIcons.Information;
            }

            // Values with no mapping, such as None, hide the picture box so the text starts at the
            // left margin.
            if (icon == null)
            {
                pctIcon.Visible = false;
                return;
            }

            Bitmap bitmap = new Bitmap(this.pctIcon.Width, this.pctIcon.Height);
            Graphics graphics = Graphics.FromImage(bitmap);
            graphics.DrawIcon(icon, 0, 0);
            graphics.Dispose();
            pctIcon.Image = bitmap;
        }

        /// <summary>
        /// 表示サイズ調整
        /// </summary>
        private void AdjustLayout()
        {
            // Text wraps at MAX_MESSAGEWIDTH (360) pixels.
            Size szMessage = Utility.MeasureString(lblMessage.Text, lblMessage.Font, MAX_MESSAGEWIDTH);

            int left = MARGIN;
            int height = szMessage.Height;
            if (pctIcon.Visible)
            {
                pctIcon.Location = new Point(MARGIN, MARGIN);
                left = pctIcon.Right + MARGIN;
                if (height < pctIcon.Height)
                {
                    height = pctIcon.Height;
                }
            }

            // The text is centred on the icon's height when it is the shorter of the two.
            lblMessage.Bounds = new Rectangle(left, MARGIN + (height - szMessage.Height) / 2, szMessage.Width, szMessage.Height);
            // With a 32x32 icon and 200x15 text, left = 52 + 20 = 72, the label top = 20 + (32 -
            // 15) / 2 = 28, and ClientSize = (292, 72).
            this.ClientSize = new Size(lblMessage.Right + MARGIN, MARGIN + height + MARGIN);
        }
    }
}
