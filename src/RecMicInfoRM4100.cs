/*
 * Fills the inherited RecMicInfo fields with one device's fixed data. The constructor first sets
 * the plain values: generation 2, the device and hit-mask images, the default user ID, the slide
 * button type and mouseAvailable = false. It then fills five tables. A dictionary maps 16 button
 * IDs to a color, a position and images, and a list names the same 16 buttons as supported. A
 * second list names 20 supported function IDs. Two keyboard-mode tables, Dragon and Windows, get
 * one entry per button through AddKeyboardSettings.
 */
using System.Collections.Generic;
using System.Drawing;
using RecMicConfigurationTool.Properties;
using interop.SoltaRel;

namespace RecMicConfigurationTool
{
    //======================================================================
    class RecMicInfoRM4100 : RecMicInfo
    {
        /// <summary>
        /// The draw-info and ID-list resets each assign a new collection, so calling them again
        /// starts from empty. The two keyboard resets never assign lstKeyboardModeSettings_Dragon
        /// or lstKeyboardModeSettings_Windows, so they add to whatever those inherited collections
        /// already hold.
        /// </summary>
        public RecMicInfoRM4100()
        {
            this.generation = 2;
            this.imgRecMic = Resources.RM4100;
            this.imgHitMask = Resources.RM4100_HitMask;
            this.strDefaultUserId = "RM_4100S";
            this.buttonType = oaButtonType.OA_BUTTONTYPE_SLIDE;
            this.mouseAvailable = false;
            ResetButtonDrawInfoDictionaries();
            ResetSupportedButtonIdList();
            ResetSupportedFunctionIdList();
            ResetKeyboardModeSettings_Dragon();
            ResetKeyboardModeSettings_Windows();
        }

        //----------------------------------------------------------------------
        private void ResetButtonDrawInfoDictionaries()
        {
            // Each call passes a button ID, a color, a Point and two images. The 16 colors are all
            // different from one another, and FUNC_G is the only one that is black (0, 0, 0).
            this.dicButtonDrawInfo = new Dictionary<oaButtonID, ButtonDrawInfo>();
            // REC, STOP, PLAY and REV share the point (62, 94) and are the only entries that pass
            // a second image; every other entry passes null in that place.
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_REC,       Color.FromArgb( 63,  72, 204), new Point( 62,  94), Resources.RecMic2Parts0060, Resources.RecMic2Parts0056);
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_STOP,      Color.FromArgb(  0, 162, 232), new Point( 62,  94), Resources.RecMic2Parts0059, Resources.RecMic2Parts0055);
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_PLAY,      Color.FromArgb( 34, 177,  76), new Point( 62,  94), Resources.RecMic2Parts0058, Resources.RecMic2Parts0054);
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_REV,       Color.FromArgb(255, 127,  39), new Point( 62,  94), Resources.RecMic2Parts0057, Resources.RecMic2Parts0053);
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_NEW,       Color.FromArgb(136,   0,  21), new Point( 32, 104), Resources.RecMic2Parts0031, null);
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_INSERT,    Color.FromArgb(163,  73, 164), new Point( 90, 104), Resources.RecMic2Parts0033, null);
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_INDEX,     Color.FromArgb(237,  28,  36), new Point( 32, 127), Resources.RecMic2Parts0061, null);
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_FF,        Color.FromArgb(112, 146, 190), new Point( 90, 127), Resources.RecMic2Parts0036, null);
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_FUNC_F,    Color.FromArgb(153, 217, 234), new Point( 32, 193), Resources.RecMic2Parts0038, null);
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_FUNC_G,    Color.FromArgb(  0,   0,   0), new Point( 61, 194), Resources.RecMic2Parts0039, null);
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_FUNC_H,    Color.FromArgb(181, 230,  29), new Point( 91, 193), Resources.RecMic2Parts0040, null);
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_FUNC_A,    Color.FromArgb(255, 201,  14), new Point( 32, 224), Resources.RecMic2Parts0042, null);
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_FUNC_B,    Color.FromArgb(255, 174, 201), new Point( 32, 241), Resources.RecMic2Parts0044, null);
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_FUNC_C,    Color.FromArgb(185, 122,  87), new Point( 90, 224), Resources.RecMic2Parts0043, null);
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_FUNC_D,    Color.FromArgb(  0, 255, 255), new Point( 90, 241), Resources.RecMic2Parts0045, null);
            // FUNC_E is placed at x = 169, while every other entry in this dictionary has an x
            // value between 32 and 91.
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_FUNC_E,    Color.FromArgb(255,   0, 255), new Point(169, 209), Resources.RecMic2Parts0041, null);
        }

        //----------------------------------------------------------------------
        private void ResetSupportedButtonIdList()
        {
            // Holds the same 16 button IDs that the draw-info dictionary has, but in a different
            // order: NEW and INSERT come first, then the transport buttons, and FUNC_E is added
            // last, after FUNC_H.
            this.lstSupportedButtonIds = new List<oaButtonID>();
            this.lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_NEW);
            this.lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_INSERT);
            this.lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_REC);
            this.lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_STOP);
            this.lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_PLAY);
            this.lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_REV);
            this.lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_INDEX);
            this.lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_FF);
            this.lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_FUNC_A);
            this.lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_FUNC_B);
            this.lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_FUNC_C);
            this.lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_FUNC_D);
            this.lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_FUNC_F);
            this.lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_FUNC_G);
            this.lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_FUNC_H);
            this.lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_FUNC_E);
        }

        //----------------------------------------------------------------------
        private void ResetSupportedFunctionIdList()
        {
            // Holds 20 function IDs: one matching each of the 16 buttons, plus VOLUMEDOWN,
            // VOLUMEUP, MUTE and DISABLE, which have no button of the same name in this file.
            this.lstSupportedFunctionIds = new List<oaFunctionID>();
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_NEW);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_INSERT);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_REC);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_STOP);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_PLAY);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_REV);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_INDEX);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_FF);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_VOLUMEDOWN);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_VOLUMEUP);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_FUNC_A);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_FUNC_B);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_FUNC_C);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_FUNC_D);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_FUNC_F);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_FUNC_G);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_FUNC_H);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_FUNC_E);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_MUTE);
            this.lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_DISABLE);
        }

        //----------------------------------------------------------------------
        private void ResetKeyboardModeSettings_Dragon()
        {
            // One list instance is reused for every full-form call: it is cleared, refilled with
            // zero or one virtual-key code, and passed again. An entry that takes no key, such as
            // FUNC_A or FUNC_C, receives the list just after Clear with nothing added.
            List<int> lstKeyCodes = new List<int>();

            lstKeyCodes.Clear();
            lstKeyCodes.Add(0x09);  //VK_TAB
            AddKeyboardSettings(lstKeyboardModeSettings_Dragon, oaButtonID.OA_BUTTONID_NEW, 0x00, 0x02, lstKeyCodes, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCodes.Clear();
            lstKeyCodes.Add(0x09);  //VK_TAB
            AddKeyboardSettings(lstKeyboardModeSettings_Dragon, oaButtonID.OA_BUTTONID_INSERT, 0x00, 0x00, lstKeyCodes, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCodes.Clear();
            lstKeyCodes.Add(0x6B);  //VK_ADD (numeric keypad)
            // REC is the only Dragon entry that uses OA_SIGNAL_OUTPUT_METHOD_DOUBLE; every other
            // full-form call here uses LONG. REC, STOP, PLAY, REV and INDEX pass 0x01 as the third
            // argument, and all other buttons pass 0x00.
            AddKeyboardSettings(lstKeyboardModeSettings_Dragon, oaButtonID.OA_BUTTONID_REC,  0x01, 0x00, lstKeyCodes, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_DOUBLE);
            // STOP, PLAY and REV use the three-argument overload, which passes no key list, no
            // fourth value and no output method. Whatever they receive in place of those values is
            // decided by that overload.
            AddKeyboardSettings(lstKeyboardModeSettings_Dragon, oaButtonID.OA_BUTTONID_STOP, 0x01);
            AddKeyboardSettings(lstKeyboardModeSettings_Dragon, oaButtonID.OA_BUTTONID_PLAY, 0x01);
            AddKeyboardSettings(lstKeyboardModeSettings_Dragon, oaButtonID.OA_BUTTONID_REV,  0x01);
            lstKeyCodes.Clear();
            lstKeyCodes.Add(0x25);  //VK_LEFT
            AddKeyboardSettings(lstKeyboardModeSettings_Dragon, oaButtonID.OA_BUTTONID_INDEX, 0x01, 0x03, lstKeyCodes, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCodes.Clear();
            lstKeyCodes.Add(0x4E);  //VK_N
            AddKeyboardSettings(lstKeyboardModeSettings_Dragon, oaButtonID.OA_BUTTONID_FF, 0x00, 0x03, lstKeyCodes, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCodes.Clear();
            // FUNC_A gets the just-cleared, empty list with 0x01 as the fourth value; FUNC_C below
            // does the same with 0x02.
            AddKeyboardSettings(lstKeyboardModeSettings_Dragon, oaButtonID.OA_BUTTONID_FUNC_A, 0x00, 0x01, lstKeyCodes, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCodes.Clear();
            lstKeyCodes.Add(0x54);  //VK_T
            // FUNC_B and FUNC_G both send VK_T with 0x00 and 0x03, so in Dragon mode their two
            // entries differ only in the button ID.
            AddKeyboardSettings(lstKeyboardModeSettings_Dragon, oaButtonID.OA_BUTTONID_FUNC_B, 0x00, 0x03, lstKeyCodes, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCodes.Clear();
            AddKeyboardSettings(lstKeyboardModeSettings_Dragon, oaButtonID.OA_BUTTONID_FUNC_C, 0x00, 0x02, lstKeyCodes, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            // FUNC_D and FUNC_E take the short overload in Dragon mode, with the same 0x00
            // argument.
            AddKeyboardSettings(lstKeyboardModeSettings_Dragon, oaButtonID.OA_BUTTONID_FUNC_D, 0x00);
            AddKeyboardSettings(lstKeyboardModeSettings_Dragon, oaButtonID.OA_BUTTONID_FUNC_E, 0x00);
            lstKeyCodes.Clear();
            lstKeyCodes.Add(0x44);  //VK_D
            AddKeyboardSettings(lstKeyboardModeSettings_Dragon, oaButtonID.OA_BUTTONID_FUNC_F, 0x00, 0x03, lstKeyCodes, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCodes.Clear();
            lstKeyCodes.Add(0x54);  //VK_T
            AddKeyboardSettings(lstKeyboardModeSettings_Dragon, oaButtonID.OA_BUTTONID_FUNC_G, 0x00, 0x03, lstKeyCodes, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCodes.Clear();
            lstKeyCodes.Add(0x48);  //VK_H
            // Each of the 16 buttons in lstSupportedButtonIds gets exactly one call in this
            // method, and the Windows method likewise calls once for each of them.
            AddKeyboardSettings(lstKeyboardModeSettings_Dragon, oaButtonID.OA_BUTTONID_FUNC_H, 0x00, 0x03, lstKeyCodes, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
        }

        //----------------------------------------------------------------------
        private void ResetKeyboardModeSettings_Windows()
        {
            // Uses the same pattern as the Dragon method: a single key-code list is cleared and
            // refilled before each full-form call.
            List<int> lstKeyCodes = new List<int>();

            lstKeyCodes.Clear();
            lstKeyCodes.Add(0x25);  //VK_LEFT
            // NEW and INDEX both send VK_LEFT, one with 0x00 and 0x01, the other with 0x01 and
            // 0x03. INSERT and FF both send VK_RIGHT and differ only in the fourth value, 0x01 for
            // INSERT and 0x03 for FF.
            AddKeyboardSettings(lstKeyboardModeSettings_Windows, oaButtonID.OA_BUTTONID_NEW, 0x00, 0x01, lstKeyCodes, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCodes.Clear();
            lstKeyCodes.Add(0x27);  //VK_RIGHT
            AddKeyboardSettings(lstKeyboardModeSettings_Windows, oaButtonID.OA_BUTTONID_INSERT, 0x00, 0x01, lstKeyCodes, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCodes.Clear();
            // REC is again the only DOUBLE entry. Here it passes an empty key list with 0x09,
            // whereas the Dragon table gives it VK_ADD with 0x00.
            AddKeyboardSettings(lstKeyboardModeSettings_Windows, oaButtonID.OA_BUTTONID_REC,  0x01, 0x09, lstKeyCodes, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_DOUBLE);
            // STOP, PLAY and REV use the same short-overload calls here as in the Dragon table,
            // each with 0x01.
            AddKeyboardSettings(lstKeyboardModeSettings_Windows, oaButtonID.OA_BUTTONID_STOP, 0x01);
            AddKeyboardSettings(lstKeyboardModeSettings_Windows, oaButtonID.OA_BUTTONID_PLAY, 0x01);
            AddKeyboardSettings(lstKeyboardModeSettings_Windows, oaButtonID.OA_BUTTONID_REV,  0x01);
            lstKeyCodes.Clear();
            lstKeyCodes.Add(0x25);  //VK_LEFT
            AddKeyboardSettings(lstKeyboardModeSettings_Windows, oaButtonID.OA_BUTTONID_INDEX, 0x01, 0x03, lstKeyCodes, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCodes.Clear();
            lstKeyCodes.Add(0x27);  //VK_RIGHT
            AddKeyboardSettings(lstKeyboardModeSettings_Windows, oaButtonID.OA_BUTTONID_FF, 0x00, 0x03, lstKeyCodes, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCodes.Clear();
            lstKeyCodes.Add(0x43);  //VK_C
            // FUNC_A and FUNC_G both send VK_C, but with 0x01 and 0x08 as the fourth value.
            AddKeyboardSettings(lstKeyboardModeSettings_Windows, oaButtonID.OA_BUTTONID_FUNC_A, 0x00, 0x01, lstKeyCodes, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCodes.Clear();
            lstKeyCodes.Add(0x26);  //VK_UP
            // FUNC_B sends VK_UP with 0x08, the same fourth value that FUNC_G uses.
            AddKeyboardSettings(lstKeyboardModeSettings_Windows, oaButtonID.OA_BUTTONID_FUNC_B, 0x00, 0x08, lstKeyCodes, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCodes.Clear();
            lstKeyCodes.Add(0x56);  //VK_V
            AddKeyboardSettings(lstKeyboardModeSettings_Windows, oaButtonID.OA_BUTTONID_FUNC_C, 0x00, 0x01, lstKeyCodes, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCodes.Clear();
            lstKeyCodes.Add(0x73);  //VK_F4
            AddKeyboardSettings(lstKeyboardModeSettings_Windows, oaButtonID.OA_BUTTONID_FUNC_D, 0x00, 0x04, lstKeyCodes, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            // FUNC_E is the only button that stays on the short overload in Windows mode; FUNC_D,
            // which is short in Dragon mode, gets VK_F4 with 0x04 here.
            AddKeyboardSettings(lstKeyboardModeSettings_Windows, oaButtonID.OA_BUTTONID_FUNC_E, 0x00);
            lstKeyCodes.Clear();
            lstKeyCodes.Add(0x21);  //VK_PAGEUP
            // FUNC_F and FUNC_H pair VK_PAGEUP and VK_PAGEDOWN, both with 0x00 as the third and
            // fourth values.
            AddKeyboardSettings(lstKeyboardModeSettings_Windows, oaButtonID.OA_BUTTONID_FUNC_F, 0x00, 0x00, lstKeyCodes, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCodes.Clear();
            lstKeyCodes.Add(0x43);  //VK_C
            AddKeyboardSettings(lstKeyboardModeSettings_Windows, oaButtonID.OA_BUTTONID_FUNC_G, 0x00, 0x08, lstKeyCodes, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
            lstKeyCodes.Clear();
            lstKeyCodes.Add(0x22);  //VK_PAGEDOWN
            AddKeyboardSettings(lstKeyboardModeSettings_Windows, oaButtonID.OA_BUTTONID_FUNC_H, 0x00, 0x00, lstKeyCodes, oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
        }
    }
}
