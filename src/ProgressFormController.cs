using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// Shows the progress window of start-up, synchronizing, firmware download and update.
    /// The properties may be set before or after Show. The cancel button, shown when
    /// CancelButtonTitle is set, posts WM_PROGRESS_CANCELED to the window given to Show; the
    /// receiver closes the window with Close.
    /// </summary>
    public class ProgressFormController
    {
        private static readonly string className = "ProgressFormController";

        public const int WM_PROGRESS_CANCELED = 1136;

        private string title = string.Empty;
        private string message = string.Empty;
        private string warningMessage = string.Empty;
        private string cancelButtonTitle = string.Empty;
        private int minimum = 0;
        private int maximum = 100;
        private int value = 0;
        private bool marquee = false;

        public bool showInTaskbar = true;
        public int clientWidth = 400;

        private IntPtr hWndNotify = IntPtr.Zero;
        private ProgressForm progressForm = null;

        public string Title
        {
            get { return this.title; }
            set
            {
                this.title = value;
                UpdateForm();
            }
        }

        public string Message
        {
            get { return this.message; }
            set
            {
                this.message = value;
                UpdateForm();
            }
        }

        public string WarningMessage
        {
            get { return this.warningMessage; }
            set
            {
                this.warningMessage = value;
                UpdateForm();
            }
        }

        public string CancelButtonTitle
        {
            get { return this.cancelButtonTitle; }
            set
            {
                this.cancelButtonTitle = value;
                UpdateForm();
            }
        }

        public int Minimum
        {
            get { return this.minimum; }
            set
            {
                this.minimum = value;
                UpdateForm();
            }
        }

        public int Maximum
        {
            get { return this.maximum; }
            set
            {
                this.maximum = value;
                UpdateForm();
            }
        }

        public int Value
        {
            get { return this.value; }
            set
            {
                this.value = value;
                UpdateForm();
            }
        }

        public bool Marquee
        {
            get { return this.marquee; }
            set
            {
                this.marquee = value;
                UpdateForm();
            }
        }

        /// <summary>
        /// Opens the window and returns once it is on screen. It is centred on owner, or on the
        /// screen when owner is null. hWndNotify receives WM_PROGRESS_CANCELED.
        /// </summary>
        public void Show(Form owner, IntPtr hWndNotify)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            if (this.progressForm != null)
            {
                return;
            }
            this.hWndNotify = hWndNotify;

            Rectangle ownerBounds = Rectangle.Empty;
            if (owner != null)
            {
                ownerBounds = owner.Bounds;
            }

            // On the caller's thread: Mono's X11 driver shares its timers between threads, so a
            // window on a second UI thread can bring the program down.
            this.progressForm = new ProgressForm(this, ownerBounds);
            this.progressForm.Show();
            this.progressForm.Update();
        }

        public void Close()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            ProgressForm form = this.progressForm;
            this.progressForm = null;
            if (form != null && !form.IsDisposed)
            {
                form.Close();
            }
        }

        /// <summary>
        /// Called by the window's cancel button, on the window's thread.
        /// </summary>
        internal void NotifyCanceled()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            if (this.hWndNotify != IntPtr.Zero)
            {
                Win32API.PostMessage(this.hWndNotify, (uint)WM_PROGRESS_CANCELED, IntPtr.Zero, IntPtr.Zero);
            }
        }

        private void UpdateForm()
        {
            ProgressForm form = this.progressForm;
            if (form != null && form.IsHandleCreated)
            {
                form.ApplySettings();
                form.Update();
            }
        }
    }
}
