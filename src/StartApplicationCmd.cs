using System;
using System.Diagnostics;
using System.Reflection;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// Start-application step: starts the program through the shell with the stored command line
    /// and window mode (a running single-instance program is brought forward by the shell). When the
    /// program cannot be started, WM_STARTAPP_APPNOTFOUND is posted to the main window, which shows
    /// the error.
    /// </summary>
    class StartApplicationCmd : BaseCmd
    {
        static readonly string className = "StartApplicationCmd";

        // MainForm.WM_STARTAPP_APPNOTFOUND
        private const uint WM_STARTAPP_APPNOTFOUND = 1126;

        // Window that gets WM_STARTAPP_APPNOTFOUND; IntPtr.Zero from the editors, which only show
        // the command.
        private IntPtr hWnd = IntPtr.Zero;

        public StartApplicationCmd(ProfileStartApplicationCommand profile, IntPtr hWnd)
        {
            this.profile = new ProfileStartApplicationCommand();
            this.profile.Copy(profile);
            this.hWnd = hWnd;
        }

        public override bool ExecuteButtonEvent(BaseCmd.ButtonEvent buttonEvent, bool slider)
        {
            DebugLog.TraceDbg(String.Format("({0}:{1}) buttonEvent: {2}, slider: {3}", className, MethodBase.GetCurrentMethod().Name, buttonEvent, slider));
            return Execute();
        }

        public override bool ExecuteMotionEvent()
        {
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            return Execute();
        }

        public override string GetTypeString()
        {
            return Localize.GetString("IDS_ECD_Type_Item_StartApp");
        }

        /// <summary>
        /// The program path, followed by the command line when there is one.
        /// </summary>
        public override string GetValueString()
        {
            ProfileStartApplicationCommand prof = (ProfileStartApplicationCommand)this.profile;
            string value = prof.application;
            if (prof.commandLine.Length > 0)
            {
                value += " " + prof.commandLine;
            }
            return value;
        }

        private bool Execute()
        {
            string log = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            ProfileStartApplicationCommand prof = (ProfileStartApplicationCommand)this.profile;
            DebugLog.TraceDbg(String.Format("{0} {1} {2}, startMode: {3}", log, prof.application, prof.commandLine, prof.startMode));

            ProcessStartInfo startInfo = new ProcessStartInfo(prof.application, prof.commandLine);
            startInfo.UseShellExecute = true;
            // startMode as listed by StartApplicationEditorForm: 0 normal, 1 minimized, 2 maximized
            switch (prof.startMode)
            {
                case 1:
                    startInfo.WindowStyle = ProcessWindowStyle.Minimized;
                    break;
                case 2:
                    startInfo.WindowStyle = ProcessWindowStyle.Maximized;
                    break;
                default:
                    startInfo.WindowStyle = ProcessWindowStyle.Normal;
                    break;
            }

            try
            {
                Process.Start(startInfo);
            }
            catch (Exception e)
            {
                DebugLog.TraceErr(String.Format("{0} {1}", log, e.Message));
                if (hWnd != IntPtr.Zero)
                {
                    Win32API.PostMessage(hWnd, WM_STARTAPP_APPNOTFOUND, IntPtr.Zero, IntPtr.Zero);
                }
                return false;
            }

            return true;
        }
    }
}
