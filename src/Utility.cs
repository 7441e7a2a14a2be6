/*
 * Helpers for text measurement, tray-icon text and process lookup. The measuring methods draw on a
 * throwaway bitmap only to obtain a Graphics, and round results up to whole pixels.
 * SetNotifyIconText writes a NotifyIcon's text through its private members by reflection, with a
 * branch for each of the two member layouts it checks for. IsLaunchedProcess scans all running
 * processes by name.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Drawing;

namespace RecMicConfigurationTool
{
    class Utility
    {
        #region Measure a size of a string
        /// <summary>
        /// Text wraps at maxWidth, so the height grows with each wrapped line. A measured 12.3 by
        /// 15.1 becomes 13 by 16. The Bitmap constructor needs a positive width, so maxWidth must
        /// be above zero.
        /// </summary>
        public static Size MeasureString(string str, Font font, int maxWidth)
        {
            // Get a width of a string
            Bitmap bmp = new Bitmap(maxWidth, 1000);
            Graphics g = Graphics.FromImage(bmp);
            StringFormat stringFormat = new StringFormat();
            SizeF size = g.MeasureString(str, font, maxWidth, stringFormat);
            stringFormat.Dispose();
            g.Dispose();
            bmp.Dispose();
            return new Size((int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height));
        }
        /// <summary>
        /// Measures with a 1000-pixel wrap width, so wider text wraps and the width returned is
        /// that of its widest line.
        /// </summary>
        public static int MeasureStringWidth(string str, Font font)
        {
            // Get a width of a string
            Bitmap bmp = new Bitmap(1000, 1000);
            Graphics g = Graphics.FromImage(bmp);
            StringFormat stringFormat = new StringFormat();
            SizeF size = g.MeasureString(str, font, 1000, stringFormat);
            stringFormat.Dispose();
            g.Dispose();
            bmp.Dispose();
            return (int)Math.Ceiling(size.Width);
        }
        #endregion

        #region SetNotifyIconText
        public static void SetNotifyIconText(NotifyIcon notifyIcon, string text)
        {
            // Text of 128 characters or more throws before anything is changed.
            if (text.Length >= 128)
            {
                throw new ArgumentOutOfRangeException("Text limited to 127 characters");
            }

            Type t = typeof(NotifyIcon);
            BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
            // This relies on the private members text, added and UpdateIcon (Mono: text and
            // UpdateSystray). If one is absent, GetField or GetMethod returns null and the call throws.
            t.GetField("text", hidden).SetValue(notifyIcon, text);
            // A missing added field marks the other layout, where the tray is refreshed through
            // UpdateSystray. Otherwise UpdateIcon runs only while added is true; when it is false,
            // the icon just keeps the new text.
            if (t.GetField("added", hidden) == null)
            {
                t.GetMethod("UpdateSystray", hidden).Invoke(notifyIcon, null);
                return;
            }
            if ((bool)t.GetField("added", hidden).GetValue(notifyIcon))
                t.GetMethod("UpdateIcon", hidden).Invoke(notifyIcon, new object[] { true });
        }
        #endregion

        #region isLaunchedProcess
        /// <summary>
        /// Compares each process name with strName, ignoring case. ProcessName carries no
        /// extension, so "tool" matches but "tool.exe" does not. Processes whose name can't be read
        /// are skipped, and an empty strName returns false.
        /// </summary>
        public static bool IsLaunchedProcess(string strName)
        {
            bool ret = false;

            if (strName.Length <= 0)
            {
                return ret;
            }

            Process[] runningProcessList = Process.GetProcesses();
            foreach (Process runningProcess in runningProcessList)
            {
                string strProcessName = string.Empty;
                try
                {
                    strProcessName = runningProcess.ProcessName;
                }
                catch
                {
                    continue;
                }
                if ((strProcessName.Length > 0) && (string.Compare(strName, strProcessName, true) == 0))
                {
                    ret = true;
                    break;
                }
            }

            return ret;
        }
        #endregion
    }
}
