using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// Text step: types the stored text into the application in front, character by character.
    /// </summary>
    class TextCmd : BaseCmd
    {
        static readonly string className = "TextCmd";

        public TextCmd(ProfileTextCommand profile)
        {
            this.profile = new ProfileTextCommand();
            this.profile.Copy(profile);
        }

        public override bool ExecuteButtonEvent(BaseCmd.ButtonEvent buttonEvent, bool slider)
        {
            DebugLog.TraceDbg(String.Format("({0}:{1}) buttonEvent: {2}, slider: {3}", className, MethodBase.GetCurrentMethod().Name, buttonEvent, slider));
            // Every button event types the whole text, push or release alike, and the slider flag
            // does not change what is typed.
            return TypeText(((ProfileTextCommand)this.profile).text);
        }

        public override bool ExecuteMotionEvent()
        {
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            return TypeText(((ProfileTextCommand)this.profile).text);
        }

        public override string GetTypeString()
        {
            return Localize.GetString("IDS_ECD_Type_Item_Text");
        }

        public override string GetValueString()
        {
            return ((ProfileTextCommand)this.profile).text;
        }

        /// <summary>
        /// Types the text: CR LF, CR and LF as Enter, TAB as Tab, every other UTF-16 unit as a
        /// character (KEYEVENTF_UNICODE).
        /// </summary>
        private bool TypeText(string text)
        {
            List<Win32API.INPUT> inputs = new List<Win32API.INPUT>();
            for (int i = 0; i < text.Length; i++)
            {
                // CR LF is one line break
                if ((text[i] == '\r') && (i + 1 < text.Length) && (text[i + 1] == '\n'))
                {
                    // The LF that follows sends the single Enter, so "a\r\nb" becomes a, Enter, b,
                    // which is six inputs. A lone CR, or a CR at the very end, still sends Enter.
                    continue;
                }

                ushort virtualKey = 0;
                uint flags = Win32API.KEYEVENTF_UNICODE;
                if ((text[i] == '\r') || (text[i] == '\n'))
                {
                    virtualKey = (ushort)Keys.Return;
                    // Enter and Tab go as real virtual keys (flags 0), not as Unicode characters.
                    flags = 0;
                }
                else if (text[i] == '\t')
                {
                    virtualKey = (ushort)Keys.Tab;
                    flags = 0;
                }
                // A Unicode event carries the UTF-16 unit in wScan with wVk 0. A character outside
                // the BMP goes as its two surrogate units, one down/up pair each.
                ushort scan = (flags == 0) ? (ushort)0 : text[i];
                inputs.Add(ShortcutCmd.KeyInput(virtualKey, scan, flags));
                // The key-up keeps the down's flags, so a Unicode down is matched by a Unicode up.
                inputs.Add(ShortcutCmd.KeyInput(virtualKey, scan, flags | Win32API.KEYEVENTF_KEYUP));
            }
            // All inputs go in one batch, two per typed unit: "abc" gives six.
            return ShortcutCmd.SendInputs(inputs);
        }
    }
}
