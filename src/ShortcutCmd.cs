using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// Shortcut step: holds the modifier keys, presses the keys in order, then releases them in
    /// reverse order, so the application in front sees the combination as typed on a keyboard.
    /// </summary>
    class ShortcutCmd : BaseCmd
    {
        static readonly string className = "ShortcutCmd";

        public ShortcutCmd(ProfileShortcutCommand profile)
        {
            this.profile = new ProfileShortcutCommand();
            this.profile.Copy(profile);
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
            return Localize.GetString("IDS_ECD_Type_Item_Shortcut");
        }

        /// <summary>
        /// Same form as the button list of the device tab: modifier names in the order Ctrl, Shift,
        /// Alt, Windows joined with " + ", then the keys joined with ", ", OEM keys in brackets.
        /// </summary>
        public override string GetValueString()
        {
            ProfileShortcutCommand shortcut = (ProfileShortcutCommand)this.profile;
            string value = string.Empty;

            byte modifier = 1;
            if ((shortcut.modifierKeys & modifier) == modifier)
            {
                value += Localize.GetString("IDS_Modifier_Ctrl");
            }
            modifier = 2;
            if ((shortcut.modifierKeys & modifier) == modifier)
            {
                if (value.Length > 0)
                {
                    value += " + ";
                }
                value += Localize.GetString("IDS_Modifier_Shift");
            }
            modifier = 4;
            if ((shortcut.modifierKeys & modifier) == modifier)
            {
                if (value.Length > 0)
                {
                    value += " + ";
                }
                value += Localize.GetString("IDS_Modifier_Alt");
            }
            modifier = 8;
            if ((shortcut.modifierKeys & modifier) == modifier)
            {
                if (value.Length > 0)
                {
                    value += " + ";
                }
                value += Localize.GetString("IDS_Modifier_Windows");
            }

            string keyString = string.Empty;
            for (int i = 0; i < shortcut.keyCodeList.Count; i++)
            {
                if (keyString.Length > 0)
                {
                    keyString += ", ";
                }
                Keys keyCode = (Keys)Enum.ToObject(typeof(Keys), shortcut.keyCodeList[i]);
                if (KeyCodeInfo.GetInstance().IsOemKeyCode(keyCode))
                {
                    keyString += "[" + KeyCodeInfo.GetInstance().GetKeyName(keyCode) + "]";
                }
                else
                {
                    keyString += KeyCodeInfo.GetInstance().GetKeyName(keyCode);
                }
            }

            if (keyString.Length > 0)
            {
                if (value.Length > 0)
                {
                    value += " + ";
                }
                value += keyString;
            }

            return value;
        }

        private bool Execute()
        {
            ProfileShortcutCommand shortcut = (ProfileShortcutCommand)this.profile;

            // Modifier bits 1 Ctrl, 2 Shift, 4 Alt, 8 Windows (ShortcutEditorForm)
            List<Keys> keys = new List<Keys>();
            if ((shortcut.modifierKeys & 1) != 0) keys.Add(Keys.LControlKey);
            if ((shortcut.modifierKeys & 2) != 0) keys.Add(Keys.LShiftKey);
            if ((shortcut.modifierKeys & 4) != 0) keys.Add(Keys.LMenu);
            if ((shortcut.modifierKeys & 8) != 0) keys.Add(Keys.LWin);
            foreach (int keyCode in shortcut.keyCodeList)
            {
                keys.Add((Keys)keyCode);
            }

            List<Win32API.INPUT> inputs = new List<Win32API.INPUT>();
            foreach (Keys key in keys)
            {
                inputs.Add(KeyInput((ushort)key, 0, IsExtendedKey(key) ? Win32API.KEYEVENTF_EXTENDEDKEY : 0));
            }
            for (int i = keys.Count - 1; i >= 0; i--)
            {
                inputs.Add(KeyInput((ushort)keys[i], 0, (IsExtendedKey(keys[i]) ? Win32API.KEYEVENTF_EXTENDEDKEY : 0) | Win32API.KEYEVENTF_KEYUP));
            }
            return SendInputs(inputs);
        }

        /// <summary>
        /// One keyboard input: a virtual-key code, or with KEYEVENTF_UNICODE the character in scan.
        /// Used by ShortcutCmd and TextCmd.
        /// </summary>
        internal static Win32API.INPUT KeyInput(ushort virtualKey, ushort scan, uint flags)
        {
            Win32API.INPUT input = new Win32API.INPUT();
            input.type = Win32API.INPUT_KEYBOARD;
            input.ki.wVk = virtualKey;
            input.ki.wScan = scan;
            input.ki.dwFlags = flags;
            return input;
        }

        /// <summary>
        /// Sends the inputs to the application in front; false when not all of them were sent.
        /// </summary>
        internal static bool SendInputs(List<Win32API.INPUT> inputs)
        {
            uint sent = Win32API.SendInput((uint)inputs.Count, inputs.ToArray(), Marshal.SizeOf(typeof(Win32API.INPUT)));
            if (sent != inputs.Count)
            {
                DebugLog.TraceErr(String.Format("({0}:{1}) {2} of {3} inputs sent", className, MethodBase.GetCurrentMethod().Name, sent, inputs.Count));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Keys whose scan code has the E0 prefix. They are sent as extended keys, so that they
        /// are not taken for the keypad's keys of the same scan code.
        /// </summary>
        private static bool IsExtendedKey(Keys key)
        {
            switch (key)
            {
                case Keys.Insert:
                case Keys.Delete:
                case Keys.Home:
                case Keys.End:
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                case Keys.Divide:
                case Keys.NumLock:
                case Keys.PrintScreen:
                case Keys.RControlKey:
                case Keys.RMenu:
                case Keys.LWin:
                case Keys.RWin:
                case Keys.Apps:
                    return true;
            }
            return false;
        }
    }
}
