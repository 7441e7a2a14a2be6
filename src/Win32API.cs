using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// Declarations of the Windows API functions, constants and types the program calls.
    /// </summary>
    internal static class Win32API
    {
        public const int WM_TIMER = 0x0113;
        public const int WM_SHOWWINDOW = 0x0018;

        /// <summary>
        /// MapVirtualKey: scan code to virtual-key code, left and right modifier keys told apart.
        /// </summary>
        public const uint MAPVK_VSC_TO_VK_EX = 3;

        /// <summary>
        /// INPUT.type value for a keyboard event.
        /// </summary>
        public const uint INPUT_KEYBOARD = 1;
        /// <summary>
        /// The scan code is taken as preceded by the 0xE0 prefix.
        /// </summary>
        public const uint KEYEVENTF_EXTENDEDKEY = 0x0001;
        public const uint KEYEVENTF_KEYUP = 0x0002;
        /// <summary>
        /// wScan holds a UTF-16 unit and wVk must be 0.
        /// </summary>
        public const uint KEYEVENTF_UNICODE = 0x0004;

        /// <summary>
        /// PROCESS_VM_READ and PROCESS_QUERY_INFORMATION access rights for OpenProcess.
        /// </summary>
        [Flags]
        public enum ProcessAccessFlags : uint
        {
            VirtualMemoryRead = 0x00000010,
            QueryInformation = 0x00000400,
        }

        [Flags]
        public enum AssocF : uint
        {
            /// <summary>
            /// With no association for the extension, AssocQueryString fails instead of falling
            /// back to the "Unknown" type.
            /// </summary>
            Init_IgnoreUnknown = 0x00000400,
        }

        public enum AssocStr
        {
            /// <summary>
            /// ASSOCSTR_EXECUTABLE: the path of the program that opens the file type.
            /// </summary>
            Executable = 2,
        }

        /// <summary>
        /// Field order and sizes must match the native MSG. Its POINT is spread over ptX and ptY
        /// with the same layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MSG
        {
            public IntPtr hwnd;
            public uint message;
            public IntPtr wParam;
            public IntPtr lParam;
            public uint time;
            public int ptX;
            public int ptY;
        }

        /// <summary>
        /// dwExtraInfo is pointer-sized (ULONG_PTR), so IntPtr keeps the struct at the native size
        /// in both 32-bit and 64-bit processes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct KEYBDINPUT
        {
            public ushort wVk;
            public ushort wScan;
            public uint dwFlags;
            public uint time;
            public IntPtr dwExtraInfo;
        }

        /// <summary>
        /// A keyboard INPUT for SendInput. The union's largest member, MOUSEINPUT, is 8 bytes
        /// longer than KEYBDINPUT: the two padding fields give INPUT its size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct INPUT
        {
            public uint type;
            public KEYBDINPUT ki;
            /// <summary>
            /// Marshal.SizeOf gives 28 bytes in a 32-bit process (4 + 16 + 8) and 40 in a 64-bit
            /// one (4 + 4 alignment + 24 + 8). SendInput rejects any other size.
            /// </summary>
            public uint padding1;
            public uint padding2;
        }

        /// <summary>
        /// EnumWindows callback: returning 0 stops the enumeration.
        /// </summary>
        public delegate int EnumerateWindowsCallback(IntPtr hWnd, int lParam);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        public static extern IntPtr GetParent(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint processId);

        /// <summary>
        /// Length in characters without the terminator, 0 for no text. The buffer for GetWindowText
        /// needs one more.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int GetWindowTextLength(IntPtr hWnd);

        /// <summary>
        /// maxCount includes the terminating null; longer titles are cut to maxCount - 1
        /// characters.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int GetWindowText(IntPtr hWnd, StringBuilder text, int maxCount);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool EnumWindows(EnumerateWindowsCallback callback, int lParam);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// removeMsg 1 (PM_REMOVE) takes the message off the queue. It returns false at once when
        /// the queue is empty.
        /// </summary>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool PeekMessage(out MSG msg, IntPtr hWnd, uint filterMin, uint filterMax, uint removeMsg);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool TranslateMessage(ref MSG msg);

        [DllImport("user32.dll")]
        public static extern IntPtr DispatchMessage(ref MSG msg);

        /// <summary>
        /// A negative result (high bit set) means the key is down at the time of the call.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern short GetAsyncKeyState(Keys vKey);

        /// <summary>
        /// Returns 0 when the code has no translation.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern uint MapVirtualKey(uint code, uint mapType);

        /// <summary>
        /// Returns how many events were inserted, 0 when input is blocked. size must be
        /// Marshal.SizeOf(typeof(INPUT)).
        /// </summary>
        [DllImport("user32.dll")]
        public static extern uint SendInput(uint count, INPUT[] inputs, int size);

        /// <summary>
        /// Returns IntPtr.Zero on failure; a handle it returns must be closed with CloseHandle.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern IntPtr OpenProcess(ProcessAccessFlags access, [MarshalAs(UnmanagedType.Bool)] bool inheritHandle, uint processId);

        /// <summary>
        /// exeName is a string the caller has filled to the buffer size; the path is written into
        /// it in place, and size comes back as its length.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool QueryFullProcessImageName(IntPtr hProcess, int flags, string exeName, ref int size);

        [DllImport("kernel32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool CloseHandle(IntPtr hObject);

        /// <summary>
        /// Returns an HRESULT, 0 on success. outSize goes in as the buffer's capacity in
        /// characters.
        /// </summary>
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        public static extern uint AssocQueryString(AssocF flags, AssocStr str, string assoc, string extra, StringBuilder outBuf, ref uint outSize);
    }
}
