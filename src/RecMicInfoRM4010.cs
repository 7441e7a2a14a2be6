/*
 * Describes one recorder-microphone model for the configuration tool by filling in fields
 * inherited from RecMicInfo. It sets the device image and hit-mask image, a default user id, the
 * button type and mouse support. It also fills per-button drawing data, lists of supported button
 * and function ids, and two tables of default keyboard-mode assignments, one for Dragon and one
 * for Windows. The constructor sets the scalar fields first, then builds each collection through
 * private Reset methods. RecMicInfoRM4010N and RecMicInfoRM4015 derive from it and change only the
 * default user id.
 */
using System.Collections.Generic;
using System.Drawing;
using interop.SoltaRel;
using System.Drawing.Imaging;
using System.Windows.Forms;
using RecMicConfigurationTool.Properties;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// All of this model's state is set in the constructor, which the two derived models rely on:
    /// they run it first and then overwrite one field.
    /// </summary>
    class RecMicInfoRM4010 : RecMicInfo
    {
        /// <summary>
        /// Because of :base(), the RecMicInfo constructor finishes before any assignment here, so
        /// the values below replace whatever defaults it set.
        /// </summary>
        public RecMicInfoRM4010()
            :base()
        {
            this.generation = 2;
            // Both images come from the generated Properties.Resources class, and RecMicInfoRM4015
            // inherits this same image pair because it reuses this constructor unchanged.
            this.imgRecMic = Resources.RM4010_4015;
            this.imgHitMask = Resources.RM4010_4015_HitMask;
            // This value is the default user id for this model; each derived class overwrites it
            // after this constructor body returns.
            this.strDefaultUserId = "RM_4010P";

            // The mouse flag is set to true here, which matches the MOUSE_L, MOUSE_R and MOUSE_C
            // entries added in the tables below.
            this.buttonType = oaButtonType.OA_BUTTONTYPE_PUSH;
            this.mouseAvailable = true;

            // The two keyboard-mode methods add to lstKeyboardModeSettings_Dragon and
            // lstKeyboardModeSettings_Windows without creating them, so those lists must already
            // exist when this constructor body runs.
            this.ResetButtonDrawInfoDictionaries();
            this.ResetSupportedButtonIdList();
            this.ResetSupportedFunctionIdList();
            this.ResetKeyboardModeSettings_Dragon();
            this.ResetKeyboardModeSettings_Windows();
        }

        /// <summary>
        /// Builds a new dictionary keyed by button id, so calling this method again replaces the
        /// previous dictionary instead of adding to it.
        /// </summary>
        private void ResetButtonDrawInfoDictionaries()
        {
            this.dicButtonDrawInfo = new Dictionary<oaButtonID, ButtonDrawInfo>();

            // Each call passes the button id, a colour, a point, an image part and null; all
            // fifteen colours differ from one another, and the points are hard-coded coordinates,
            // for example REC at (62,122) sits directly above PLAY at (62,153).
            this.AddButtonDrawInfo(oaButtonID.OA_BUTTONID_REC, Color.FromArgb(0x22, 0xB1, 0x4C), new Point(62, 122), Resources.RecMic2Parts0034, null);
            this.AddButtonDrawInfo(oaButtonID.OA_BUTTONID_PLAY, Color.FromArgb(0, 162, 232), new Point(62, 153), Resources.RecMic2Parts0037, null);
            this.AddButtonDrawInfo(oaButtonID.OA_BUTTONID_NEW, Color.FromArgb(0x88, 0, 0x15), new Point(32, 104), Resources.RecMic2Parts0031, null);
            this.AddButtonDrawInfo(oaButtonID.OA_BUTTONID_INSERT, Color.FromArgb(0xA3, 0x49, 0xA4), new Point(90, 104), Resources.RecMic2Parts0033, null);
            this.AddButtonDrawInfo(oaButtonID.OA_BUTTONID_INDEX, Color.FromArgb(0xFF, 0x7F, 0x27), new Point(62, 104), Resources.RecMic2Parts0032, null);
            this.AddButtonDrawInfo(oaButtonID.OA_BUTTONID_REW, Color.FromArgb(0xED, 0x1C, 0x24), new Point(32, 127), Resources.RecMic2Parts0035, null);
            this.AddButtonDrawInfo(oaButtonID.OA_BUTTONID_FF, Color.FromArgb(112, 146, 190), new Point(90, 127), Resources.RecMic2Parts0036, null);
            // The three mouse buttons share one row at y=193, except MOUSE_C, which is placed at
            // (61,194), one unit lower and one unit to the left of the centre column used by REC
            // and PLAY.
            this.AddButtonDrawInfo(oaButtonID.OA_BUTTONID_MOUSE_L, Color.FromArgb(0x99, 0xD9, 0xEA), new Point(32, 193), Resources.RecMic2Parts0048, null);
            this.AddButtonDrawInfo(oaButtonID.OA_BUTTONID_MOUSE_R, Color.FromArgb(0xB5, 0xE6, 0x1D), new Point(91, 193), Resources.RecMic2Parts0050, null);
            this.AddButtonDrawInfo(oaButtonID.OA_BUTTONID_MOUSE_C, Color.FromArgb(0x00, 0x00, 0x00), new Point(61, 194), Resources.RecMic2Parts0049, null);
            this.AddButtonDrawInfo(oaButtonID.OA_BUTTONID_FUNC_A, Color.FromArgb(0xFF, 0xC9, 0x0E), new Point(32, 224), Resources.RecMic2Parts0042, null);
            this.AddButtonDrawInfo(oaButtonID.OA_BUTTONID_FUNC_B, Color.FromArgb(0xFF, 0xAE, 0xC9), new Point(32, 241), Resources.RecMic2Parts0044, null);
            this.AddButtonDrawInfo(oaButtonID.OA_BUTTONID_FUNC_C, Color.FromArgb(0xB9, 0x7A, 0x57), new Point(90, 224), Resources.RecMic2Parts0043, null);
            this.AddButtonDrawInfo(oaButtonID.OA_BUTTONID_FUNC_D, Color.FromArgb(0x00, 0xFF, 0xFF), new Point(90, 241), Resources.RecMic2Parts0045, null);
            // FUNC_E is the only entry outside the x=32..91 band used by every other button, at
            // x=169.
            this.AddButtonDrawInfo(oaButtonID.OA_BUTTONID_FUNC_E, Color.FromArgb(0xFF, 0x00, 0xFF), new Point(169, 209), Resources.RecMic2Parts0041, null);
        }

        /// <summary>
        /// Lists the same fifteen button ids that received draw information above, in a different
        /// order; the list is recreated on each call.
        /// </summary>
        private void ResetSupportedButtonIdList()
        {
            this.lstSupportedButtonIds = new List<oaButtonID>();
            this.lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_NEW);
            this.lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_INSERT);
            this.lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_REC);
            this.lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_PLAY);
            this.lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_INDEX);
            this.lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_REW);
            this.lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_FF);
            this.lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_MOUSE_L);
            this.lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_MOUSE_R);
            this.lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_MOUSE_C);
            this.lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_FUNC_A);
            this.lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_FUNC_B);
            this.lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_FUNC_C);
            this.lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_FUNC_D);
            this.lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_FUNC_E);
        }

        /// <summary>
        /// Holds 21 ids. There is a function id for every button except MOUSE_C, plus volume down,
        /// volume up, mute, scroll up, scroll down, mouse wheel and disable, none of which has a
        /// dedicated button id here.
        /// </summary>
        private void ResetSupportedFunctionIdList()
        {
            this.lstSupportedFunctionIds = new List<oaFunctionID>();
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_NEW);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_INSERT);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_REC);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_PLAY);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_INDEX);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_REW);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_FF);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_VOLUMEDOWN);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_VOLUMEUP);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_MOUSE_L);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_MOUSE_R);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_MOUSE_WHEEL);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_FUNC_A);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_FUNC_B);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_FUNC_C);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_FUNC_D);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_FUNC_E);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_MUTE);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_SCROLLUP);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_SCROLLDOWN);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_DISABLE);
        }

        /// <summary>
        /// Adds one entry per button, fifteen in all, using three overloads of AddKeyboardSettings:
        /// a key form taking a modifier byte, key-code list and output method, a mouse-event form,
        /// and a form taking only the button id and 0; the third argument is 0 in every call.
        /// </summary>
        private void ResetKeyboardModeSettings_Dragon()
        {
            // One scratch list is reused for every key entry and cleared before each one, so codes
            // from the previous button do not carry over.
            List<int> lstKeyCode = new List<int>();

            lstKeyCode.Clear();
            lstKeyCode.Add(0x09);   // VK_TAB
            // Modifiers are oaModifierKey flags cast to byte, the type this overload takes; every
            // key entry in the Dragon table uses the LONG output method.
            this.AddKeyboardSettings(lstKeyboardModeSettings_Dragon, oaButtonID.OA_BUTTONID_NEW, 0,
                                    (byte)(oaModifierKey.OA_MODIFIER_KEY_LEFT_CTRL), lstKeyCode, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCode.Clear();
            lstKeyCode.Add(0x09);   // VK_TAB
            this.AddKeyboardSettings(lstKeyboardModeSettings_Dragon, oaButtonID.OA_BUTTONID_INSERT, 0,
                                        (byte)(oaModifierKey.OA_MODIFIER_KEY_NONE), lstKeyCode, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCode.Clear();
            lstKeyCode.Add(0x6B);   // VK_ADD
            this.AddKeyboardSettings(lstKeyboardModeSettings_Dragon, oaButtonID.OA_BUTTONID_REC, 0,
                                    (byte)(oaModifierKey.OA_MODIFIER_KEY_NONE), lstKeyCode, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCode.Clear();
            lstKeyCode.Add(0x0D);   // VK_RETURN
            this.AddKeyboardSettings(lstKeyboardModeSettings_Dragon, oaButtonID.OA_BUTTONID_PLAY, 0,
                                    (byte)(oaModifierKey.OA_MODIFIER_KEY_NONE), lstKeyCode, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCode.Clear();
            lstKeyCode.Add(0x44);   // VK_KEY_D
            // Several modifiers are combined with bitwise OR before the cast, so INDEX is
            // configured with Ctrl and Shift together plus the D key.
            this.AddKeyboardSettings(lstKeyboardModeSettings_Dragon, oaButtonID.OA_BUTTONID_INDEX, 0,
                                        (byte)(oaModifierKey.OA_MODIFIER_KEY_LEFT_CTRL | oaModifierKey.OA_MODIFIER_KEY_LEFT_SHIFT), lstKeyCode, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCode.Clear();
            // REW, FF, INDEX and FUNC_B all share the Ctrl+Shift pair and differ only in their key
            // code.
            lstKeyCode.Add(0x25);   // VK_LEFT(-)
            this.AddKeyboardSettings(lstKeyboardModeSettings_Dragon, oaButtonID.OA_BUTTONID_REW, 0,
                                        (byte)(oaModifierKey.OA_MODIFIER_KEY_LEFT_CTRL | oaModifierKey.OA_MODIFIER_KEY_LEFT_SHIFT), lstKeyCode, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCode.Clear();
            lstKeyCode.Add(0x4E);   // VK_KEY_N
            this.AddKeyboardSettings(lstKeyboardModeSettings_Dragon, oaButtonID.OA_BUTTONID_FF, 0,
                                        (byte)(oaModifierKey.OA_MODIFIER_KEY_LEFT_CTRL | oaModifierKey.OA_MODIFIER_KEY_LEFT_SHIFT), lstKeyCode, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            // Mouse buttons use the overload taking an oaMouseEvent instead of key codes, so
            // lstKeyCode is left alone here and cleared again before the next key entry.
            this.AddKeyboardSettings(lstKeyboardModeSettings_Dragon, oaButtonID.OA_BUTTONID_MOUSE_L, 0,
                                        oaMouseEvent.OA_MOUSE_EVENT_LEFT);
            this.AddKeyboardSettings(lstKeyboardModeSettings_Dragon, oaButtonID.OA_BUTTONID_MOUSE_R, 0,
                                        oaMouseEvent.OA_MOUSE_EVENT_RIGHT);
            // MOUSE_C is given the LEFT mouse event, the same as MOUSE_L, and the Windows table
            // does the same.
            this.AddKeyboardSettings(lstKeyboardModeSettings_Dragon, oaButtonID.OA_BUTTONID_MOUSE_C, 0,
                                        oaMouseEvent.OA_MOUSE_EVENT_LEFT);
            // FUNC_A gets an empty key list with only LEFT_SHIFT, so its entry holds a modifier
            // and no key code; FUNC_C below is built the same way with LEFT_CTRL.
            lstKeyCode.Clear();
            this.AddKeyboardSettings(lstKeyboardModeSettings_Dragon, oaButtonID.OA_BUTTONID_FUNC_A, 0,
                                    (byte)(oaModifierKey.OA_MODIFIER_KEY_LEFT_SHIFT), lstKeyCode, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCode.Clear();
            lstKeyCode.Add(0x54);   // VK_KEY_T
            this.AddKeyboardSettings(lstKeyboardModeSettings_Dragon, oaButtonID.OA_BUTTONID_FUNC_B, 0,
                                        (byte)(oaModifierKey.OA_MODIFIER_KEY_LEFT_CTRL | oaModifierKey.OA_MODIFIER_KEY_LEFT_SHIFT), lstKeyCode, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCode.Clear();
            this.AddKeyboardSettings(lstKeyboardModeSettings_Dragon, oaButtonID.OA_BUTTONID_FUNC_C, 0,
                                        (byte)(oaModifierKey.OA_MODIFIER_KEY_LEFT_CTRL), lstKeyCode, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            // FUNC_D uses the overload with only the button id and 0, so no key, modifier or mouse
            // event is passed for it in the Dragon table.
            this.AddKeyboardSettings(lstKeyboardModeSettings_Dragon, oaButtonID.OA_BUTTONID_FUNC_D, 0);
            // FUNC_E maps to the LEFT mouse event here, as it does in the Windows table.
            this.AddKeyboardSettings(lstKeyboardModeSettings_Dragon, oaButtonID.OA_BUTTONID_FUNC_E, 0,
                                        oaMouseEvent.OA_MOUSE_EVENT_LEFT);
        }

        /// <summary>
        /// Covers the same fifteen buttons in the same order with the same overloads as the Dragon
        /// table but with different keys; here FUNC_D gets a key entry, and REC is the entry with
        /// an empty key list.
        /// </summary>
        private void ResetKeyboardModeSettings_Windows()
        {
            List<int> lstKeyCode = new List<int>();

            lstKeyCode.Clear();
            lstKeyCode.Add(0x25);   // VK_LEFT(←)
            // NEW and INSERT pair LEFT_SHIFT with the left and right arrows, while REW and FF
            // below pair the same two arrows with Ctrl+Shift, so four buttons share two keys and
            // differ only by modifiers.
            this.AddKeyboardSettings(lstKeyboardModeSettings_Windows, oaButtonID.OA_BUTTONID_NEW, 0,
                                    (byte)(oaModifierKey.OA_MODIFIER_KEY_LEFT_SHIFT), lstKeyCode, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCode.Clear();
            lstKeyCode.Add(0x27);   // VK_RIGHT
            this.AddKeyboardSettings(lstKeyboardModeSettings_Windows, oaButtonID.OA_BUTTONID_INSERT, 0,
                                        (byte)(oaModifierKey.OA_MODIFIER_KEY_LEFT_SHIFT), lstKeyCode, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCode.Clear();
            // REC is the only entry in either table with the DOUBLE output method, and it combines
            // LEFT_GUI with LEFT_SHIFT over an empty key list.
            this.AddKeyboardSettings(lstKeyboardModeSettings_Windows, oaButtonID.OA_BUTTONID_REC, 0,
                                    (byte)(oaModifierKey.OA_MODIFIER_KEY_LEFT_GUI | oaModifierKey.OA_MODIFIER_KEY_LEFT_SHIFT), lstKeyCode, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_DOUBLE);
            lstKeyCode.Clear();
            lstKeyCode.Add(0x0D);   // VK_RETURN
            // PLAY is configured the same way in both tables: Return with no modifier.
            this.AddKeyboardSettings(lstKeyboardModeSettings_Windows, oaButtonID.OA_BUTTONID_PLAY, 0,
                                        (byte)(oaModifierKey.OA_MODIFIER_KEY_NONE), lstKeyCode, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCode.Clear();
            lstKeyCode.Add(0x09);   // VK_TAB
            // INDEX here uses Tab with no modifier, the same setting INSERT has in the Dragon
            // table.
            this.AddKeyboardSettings(lstKeyboardModeSettings_Windows, oaButtonID.OA_BUTTONID_INDEX, 0,
                                    (byte)(oaModifierKey.OA_MODIFIER_KEY_NONE), lstKeyCode, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCode.Clear();
            lstKeyCode.Add(0x25);   // VK_LEFT(-)
            this.AddKeyboardSettings(lstKeyboardModeSettings_Windows, oaButtonID.OA_BUTTONID_REW, 0,
                                    (byte)(oaModifierKey.OA_MODIFIER_KEY_LEFT_CTRL | oaModifierKey.OA_MODIFIER_KEY_LEFT_SHIFT), lstKeyCode, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCode.Clear();
            lstKeyCode.Add(0x27);   // VK_RIGHT(+)
            this.AddKeyboardSettings(lstKeyboardModeSettings_Windows, oaButtonID.OA_BUTTONID_FF, 0,
                                        (byte)(oaModifierKey.OA_MODIFIER_KEY_LEFT_CTRL | oaModifierKey.OA_MODIFIER_KEY_LEFT_SHIFT), lstKeyCode, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            this.AddKeyboardSettings(lstKeyboardModeSettings_Windows, oaButtonID.OA_BUTTONID_MOUSE_L, 0,
                                        oaMouseEvent.OA_MOUSE_EVENT_LEFT);
            this.AddKeyboardSettings(lstKeyboardModeSettings_Windows, oaButtonID.OA_BUTTONID_MOUSE_R, 0,
                                        oaMouseEvent.OA_MOUSE_EVENT_RIGHT);
            this.AddKeyboardSettings(lstKeyboardModeSettings_Windows, oaButtonID.OA_BUTTONID_MOUSE_C, 0,
                                        oaMouseEvent.OA_MOUSE_EVENT_LEFT);
            lstKeyCode.Clear();
            // FUNC_A and FUNC_C both use LEFT_SHIFT in this table, with C and V respectively.
            lstKeyCode.Add(0x43);   // VK_KEY_C
            this.AddKeyboardSettings(lstKeyboardModeSettings_Windows, oaButtonID.OA_BUTTONID_FUNC_A, 0,
                                    (byte)(oaModifierKey.OA_MODIFIER_KEY_LEFT_SHIFT), lstKeyCode, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCode.Clear();
            lstKeyCode.Add(0x26);   // VK_UP
            // LEFT_GUI appears only in this table, on REC and FUNC_B.
            this.AddKeyboardSettings(lstKeyboardModeSettings_Windows, oaButtonID.OA_BUTTONID_FUNC_B, 0,
                                        (byte)(oaModifierKey.OA_MODIFIER_KEY_LEFT_GUI), lstKeyCode, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCode.Clear();
            lstKeyCode.Add(0x56);   // VK_KEY_V
            this.AddKeyboardSettings(lstKeyboardModeSettings_Windows, oaButtonID.OA_BUTTONID_FUNC_C, 0,
                                        (byte)(oaModifierKey.OA_MODIFIER_KEY_LEFT_SHIFT), lstKeyCode, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCode.Clear();
            lstKeyCode.Add(0x73);   // VK_F4
            // FUNC_D pairs LEFT_ALT with F4, and it is the only Alt entry in either table.
            this.AddKeyboardSettings(lstKeyboardModeSettings_Windows, oaButtonID.OA_BUTTONID_FUNC_D, 0,
                                        (byte)(oaModifierKey.OA_MODIFIER_KEY_LEFT_ALT), lstKeyCode, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            // The mouse-event entries for MOUSE_L, MOUSE_R, MOUSE_C and FUNC_E are the same as in
            // the Dragon table.
            this.AddKeyboardSettings(lstKeyboardModeSettings_Windows, oaButtonID.OA_BUTTONID_FUNC_E, 0,
                                        oaMouseEvent.OA_MOUSE_EVENT_LEFT);
        }
    }

}
