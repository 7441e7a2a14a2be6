using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// Takes the keyboard's key strokes from the keyboard filter driver and reposts each key
    /// press to a window as message 1127 with the key code in LParam. The driver reports scan
    /// codes only; they are turned into key codes here.
    /// </summary>
    public class KeyboardHook
    {
        private static readonly string className = "KeyboardHook";

        internal const uint WM_APP_KEY_DOWN = 1127;

        private const ushort KEY_UP = 0x01;
        private const ushort KEY_E0 = 0x02;
        private const ushort KEY_E1 = 0x04;

        [StructLayout(LayoutKind.Sequential)]
        private struct KeyStroke
        {
            public ushort code;
            public ushort state;
        }

        [DllImport("kbfilter")]
        private static extern IntPtr kbfilter_create(int keepKeys);

        [DllImport("kbfilter")]
        private static extern int kbfilter_receive(IntPtr filter, out KeyStroke stroke);

        [DllImport("kbfilter")]
        private static extern void kbfilter_cancel(IntPtr filter);

        [DllImport("kbfilter")]
        private static extern void kbfilter_destroy(IntPtr filter);

        private IntPtr filter = IntPtr.Zero;
        private Thread receiveThread;
        private IntPtr hWndTarget = IntPtr.Zero;

        /// <summary>
        /// Starts reposting the keys to hWnd. With keepKeys the keys reach no other window while
        /// registered; otherwise they also go on as usual.
        /// </summary>
        public bool RegisterKeyboardHook(IntPtr hWnd, bool keepKeys)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            if (filter != IntPtr.Zero)
            {
                UnregisterKeyboardHook();
            }

            IntPtr newFilter = IntPtr.Zero;
            try
            {
                newFilter = kbfilter_create(keepKeys ? 1 : 0);
            }
            catch (Exception ex)
            {
                DebugLog.TraceErr(string.Format("({0}:{1}) {2}", className, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
            if (newFilter == IntPtr.Zero)
            {
                DebugLog.TraceErr(string.Format("({0}:{1}) Keyboard filter not available", className, MethodBase.GetCurrentMethod().Name));
                return false;
            }

            filter = newFilter;
            hWndTarget = hWnd;
            receiveThread = new Thread(ReceiveKeys);
            receiveThread.IsBackground = true;
            receiveThread.Start(filter);
            return true;
        }

        /// <summary>
        /// Stops reposting and gives the keyboard back to the filter's normal handling. Does
        /// nothing when not registered.
        /// </summary>
        public void UnregisterKeyboardHook()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            if (filter == IntPtr.Zero)
            {
                return;
            }

            kbfilter_cancel(filter);
            receiveThread.Join();
            kbfilter_destroy(filter);
            filter = IntPtr.Zero;
            receiveThread = null;
        }

        private void ReceiveKeys(object state)
        {
            IntPtr receivingFilter = (IntPtr)state;
            IntPtr hWnd = hWndTarget;
            KeyStroke stroke;

            while (kbfilter_receive(receivingFilter, out stroke) != 0)
            {
                if ((stroke.state & KEY_UP) != 0)
                {
                    continue;
                }

                uint scanCode = stroke.code;
                if ((stroke.state & KEY_E0) != 0)
                {
                    scanCode |= 0xE000;
                }
                else if ((stroke.state & KEY_E1) != 0)
                {
                    scanCode |= 0xE100;
                }

                Keys keyCode = (Keys)Win32API.MapVirtualKey(scanCode, Win32API.MAPVK_VSC_TO_VK_EX);
                if (keyCode == Keys.None)
                {
                    continue;
                }

                Win32API.PostMessage(hWnd, WM_APP_KEY_DOWN, IntPtr.Zero, (IntPtr)(int)keyCode);
            }
        }
    }
}
