/*
 * Describes one device model by filling fields inherited from RecMicInfo: its generation, picture,
 * hit mask, default user id, slide button type, and no mouse. The constructor then builds a
 * dictionary of draw data for each button and lists of supported button and function IDs. The
 * dictionary and the button list name the same 15 buttons. Compared with the other model shown,
 * STOP and REV are added and every mouse button and function is left out. The function list holds
 * those 15 counterparts plus MUTE, APPLICATION and DISABLE.
 */
using OlyAudCom = interop.SoltaRel;
using System.Collections.Generic;
using System.Drawing;

namespace RecMicConfigurationTool
{
    class RecMicInfoDR2100 : RecMicInfo
    {
        public RecMicInfoDR2100()
        {
            generation = 1;
            imgRecMic = Properties.Resources.DR2100;
            imgHitMask = Properties.Resources.DR2100_HitMask;
            strDefaultUserId = "DR_2100";
            buttonType = OlyAudCom.oaButtonType.OA_BUTTONTYPE_SLIDE;
            // Matches the collections below, which contain no MOUSE_L, MOUSE_R or MOUSE_WHEEL
            // entries.
            mouseAvailable = false;

            // Each reset method assigns a new collection, so calling one again replaces the
            // earlier contents.
            ResetButtonDrawInfoDictionaries();
            ResetSupportedButtonIdList();
            ResetSupportedFunctionIdList();
        }

        /// <summary>
        /// The entries give a button ID, a color, a point and one or two images. The 15 colors
        /// differ from one another, though several are reused here for other buttons than in the
        /// DR1200 table.
        /// </summary>
        private void ResetButtonDrawInfoDictionaries()
        {
            dicButtonDrawInfo = new Dictionary<OlyAudCom.oaButtonID, ButtonDrawInfo>();

            // REC, STOP, PLAY and REV share the point (62, 68). They are the only entries with a
            // second image; every other entry passes null.
            AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_REC, Color.FromArgb(239, 228, 176), new Point(62, 68), Properties.Resources.RecMic1Parts0087, Properties.Resources.RecMic1Parts0083);
            AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_STOP, Color.FromArgb(185, 122, 87), new Point(62, 68), Properties.Resources.RecMic1Parts0086, Properties.Resources.RecMic1Parts0082);
            AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_PLAY, Color.FromArgb(255, 174, 201), new Point(62, 68), Properties.Resources.RecMic1Parts0085, Properties.Resources.RecMic1Parts0081);
            AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_REV, Color.FromArgb(255, 201, 14), new Point(62, 68), Properties.Resources.RecMic1Parts0084, Properties.Resources.RecMic1Parts0080);
            // NEW, INSERT, REW, FF and the volume buttons use the same points and images as in the
            // DR1200 table. Their colors differ: INSERT here has (255, 242, 0), which PLAY uses
            // there.
            AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_NEW, Color.FromArgb(136, 0, 21), new Point(30, 104), Properties.Resources.RecMic1Parts0068, null);
            AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_INSERT, Color.FromArgb(255, 242, 0), new Point(93, 104), Properties.Resources.RecMic1Parts0069, null);
            AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_REW, Color.FromArgb(237, 28, 36), new Point(30, 139), Properties.Resources.RecMic1Parts0070, null);
            AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_FF, Color.FromArgb(34, 177, 76), new Point(93, 139), Properties.Resources.RecMic1Parts0071, null);
            AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_VOLUMEDOWN, Color.FromArgb(0, 0, 0), new Point(30, 88), Properties.Resources.RecMic1Parts0066, null);
            AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_VOLUMEUP, Color.FromArgb(255, 127, 39), new Point(93, 88), Properties.Resources.RecMic1Parts0067, null);
            // FUNC_A to FUNC_D lie on y 240 at x 36, 57, 77 and 97. FUNC_E stands apart at (171,
            // 212), the same as on the other model.
            AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_A, Color.FromArgb(0, 162, 232), new Point(36, 240), Properties.Resources.RecMic1Parts0076, null);
            AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_B, Color.FromArgb(63, 72, 204), new Point(57, 240), Properties.Resources.RecMic1Parts0077, null);
            AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_C, Color.FromArgb(163, 73, 164), new Point(77, 240), Properties.Resources.RecMic1Parts0078, null);
            AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_D, Color.FromArgb(112, 146, 190), new Point(97, 240), Properties.Resources.RecMic1Parts0079, null);
            AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_E, Color.FromArgb(181, 230, 29), new Point(171, 212), Properties.Resources.RecMic1Parts0075, null);
        }

        /// <summary>
        /// Holds the same 15 IDs as the draw dictionary, ordered NEW, INSERT, then REC, STOP, PLAY,
        /// REV. Keep this list and the dictionary in step when adding a button.
        /// </summary>
        private void ResetSupportedButtonIdList()
        {
            lstSupportedButtonIds = new List<OlyAudCom.oaButtonID>();
            lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_NEW);
            lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_INSERT);
            lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_REC);
            lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_STOP);
            lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_PLAY);
            lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_REV);
            lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_REW);
            lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_FF);
            lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_VOLUMEDOWN);
            lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_VOLUMEUP);
            lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_A);
            lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_B);
            lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_C);
            lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_D);
            lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_E);
        }

        /// <summary>
        /// Has 18 IDs: a counterpart for each of the 15 buttons, plus MUTE, APPLICATION and
        /// DISABLE, which have no button ID of their own.
        /// </summary>
        private void ResetSupportedFunctionIdList()
        {
            lstSupportedFunctionIds = new List<OlyAudCom.oaFunctionID>();
            lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_NEW);
            lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_INSERT);
            lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_REC);
            lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_STOP);
            lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_PLAY);
            lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_REV);
            lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_REW);
            lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_FF);
            lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_VOLUMEDOWN);
            lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_VOLUMEUP);
            lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_FUNC_A);
            lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_FUNC_B);
            lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_FUNC_C);
            lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_FUNC_D);
            lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_FUNC_E);
            lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_MUTE);
            lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_APPLICATION);
            lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_DISABLE);
        }
    }
}
