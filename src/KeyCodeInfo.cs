using System.Collections.Generic;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// Names of the keys a shortcut can hold, as printed on the keys of a US keyboard, and which
    /// key codes are OEM (punctuation) keys or cannot be captured.
    /// </summary>
    internal class KeyCodeInfo
    {
        private static KeyCodeInfo instance = new KeyCodeInfo();

        private Dictionary<Keys, string> keyNames = new Dictionary<Keys, string>();
        private Dictionary<Keys, string> oemKeyNames = new Dictionary<Keys, string>();

        private KeyCodeInfo()
        {
            for (Keys key = Keys.A; key <= Keys.Z; key++)
            {
                keyNames.Add(key, key.ToString());
            }
            for (Keys key = Keys.D0; key <= Keys.D9; key++)
            {
                keyNames.Add(key, (key - Keys.D0).ToString());
            }
            for (Keys key = Keys.F1; key <= Keys.F24; key++)
            {
                keyNames.Add(key, key.ToString());
            }
            for (Keys key = Keys.NumPad0; key <= Keys.NumPad9; key++)
            {
                keyNames.Add(key, "Num " + (key - Keys.NumPad0).ToString());
            }
            keyNames.Add(Keys.Multiply, "Num *");
            keyNames.Add(Keys.Add, "Num +");
            keyNames.Add(Keys.Subtract, "Num -");
            keyNames.Add(Keys.Decimal, "Num .");
            keyNames.Add(Keys.Divide, "Num /");

            keyNames.Add(Keys.Back, "Backspace");
            keyNames.Add(Keys.Tab, "Tab");
            keyNames.Add(Keys.Return, "Enter");
            keyNames.Add(Keys.Pause, "Pause");
            keyNames.Add(Keys.Capital, "Caps Lock");
            keyNames.Add(Keys.Escape, "Esc");
            keyNames.Add(Keys.Space, "Space");
            keyNames.Add(Keys.PageUp, "Page Up");
            keyNames.Add(Keys.PageDown, "Page Down");
            keyNames.Add(Keys.End, "End");
            keyNames.Add(Keys.Home, "Home");
            keyNames.Add(Keys.Left, "Left");
            keyNames.Add(Keys.Up, "Up");
            keyNames.Add(Keys.Right, "Right");
            keyNames.Add(Keys.Down, "Down");
            keyNames.Add(Keys.PrintScreen, "Print Screen");
            keyNames.Add(Keys.Insert, "Insert");
            keyNames.Add(Keys.Delete, "Delete");
            keyNames.Add(Keys.Apps, "Application");
            keyNames.Add(Keys.NumLock, "Num Lock");
            keyNames.Add(Keys.Scroll, "Scroll Lock");
            keyNames.Add(Keys.LWin, "Left Windows");
            keyNames.Add(Keys.RWin, "Right Windows");
            keyNames.Add(Keys.LShiftKey, "Left Shift");
            keyNames.Add(Keys.RShiftKey, "Right Shift");
            keyNames.Add(Keys.LControlKey, "Left Ctrl");
            keyNames.Add(Keys.RControlKey, "Right Ctrl");
            keyNames.Add(Keys.LMenu, "Left Alt");
            keyNames.Add(Keys.RMenu, "Right Alt");

            oemKeyNames.Add(Keys.Oem1, ";");
            oemKeyNames.Add(Keys.Oemplus, "=");
            oemKeyNames.Add(Keys.Oemcomma, ",");
            oemKeyNames.Add(Keys.OemMinus, "-");
            oemKeyNames.Add(Keys.OemPeriod, ".");
            oemKeyNames.Add(Keys.Oem2, "/");
            oemKeyNames.Add(Keys.Oem3, "`");
            oemKeyNames.Add(Keys.Oem4, "[");
            oemKeyNames.Add(Keys.Oem5, "\\");
            oemKeyNames.Add(Keys.Oem6, "]");
            oemKeyNames.Add(Keys.Oem7, "'");
            oemKeyNames.Add(Keys.Oem102, "\\");
        }

        public static KeyCodeInfo GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// The key's name; for an OEM key the character on it (callers put it in brackets). A key
        /// code without a name is shown by its Keys name or number.
        /// </summary>
        public string GetKeyName(Keys keyCode)
        {
            string name;
            if (keyNames.TryGetValue(keyCode, out name) || oemKeyNames.TryGetValue(keyCode, out name))
            {
                return name;
            }
            return keyCode.ToString();
        }

        public bool IsOemKeyCode(Keys keyCode)
        {
            return oemKeyNames.ContainsKey(keyCode);
        }

        /// <summary>
        /// True for a key code that cannot go into a shortcut: one without a key name here, and
        /// Pause, which switches key capture on and off.
        /// </summary>
        public bool IsInvalidKeyCode(Keys keyCode)
        {
            if (keyCode == Keys.Pause)
            {
                return true;
            }
            return !keyNames.ContainsKey(keyCode) && !oemKeyNames.ContainsKey(keyCode);
        }
    }
}
