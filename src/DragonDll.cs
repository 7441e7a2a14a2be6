/*
 * Declares the entry points of the native Dragon.dll for platform invoke, along with a callback
 * delegate and a set of notification codes. DragonInitialize takes a callback, and DragonTerminate
 * takes nothing. Window handles with timer or message identifiers are registered through the
 * Set...Wnd functions, and DragonOnTimer and DragonOnDNSNotify take event values of the same
 * types. Most other functions take no arguments, trigger one action each and return a C# long; a
 * few return pointers to native text.
 */
using System.Runtime.InteropServices;

namespace RecMicConfigurationTool
{
    internal class DragonDll
    {
        
        /// <summary>
        /// Parameterless callback that native code can call. A delegate passed to DragonInitialize
        /// must stay referenced from managed code for as long as native code may invoke it, because
        /// the garbage collector does not track the native copy.
        /// </summary>
        public delegate void CallbackProc();

        /// <summary>
        /// Each member has an explicit value, so reordering members does not change the integers.
        /// DragonGetCallbackType returns an int that can be cast to this type.
        /// </summary>
        public enum NotifyType
        {
            ReConnect = 1,
            RecLedControl = 2,
            MuteControl = 3,
            FailedUserCommand = 4,
            LogInfo = 5
        }

        #region for DGNTestDll -> Dragon.dll
        /// <summary>
        /// Returns a C# long, which platform invoke marshals as a 64-bit integer; the same holds
        /// for every command below declared with long.
        /// </summary>
        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonInitialize(CallbackProc callbackProc);

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern void DragonTerminate();

        /// <summary>
        /// U1 marshals the result as a one-byte bool. Without it, the default is the four-byte
        /// Win32 BOOL, as used by DragonOnTimer and DragonMuteControl.
        /// </summary>
        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool DragonIsConnected();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonShowDragonBarMenu();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonShowDictationBox();


        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonCreateNewCommand();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonMicrophoneOn();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonMicOnOff();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonMicrophoneOffAndStop();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonMicrophoneSleeping();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonMicSleepOn();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonMicWakeUp();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonCorrectionMenu();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonCapitalizeThat();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonCompoundWords();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonNewWord();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonTrainWord();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonTranscribeRec();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonTransferText();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonMoveCurosrForward();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonMoveCursorBackward();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonSelectWordForward();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonSelectWordBackward();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonPressOk();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonPressCancel();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonTabForward();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonPreviousField();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonNextField();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonClearFieldDelimiters();


        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonNormalMode();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonDictationMode();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonCommandMode();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonNumbersMode();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonSpellMode();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonHiddenMode();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonPlayFromCursor();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonPlaybackToggle();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonFastPlayback();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonFastForward();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern long DragonRewind();

        /// <summary>
        /// Unicode is set explicitly, so the command string is passed as a UTF-16 wide string; the
        /// other entries declare Auto but take no string arguments.
        /// </summary>
        [DllImport("Dragon.dll", CharSet = CharSet.Unicode)]
        public static extern long DragonUserCommands(string strCmd);


        /// <summary>
        /// Takes a window handle and two timer identifiers; DragonOnTimer takes an event identifier
        /// of the same UInt32 type.
        /// </summary>
        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern void DragonSetTimerWnd(System.IntPtr hWnd, System.UInt32 uTimerId, System.UInt32 uUtteredCheckTimerId);

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern bool DragonOnTimer(System.UInt32 nIDEvent);

        /// <summary>
        /// Registers a window handle and a message number; DragonOnDNSNotify takes the two message
        /// parameters as UInt32.
        /// </summary>
        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern void DragonSetNotifyWnd(System.IntPtr hWnd, System.UInt32 notifyMsg);

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern void DragonOnDNSNotify(System.UInt32 wParam, System.UInt32 lParam);

        /// <summary>
        /// These two return an int type and an int value, and the type can be compared against
        /// NotifyType.
        /// </summary>
        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern int DragonGetCallbackType();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern int DragonGetCallbackValue();

        /// <summary>
        /// Returns a raw pointer, so the marshaler neither converts nor frees the native text, and
        /// reading it needs a Marshal.PtrToString method that matches the native encoding. The log
        /// title, log description and process name getters below work the same way.
        /// </summary>
        [DllImport("Dragon.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern System.IntPtr DragonGetExecuteCommand();


        /// <summary>
        /// Both the bool argument and the result use the default four-byte BOOL marshaling.
        /// </summary>
        [DllImport("Dragon.dll", CharSet = CharSet.Auto)]
        public static extern bool DragonMuteControl(bool muteOn);

        [DllImport("Dragon.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern System.IntPtr DragonGetLogTitle();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern System.IntPtr DragonGetLogDescription();

        [DllImport("Dragon.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern System.IntPtr DragonGetProcessName();
        #endregion

        /// <summary>
        /// Declared outside the region with an explicit StdCall convention, which is also the
        /// platform invoke default on Windows.
        /// </summary>
        [DllImport("Dragon.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern void DragonSetInitTimerWnd(System.IntPtr hWnd, System.UInt32 uInitTimerId);
    }
}
