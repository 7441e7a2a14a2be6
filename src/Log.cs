using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// Error log. Each error is appended to the log file in the application folder and shown in
    /// LogForm, whose button opens that file.
    /// </summary>
    internal class Log
    {
        private static readonly string className = "Log";

        private static Log instance = new Log();

        private readonly string FILENAME_LOG = "ErrorLog.txt";

        private readonly object lockObject = new object();

        private string strLogFile = string.Empty;

        /// <summary>
        /// The log window on screen, if any. A new error replaces it.
        /// </summary>
        private LogForm logForm = null;

        private Log()
        {
        }

        public static Log GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// The main window while it exists. The log window is shown owned by it, on its thread.
        /// Without it the error only goes to the log file.
        /// </summary>
        public MainForm MainForm { get; set; }

        /// <summary>
        /// Runs after ApplicationData.Initialize, which makes the application folder.
        /// </summary>
        public void Initialize()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            this.strLogFile = Path.Combine(ApplicationData.GetInstance().ApplicationDir, FILENAME_LOG);
        }

        public void Terminate()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            CloseLogForm();
            this.MainForm = null;
        }

        /// <summary>
        /// Writes the date and time, the title and the description to the log file, then shows the
        /// date, time and title in the log window.
        /// </summary>
        public void AddLogInfo(string title, string description)
        {
            string logHead = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceErr(string.Format("{0} {1}, {2}", logHead, title, description));

            LogInfo logInfo = new LogInfo();
            logInfo.dateTime = DateTime.Now;
            logInfo.strTitle = title;
            logInfo.strLogFile = this.strLogFile;

            // ログファイル出力
            lock (this.lockObject)
            {
                try
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine(string.Format("[{0}] {1}", logInfo.dateTime.ToString("yyyy/MM/dd HH:mm:ss"), title));
                    sb.AppendLine(description);
                    sb.AppendLine();
                    File.AppendAllText(this.strLogFile, sb.ToString(), Encoding.UTF8);
                }
                catch (Exception e)
                {
                    DebugLog.TraceErr(string.Format("{0} Failed to write log file, {1}, {2}", logHead, this.strLogFile, e.Message));
                }
            }

            // ログ画面表示
            MainForm mainForm = this.MainForm;
            if (mainForm == null || mainForm.IsDisposed || !mainForm.IsHandleCreated)
            {
                // No main window (for example a localization error at start-up): the program
                // ends without a window, and the log file tells why.
                return;
            }

            if (mainForm.InvokeRequired)
            {
                mainForm.BeginInvoke(new Action<LogInfo>(ShowLogForm), logInfo);
            }
            else
            {
                ShowLogForm(logInfo);
            }
        }

        /// <summary>
        /// Runs on the main window's thread.
        /// </summary>
        private void ShowLogForm(LogInfo logInfo)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            CloseLogForm();

            MainForm mainForm = this.MainForm;
            this.logForm = new LogForm(logInfo);
            this.logForm.FormClosed += logForm_FormClosed;
            if (mainForm != null && !mainForm.IsDisposed)
            {
                this.logForm.Show(mainForm);
            }
            else
            {
                this.logForm.Show();
            }
        }

        private void CloseLogForm()
        {
            LogForm form = this.logForm;
            this.logForm = null;
            if (form == null || form.IsDisposed)
            {
                return;
            }
            if (form.InvokeRequired)
            {
                form.Invoke(new MethodInvoker(form.Close));
            }
            else
            {
                form.Close();
            }
        }

        private void logForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            LogForm form = (LogForm)sender;
            if (this.logForm == form)
            {
                this.logForm = null;
            }
            form.Dispose();
        }
    }
}
