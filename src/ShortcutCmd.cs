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

        public override bool ExecuteButtonEvent(BaseCmd.ButtonEvent buttonEvnet, bool slider)
        {
            DebugLog.TraceDbg(String.Format("({0}:{1}) buttonEvnet: {2}, slider: {3}", className, MethodBase.GetCurrentMethod().Name, buttonEvnet, slider));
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

            return XKeyboard.SendKeys(keys);
        }

        /// <summary>
        /// Key output to the X display the program runs on (the window in front receives the keys),
        /// through the XTEST extension of libXtst. Used by ShortcutCmd and TextCmd.
        /// </summary>
        internal static class XKeyboard
        {
            private const string LIBX11 = "libX11.so.6";
            private const string LIBXTST = "libXtst.so.6";

            [DllImport(LIBX11)]
            private static extern IntPtr XOpenDisplay(IntPtr displayName);
            [DllImport(LIBX11)]
            private static extern int XCloseDisplay(IntPtr display);
            [DllImport(LIBX11)]
            private static extern int XSync(IntPtr display, bool discard);
            [DllImport(LIBX11)]
            private static extern byte XKeysymToKeycode(IntPtr display, UIntPtr keysym);
            [DllImport(LIBX11)]
            private static extern UIntPtr XKeycodeToKeysym(IntPtr display, uint keycode, int index);
            [DllImport(LIBX11)]
            private static extern int XDisplayKeycodes(IntPtr display, out int minKeycode, out int maxKeycode);
            [DllImport(LIBX11)]
            private static extern IntPtr XGetKeyboardMapping(IntPtr display, uint firstKeycode, int keycodeCount, out int keysymsPerKeycode);
            [DllImport(LIBX11)]
            private static extern int XChangeKeyboardMapping(IntPtr display, int firstKeycode, int keysymsPerKeycode, UIntPtr[] keysyms, int numCodes);
            [DllImport(LIBX11)]
            private static extern int XFree(IntPtr data);
            [DllImport(LIBXTST)]
            private static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, bool isPress, UIntPtr delay);

            private const uint XK_Shift_L = 0xffe1;
            private const uint XK_Return = 0xff0d;
            private const uint XK_Tab = 0xff09;

            // How long borrowed key codes keep their characters after the text is typed
            private const int BORROWED_KEYCODE_HOLD_MS = 200;

            /// <summary>
            /// Presses the keys in list order and releases them in reverse order. Returns false when
            /// the display cannot be opened.
            /// </summary>
            public static bool SendKeys(List<Keys> keys)
            {
                string log = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
                IntPtr display = XOpenDisplay(IntPtr.Zero);
                if (display == IntPtr.Zero)
                {
                    DebugLog.TraceErr(String.Format("{0} XOpenDisplay error", log));
                    return false;
                }

                List<uint> pressed = new List<uint>();
                foreach (Keys key in keys)
                {
                    uint keycode = XKeysymToKeycode(display, new UIntPtr(KeyToKeysym(key)));
                    if (keycode == 0)
                    {
                        // A key the X keyboard map does not carry is left out.
                        DebugLog.TraceErr(String.Format("{0} No keycode for {1}", log, key));
                        continue;
                    }
                    XTestFakeKeyEvent(display, keycode, true, UIntPtr.Zero);
                    pressed.Add(keycode);
                }
                for (int i = pressed.Count - 1; i >= 0; i--)
                {
                    XTestFakeKeyEvent(display, pressed[i], false, UIntPtr.Zero);
                }

                XSync(display, false);
                XCloseDisplay(display);
                return true;
            }

            /// <summary>
            /// Types each character of text: CR LF and LF as Enter, TAB as Tab. A character on
            /// the shifted level of its key is typed with Shift. Characters the keyboard map lacks
            /// are given free key codes for the moment; those get their empty mapping back once
            /// the window has had time to read them. Returns false when the display cannot be
            /// opened.
            /// </summary>
            public static bool TypeText(string text)
            {
                string log = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
                IntPtr display = XOpenDisplay(IntPtr.Zero);
                if (display == IntPtr.Zero)
                {
                    DebugLog.TraceErr(String.Format("{0} XOpenDisplay error", log));
                    return false;
                }

                uint shiftKeycode = XKeysymToKeycode(display, new UIntPtr(XK_Shift_L));
                List<int> spareKeycodes = null;
                Dictionary<uint, uint> borrowedKeycodeOf = new Dictionary<uint, uint>();

                foreach (uint keysym in TextToKeysyms(text))
                {
                    uint keycode = XKeysymToKeycode(display, new UIntPtr(keysym));
                    bool shift = false;
                    if (borrowedKeycodeOf.ContainsKey(keysym))
                    {
                        keycode = borrowedKeycodeOf[keysym];
                    }
                    else if (keycode != 0)
                    {
                        if (XKeycodeToKeysym(display, keycode, 0).ToUInt64() == keysym)
                        {
                            shift = false;
                        }
                        else if (XKeycodeToKeysym(display, keycode, 1).ToUInt64() == keysym)
                        {
                            shift = true;
                        }
                        else
                        {
                            keycode = 0;
                        }
                    }
                    if (keycode == 0)
                    {
                        // One free key code per character, so a window that reads the mapping
                        // late still finds each character on its own key.
                        if (spareKeycodes == null)
                        {
                            spareKeycodes = FindSpareKeycodes(display);
                        }
                        if (spareKeycodes.Count <= 0)
                        {
                            DebugLog.TraceErr(String.Format("{0} No keycode for keysym 0x{1:X}", log, keysym));
                            continue;
                        }
                        keycode = (uint)spareKeycodes[0];
                        spareKeycodes.RemoveAt(0);
                        borrowedKeycodeOf[keysym] = keycode;
                        // The keysym on both levels, so it is typed as it is without Shift.
                        XChangeKeyboardMapping(display, (int)keycode, 2, new UIntPtr[] { new UIntPtr(keysym), new UIntPtr(keysym) }, 1);
                        XSync(display, false);
                    }

                    if (shift)
                    {
                        XTestFakeKeyEvent(display, shiftKeycode, true, UIntPtr.Zero);
                    }
                    XTestFakeKeyEvent(display, keycode, true, UIntPtr.Zero);
                    XTestFakeKeyEvent(display, keycode, false, UIntPtr.Zero);
                    if (shift)
                    {
                        XTestFakeKeyEvent(display, shiftKeycode, false, UIntPtr.Zero);
                    }
                }
                XSync(display, false);

                if (borrowedKeycodeOf.Count > 0)
                {
                    // Windows look a key up when they handle it, so the mapping stays a moment.
                    System.Threading.Thread.Sleep(BORROWED_KEYCODE_HOLD_MS);
                    foreach (uint keycode in borrowedKeycodeOf.Values)
                    {
                        XChangeKeyboardMapping(display, (int)keycode, 2, new UIntPtr[] { UIntPtr.Zero, UIntPtr.Zero }, 1);
                    }
                    XSync(display, false);
                }
                XCloseDisplay(display);
                return true;
            }

            /// <summary>
            /// Keysyms of the characters: Latin-1 characters are their own keysyms, other Unicode
            /// characters the 0x01000000 + code point keysyms; CR LF and LF give Return, TAB Tab.
            /// </summary>
            private static List<uint> TextToKeysyms(string text)
            {
                List<uint> keysyms = new List<uint>();
                for (int i = 0; i < text.Length; i++)
                {
                    if (text[i] == '\r')
                    {
                        // CR LF is one line break
                        if ((i + 1 < text.Length) && (text[i + 1] == '\n'))
                        {
                            continue;
                        }
                        keysyms.Add(XK_Return);
                    }
                    else if (text[i] == '\n')
                    {
                        keysyms.Add(XK_Return);
                    }
                    else if (text[i] == '\t')
                    {
                        keysyms.Add(XK_Tab);
                    }
                    else
                    {
                        int codePoint = text[i];
                        if (char.IsHighSurrogate(text[i]) && (i + 1 < text.Length) && char.IsLowSurrogate(text[i + 1]))
                        {
                            codePoint = char.ConvertToUtf32(text[i], text[i + 1]);
                            i++;
                        }
                        if ((codePoint >= 0x20 && codePoint <= 0x7e) || (codePoint >= 0xa0 && codePoint <= 0xff))
                        {
                            keysyms.Add((uint)codePoint);
                        }
                        else
                        {
                            keysyms.Add(0x01000000 | (uint)codePoint);
                        }
                    }
                }
                return keysyms;
            }

            /// <summary>
            /// The key codes that have no keysym at all, highest first.
            /// </summary>
            private static List<int> FindSpareKeycodes(IntPtr display)
            {
                List<int> spare = new List<int>();
                int minKeycode;
                int maxKeycode;
                int keysymsPerKeycode;
                XDisplayKeycodes(display, out minKeycode, out maxKeycode);
                IntPtr mapping = XGetKeyboardMapping(display, (uint)minKeycode, maxKeycode - minKeycode + 1, out keysymsPerKeycode);
                if (mapping == IntPtr.Zero)
                {
                    return spare;
                }
                for (int keycode = maxKeycode; keycode >= minKeycode; keycode--)
                {
                    bool empty = true;
                    for (int j = 0; j < keysymsPerKeycode; j++)
                    {
                        int offset = ((keycode - minKeycode) * keysymsPerKeycode + j) * IntPtr.Size;
                        if (Marshal.ReadIntPtr(mapping, offset) != IntPtr.Zero)
                        {
                            empty = false;
                            break;
                        }
                    }
                    if (empty)
                    {
                        spare.Add(keycode);
                    }
                }
                XFree(mapping);
                return spare;
            }

            /// <summary>
            /// X keysym of a key code as ShortcutEditorForm stores it (a Keys value); letters give
            /// the lower-case keysym, the key itself.
            /// </summary>
            private static uint KeyToKeysym(Keys key)
            {
                if (key >= Keys.A && key <= Keys.Z) return 0x61 + (uint)(key - Keys.A);
                if (key >= Keys.D0 && key <= Keys.D9) return 0x30 + (uint)(key - Keys.D0);
                if (key >= Keys.F1 && key <= Keys.F24) return 0xffbe + (uint)(key - Keys.F1);
                if (key >= Keys.NumPad0 && key <= Keys.NumPad9) return 0xffb0 + (uint)(key - Keys.NumPad0);
                switch (key)
                {
                    case Keys.Multiply: return 0xffaa;
                    case Keys.Add: return 0xffab;
                    case Keys.Separator: return 0xffac;
                    case Keys.Subtract: return 0xffad;
                    case Keys.Decimal: return 0xffae;
                    case Keys.Divide: return 0xffaf;
                    case Keys.Back: return 0xff08;
                    case Keys.Tab: return 0xff09;
                    case Keys.Return: return 0xff0d;
                    case Keys.Pause: return 0xff13;
                    case Keys.Capital: return 0xffe5;
                    case Keys.Escape: return 0xff1b;
                    case Keys.Space: return 0x20;
                    case Keys.PageUp: return 0xff55;
                    case Keys.PageDown: return 0xff56;
                    case Keys.End: return 0xff57;
                    case Keys.Home: return 0xff50;
                    case Keys.Left: return 0xff51;
                    case Keys.Up: return 0xff52;
                    case Keys.Right: return 0xff53;
                    case Keys.Down: return 0xff54;
                    case Keys.PrintScreen: return 0xff61;
                    case Keys.Insert: return 0xff63;
                    case Keys.Delete: return 0xffff;
                    case Keys.Apps: return 0xff67;
                    case Keys.NumLock: return 0xff7f;
                    case Keys.Scroll: return 0xff14;
                    case Keys.LWin: return 0xffeb;
                    case Keys.RWin: return 0xffec;
                    case Keys.ShiftKey:
                    case Keys.LShiftKey: return 0xffe1;
                    case Keys.RShiftKey: return 0xffe2;
                    case Keys.ControlKey:
                    case Keys.LControlKey: return 0xffe3;
                    case Keys.RControlKey: return 0xffe4;
                    case Keys.Menu:
                    case Keys.LMenu: return 0xffe9;
                    case Keys.RMenu: return 0xffea;
                    case Keys.Oem1: return 0x3b;        // ;
                    case Keys.Oemplus: return 0x3d;     // =
                    case Keys.Oemcomma: return 0x2c;    // ,
                    case Keys.OemMinus: return 0x2d;    // -
                    case Keys.OemPeriod: return 0x2e;   // .
                    case Keys.Oem2: return 0x2f;        // /
                    case Keys.Oem3: return 0x60;        // `
                    case Keys.Oem4: return 0x5b;        // [
                    case Keys.Oem5: return 0x5c;        // \
                    case Keys.Oem6: return 0x5d;        // ]
                    case Keys.Oem7: return 0x27;        // '
                    case Keys.Oem102: return 0x3c;      // key between left Shift and Z
                }
                return 0;
            }
        }
    }
}
