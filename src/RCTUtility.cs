/*
 * Wraps Win32 and framework calls the tool needs: finding the executable paths of windowed
 * processes, raising another process's window by title, and opening files with their associated
 * program. It also reads the install language from the registry, swaps special-folder paths for
 * bracketed aliases, briefly pumps messages, and lays out and paints dialogs.
 * GetRunningApplicationPathList calls GetProcessFilePath for each candidate process.
 * SetForegroundWindow and EnumerateWindowsCallback share three static fields: these carry the
 * search target into the enumeration and its result back out.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Drawing;
using System.Text;
using System.IO;
using Microsoft.Win32;

namespace RecMicConfigurationTool
{
    // Utility methods of RCT
    class RCTUtility
    {
        static readonly string className = "RCTUtility";

        #region GetProcessFilePath
        // Get a file path of a process by a process ID
        public static string GetProcessFilePath(uint processId)
        {
            // Returns an empty string when the process can't be opened or its image name can't be
            // queried. Once a handle is opened, it is closed in either case.
            string logHead = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);

            string processFilePath = string.Empty;

            IntPtr hProcess = IntPtr.Zero;
            hProcess = Win32API.OpenProcess(Win32API.ProcessAccessFlags.QueryInformation | Win32API.ProcessAccessFlags.VirtualMemoryRead, false, processId);
            if (hProcess == IntPtr.Zero)
            {
                DebugLog.TraceErr(string.Format("{0} OpenProcess error", logHead));
            }
            else
            {
                // Room for 1024 characters. A longer image path makes the query fail, and the
                // method then returns an empty string.
                int bufferLength = 1024;
                string buffer = new string('\0', bufferLength);
                // length goes in as the buffer size and comes back as the number of characters
                // written. Substring then drops the trailing '\0' padding.
                int length = buffer.Length;
                if (!Win32API.QueryFullProcessImageName(hProcess, 0, buffer, ref length))
                {
                    DebugLog.TraceErr(string.Format("{0} QueryFullProcessImageName error", logHead));
                }
                else
                {
                    processFilePath = buffer.Substring(0, length);
                }
            }
            if (hProcess != IntPtr.Zero)
            {
                Win32API.CloseHandle(hProcess);
            }

            return processFilePath;
        }
        #endregion

        #region GetRunningApplicationPathList
        /// <summary>
        /// Builds the distinct executable paths of processes that own a window, in the order
        /// Process.GetProcesses lists them. Processes whose path can't be read are left out.
        /// </summary>
        public static List<string> GetRunningApplicationPathList()
        {
            List<string> runningProcessPathList = new List<string>();

            string logHead = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);

            // Mono gives no process a MainWindowHandle: there the processes that own a window
            // are taken from the window list instead.
            List<uint> windowProcessIdList = new List<uint>();
            // Off Mono this id list stays empty, so MainWindowHandle alone decides which processes
            // are kept.
            if (Type.GetType("Mono.Runtime") != null)
            {
                Win32API.EnumWindows(delegate (IntPtr hWnd, int lParam) { uint id; Win32API.GetWindowThreadProcessId(hWnd, out id); windowProcessIdList.Add(id); return 1; }, 0);
            }

            Process[] processList = Process.GetProcesses();
            foreach (Process process in processList)
            {
                if (process.MainWindowHandle == IntPtr.Zero && !windowProcessIdList.Contains((uint)process.Id))
                {
                    continue;
                }

                string processPath = string.Empty;
                processPath = GetProcessFilePath((uint)process.Id);
                if (processPath.Length <= 0)
                {
                    continue;
                }

                // Linear, case-sensitive search. i reaches Count only when no entry matched, so
                // each path is added once.
                int i = 0;
                for (i = 0; i < runningProcessPathList.Count; i++)
                {
                    if (processPath == runningProcessPathList[i])
                    {
                        break;
                    }
                }
                if (i >= runningProcessPathList.Count)
                {
                    runningProcessPathList.Add(processPath);
                }
            }

            return runningProcessPathList;
        }
        #endregion

        #region SetForegroundWindow
        /// <summary>
        /// Search state for EnumerateWindowsCallback, which reads the target from these fields
        /// rather than from lParam. SetForegroundWindow sets them before each enumeration and reads
        /// targetHWnd afterwards.
        /// </summary>
        static int targetProcessId = 0;
        static string targetTitle = "";
        static IntPtr targetHWnd = IntPtr.Zero;
        /// <summary>
        /// Returning 0 stops the enumeration at the first window of the target process whose title
        /// equals targetTitle exactly; returning 1 moves on. Windows with an empty title are
        /// skipped.
        /// </summary>
        public static int EnumerateWindowsCallback(IntPtr hWnd, int lParam)
        {
            uint id;
            Win32API.GetWindowThreadProcessId(hWnd, out id);
            if (id == targetProcessId)
            {
                int len = Win32API.GetWindowTextLength(hWnd);
                if (len > 0)
                {
                    // The extra character leaves room for the terminating null that GetWindowText
                    // writes.
                    StringBuilder str_title = new StringBuilder(len + 1);
                    Win32API.GetWindowText(hWnd, str_title, str_title.Capacity);
                    if (str_title.ToString() == targetTitle)
                    {
                        targetHWnd = hWnd;

                        return 0;
                    }
                }
            }

            return 1;
        }

        /// <summary>
        /// Returns false, changing nothing, when no window of the process has exactly strTitle as
        /// its title. Otherwise it shows and activates that window and returns true. Program treats
        /// a true result as meaning another copy is already running.
        /// </summary>
        public static bool SetForegroundWindow(Process process, string strTitle)
        {
            string logHead = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);

            DebugLog.TraceDbg(logHead);

            targetProcessId = process.Id;
            targetTitle = strTitle;
            // Cleared before each search so a handle left from an earlier call can't be taken for
            // a match.
            targetHWnd = IntPtr.Zero;
            Win32API.EnumWindows(new Win32API.EnumerateWindowsCallback(EnumerateWindowsCallback), 0);
            if (targetHWnd == IntPtr.Zero)
            {
                DebugLog.TraceErr(string.Format("{0} Not found", logHead));
                return false;
            }

            Win32API.ShowWindow(targetHWnd, 1/*SW_SHOWNORMAL*/);
            Win32API.SetForegroundWindow(targetHWnd);
            return true;
        }
        #endregion

        #region OpenFile
        // Executed of a file with the program associated
        public static bool OpenFile(string strFile)
        {
            // Returns false if the file doesn't exist or starting the program throws. A true
            // result means only that the start was requested, not that the file opened.
            string logHead = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);

            DebugLog.TraceDbg(string.Format("{0} {1}", logHead, strFile));

            bool ret = false;

            if (File.Exists(strFile) == false)
            {
                DebugLog.TraceErr(string.Format("{0} Not found", logHead));
                return ret;
            }

            try
            {
                // Mono's Process.Start(file) runs no desktop opener for a document (it fails with
                // "Access denied"), so there the file goes to xdg-open.
                if (Type.GetType("Mono.Runtime") != null)
                    Process.Start("xdg-open", "\"" + strFile + "\"");
                else
                    Process.Start(strFile);
            }
            catch (Exception e)
            {
                DebugLog.TraceErr(string.Format("{0} Exception, {1}", logHead, e.Message));
                return ret;
            }

            ret = true;

            return ret;
        }
        #endregion

        #region Get a language ID
        /// <summary>
        /// Reads the Language value from the install key under HKEY_LOCAL_MACHINE. Returns an empty
        /// string when the key or value is missing or reading throws, as when the value isn't a
        /// string and the cast fails.
        /// </summary>
        public static string GetDefaultLanguageId()
        {
            string logHead = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);

            DebugLog.TraceDbg(logHead);

            string strLangId = string.Empty;

            RegistryKey regKey = null;
            string strRegValue = string.Empty;
            try
            {
                regKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Minoza\RecMic Configuration Tool\Install");
                if (regKey == null)
                {
                    return strLangId;
                }
                strRegValue = (string)regKey.GetValue("Language");
            }
            catch (Exception e)
            {
                DebugLog.TraceErr(string.Format("{0} {1}", logHead, e.ToString()));
                return strLangId;
            }
            finally
            {
                // The finally block also runs on the early returns, so an opened key is closed on
                // every path.
                if (regKey != null)
                    regKey.Close();
            }
            if (strRegValue != null)
            {
                strLangId = strRegValue;
            }

            return strLangId;
        }
        #endregion

        #region Convert alias
        /// <summary>
        /// Pairs a special folder with the bracketed token that stands for it in stored paths.
        /// </summary>
        public class AliasInfo
        {
            public Environment.SpecialFolder specialFolder;
            public string strAlias;

            public AliasInfo(Environment.SpecialFolder specialFolder, string strAlias)
            {
                this.specialFolder = specialFolder;
                this.strAlias = strAlias;
            }
        }

        /// <summary>
        /// Both conversions stop at the first entry that matches, so order matters. UserProfile
        /// comes last, so paths under AppData, Desktop or Documents get their more specific alias.
        /// </summary>
        public static List<AliasInfo> GetAliasInfoList()
        {
            return new List<AliasInfo>() {
                new AliasInfo(Environment.SpecialFolder.ApplicationData, "[AppDataFolder]")   /* C:\Users\<User>\AppData\Roaming                  */,
                new AliasInfo(Environment.SpecialFolder.CommonApplicationData, "[CommonAppDataFolder]") /* C:\ProgramData                                   */,
                new AliasInfo(Environment.SpecialFolder.DesktopDirectory, "[DesktopFolder]")  /* C:\Users\<User>\Desktop                          */,
                new AliasInfo(Environment.SpecialFolder.LocalApplicationData, "[LocalAppDataFolder]")  /* C:\Users\<User>\AppData\Local                    */,
                new AliasInfo(Environment.SpecialFolder.Personal, "[PersonalFolder]")     /* C:\Users\<User>\Documents                        */,
                new AliasInfo(Environment.SpecialFolder.UserProfile, "[UserProfile]")     /* C:\Users\<User>\                                 */,
            };
        }

        // Convert alias to directory path
        public static string Alias2Directory(string strAlias)
        {
            // Only the first alias, in list order, found in the string is expanded, though every
            // occurrence of it is replaced. Text without an alias comes back unchanged, and empty
            // input returns empty. For example, "[PersonalFolder]\RecMic" becomes the Documents
            // path followed by \RecMic.
            string logHead = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);

            DebugLog.TraceDbg(string.Format("{0} {1}", logHead, strAlias));

            string strDir = string.Empty;

            if (strAlias.Length <= 0)
            {
                return strDir;
            }

            string strWork = strAlias;
            List<AliasInfo> aliasInfoList = GetAliasInfoList();
            int i = 0;
            for (i = 0; i < aliasInfoList.Count; i++)
            {
                AliasInfo aliasInfo = aliasInfoList[i];
                if (strWork.IndexOf(aliasInfo.strAlias) != -1)
                {
                    strWork = strWork.Replace(aliasInfo.strAlias, Environment.GetFolderPath(aliasInfo.specialFolder));
                    break;
                }
            }
            strDir = strWork;

            return strDir;
        }

        // Convert directory path to alias
        public static string Directory2Alias(string strDir)
        {
            string logHead = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);

            DebugLog.TraceDbg(string.Format("{0} {1}", logHead, strDir));

            string strAlias = string.Empty;

            if (strDir.Length <= 0)
            {
                return strAlias;
            }

            string strWork = strDir;
            List<AliasInfo> aliasInfoList = GetAliasInfoList();
            int i = 0;
            for (i = 0; i < aliasInfoList.Count; i++)
            {
                AliasInfo aliasInfo = aliasInfoList[i];
                if (strWork.IndexOf(Environment.GetFolderPath(aliasInfo.specialFolder)) != -1)
                {
                    strWork = strWork.Replace(Environment.GetFolderPath(aliasInfo.specialFolder), aliasInfo.strAlias);
                    break;
                }
            }
            strAlias = strWork;

            return strAlias;
        }
        #endregion

        #region SleepCmd
        /// <summary>
        /// Waits about 100 milliseconds while keeping the calling thread's message queue serviced,
        /// translating and dispatching each message PeekMessage returns. The do loop runs at least
        /// once before the elapsed time is checked, and it spins rather than sleeping.
        /// </summary>
        public static void SleepCmd()
        {
            Win32API.MSG msg;
            Stopwatch sw = Stopwatch.StartNew();
            do
            {
                while (Win32API.PeekMessage(out msg, IntPtr.Zero, 0, 0, 1))
                {
                    Win32API.TranslateMessage(ref msg);
                    Win32API.DispatchMessage(ref msg);
                }
            } while (sw.ElapsedMilliseconds <= 100);
        }
        #endregion

        #region Dialog
        /// <summary>
        /// Gives a dialog the shared look: white background, optional default and cancel buttons,
        /// initial focus, and centering over frmParent. Each argument after frmSelf may be null to
        /// skip its step.
        /// </summary>
        public static void DialogLoadCommonProc(Form frmSelf, Form frmParent, Button btnAccept, Button btnCancel, Control crlSelect)
        {
            if (frmSelf == null)
            {
                return;
            }

            /*--------------------------------------------------
                ChangeColor
             --------------------------------------------------*/
            frmSelf.BackColor = Color.White;

            /*--------------------------------------------------
                AcceptButton/CancelButton
             --------------------------------------------------*/
            if (btnAccept != null)
            {
                frmSelf.AcceptButton = btnAccept;
            }
            if (btnCancel != null)
            {
                frmSelf.CancelButton = btnCancel;
            }

            /*--------------------------------------------------
                Select Control
             --------------------------------------------------*/
            if (crlSelect != null)
            {
                crlSelect.Select();
            }

            /*--------------------------------------------------
                Change Position
             --------------------------------------------------*/
            if (frmParent != null)
            {
                // Uses integer division. A parent at (100,100) sized 400x300 has its center at
                // (300,250), so a 200x100 dialog is placed at (200,200). The position isn't kept
                // within the screen.
                Point ptCenter = new Point(frmParent.Location.X + frmParent.Width / 2, frmParent.Location.Y + frmParent.Height / 2);
                frmSelf.Location = new Point(ptCenter.X - frmSelf.Width / 2, ptCenter.Y - frmSelf.Height / 2);
            }
        }

        /// <summary>
        /// Paints a light gray band across the bottom of the client area, behind the button row,
        /// sized from btnBase.
        /// </summary>
        public static void DialogPaintCommonProc(Form frmSelf, PaintEventArgs e, Button btnBase)
        {
            if ((frmSelf == null) || (btnBase == null))
            {
                return;
            }

            Graphics g = e.Graphics;
            Rectangle rcFrm = frmSelf.ClientRectangle;
            Rectangle rcBaseButton = btnBase.Bounds;

            // DifferenceColor
            Rectangle rcDifference = rcFrm;
            // The band reaches as far above the button as the gap below it. With a client area 300
            // high and a 23-high button ending at 290, the gap is 10 and the band is 43 high. It
            // starts at 257, ten above the button's top at 267.
            int gapBelowButton = rcFrm.Bottom - rcBaseButton.Bottom;
            rcDifference.Height = rcBaseButton.Height + gapBelowButton * 2;
            rcDifference.Y += rcFrm.Height - rcDifference.Height;
            int iDifferenceColor = 240;
            SolidBrush brushDifferenceColor = new SolidBrush(Color.FromArgb(255, iDifferenceColor, iDifferenceColor, iDifferenceColor));
            g.FillRectangle(brushDifferenceColor, rcDifference);
            brushDifferenceColor.Dispose();
        }

        // Remove a trailing "|", if need
        public static string GetOpenFileDialogFilter(string strFilter)
        {
            // Only one trailing bar is removed, so "Text|*.txt|" becomes "Text|*.txt" and "a||"
            // keeps one bar. An empty filter returns empty.
            string strRet = string.Empty;
            if (strFilter.Length <= 0)
            {
                return strRet;
            }
            strRet = strFilter;
            if (strRet.Substring(strRet.Length - 1) == "|")
            {
                strRet = strRet.Remove(strRet.Length - 1);
            }
            return strRet;
        }
        #endregion
    }
}
