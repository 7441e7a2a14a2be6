/*
 * Starts the configuration tool. It sets up debug tracing, application data and command-line
 * flags, then shows MainForm unless another copy already has its window open. The debug level
 * comes from marker files beside the executable. The /H and /S arguments set flags on the shared
 * ApplicationData instance. Log and Localize are initialized before the window because the
 * duplicate check looks for the localized title. Log and ApplicationData are shut down whether or
 * not the window was shown.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace RecMicConfigurationTool
{
    static class Program
    {
        static readonly string className = "Program";

        /// <summary>
        /// エントリー ポイントです
        /// </summary>
        [STAThread]
        static void Main()
        {
            string logHead = string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);

            DebugLevel enDebugLevel = DebugLevel.NotTrace;
            // DebugLog is set up first so the following steps can trace. The real level is only
            // known once ApplicationData supplies the directory that holds the marker files.
            DebugLog.Initialize(enDebugLevel);
            DebugLog.TraceInfo(string.Format("{0} Launch RecMic Configuration Tool", logHead));

            ApplicationData.GetInstance().Initialize();

            string appPath = ApplicationData.GetInstance().ApplicationDir;
            enDebugLevel = DebugLevel.NotTrace;
            // Each later check overwrites the earlier ones, so the most detailed marker present
            // wins. For example, with both TraceInfo.txt and TraceDbg.txt present, the level ends
            // as Debug.
            if (File.Exists(Path.Combine(appPath, "TraceInfo.txt")) == true)
            {
                enDebugLevel = DebugLevel.Info;
            }
            if (File.Exists(Path.Combine(appPath, "TraceErr.txt")) == true)
            {
                enDebugLevel = DebugLevel.Error;
            }
            if (File.Exists(Path.Combine(appPath, "TraceDbg.txt")) == true)
            {
                enDebugLevel = DebugLevel.Debug;
            }
            DebugLog.SetDebugLevel(enDebugLevel);
            DebugLog.TraceInfo(string.Format("{0} Set debug level: {1}", logHead, enDebugLevel));

            string[] args = Environment.GetCommandLineArgs();
            if (args.Length >= 2)
            {
                // Index 0 is the program's own path, so scanning starts at 1. Unknown arguments
                // are ignored, and both flags may be set in one launch.
                for (int i = 1; i < args.Length; i++)
                {
                    string strArg = args[i];

                    DebugLog.TraceDbg(string.Format("{0}, argument[{1}]: {2}", logHead, i, strArg));

                    if ((strArg == "/H") || (strArg == "/h") || (strArg == "-H") || (strArg == "-h"))
                    {
                        DebugLog.TraceDbg(string.Format("{0} Startup", logHead));
                        ApplicationData.GetInstance().isStartUp = true;
                    }
                    if ((strArg == "/S") || (strArg == "/s") || (strArg == "-S") || (strArg == "-s"))
                    {
                        DebugLog.TraceDbg(string.Format("{0} Setup mode", logHead));
                        ApplicationData.GetInstance().isSetupMode = true;
                    }
                }
            }

            Log.GetInstance().Initialize();
            // If localization fails to initialize, no window is shown and Main goes straight to
            // shutdown.
            if (Localize.GetInstance().Initialize() == true)
            {
                bool isAlreadyLaunched = false;
                System.Diagnostics.Process curProcess = System.Diagnostics.Process.GetCurrentProcess();
                // A second copy is found by the name of its process image and its window with the
                // localized title. It brings the earlier copy's window to the front and exits
                // without opening a window.
                foreach (System.Diagnostics.Process runningProcess in System.Diagnostics.Process.GetProcessesByName(Path.GetFileNameWithoutExtension(curProcess.MainModule.FileName)))
                {
                    if ((runningProcess.Id != curProcess.Id) && RCTUtility.SetForegroundWindow(runningProcess, Localize.GetString("IDS_AppName_Title")))
                    {
                        DebugLog.TraceErr(string.Format("{0} Already launched", logHead));
                        isAlreadyLaunched = true;
                        break;
                    }
                }

                if (isAlreadyLaunched == false)
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new MainForm());
                }
            }

            // Reached after MainForm closes, after a duplicate launch is found, or after
            // localization fails.
            Log.GetInstance().Terminate();
            ApplicationData.GetInstance().Release();
            DebugLog.TraceInfo(string.Format("{0} Terminate RecMic Configuration Tool", logHead));
        }
    }
}
