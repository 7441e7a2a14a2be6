/*
 * Describes one device model by filling fields inherited from RecMicInfo: its generation, picture,
 * hit mask, default user id, push button type and mouse availability. The constructor then builds
 * three collections. The first is a dictionary of draw data for each button, and the other two are
 * lists of supported button IDs and supported function IDs. The dictionary and the button list
 * name the same 15 buttons, in different orders. The function list holds those 15 counterparts
 * plus MOUSE_WHEEL, MUTE, APPLICATION and DISABLE.
 */
using OlyAudCom = interop.SoltaRel;
using System.Collections.Generic;
using System.Drawing;

namespace RecMicConfigurationTool
{
    class RecMicInfoDR1200 : RecMicInfo
    {
        public RecMicInfoDR1200()
        {
            generation = 1;
            imgRecMic = Properties.Resources.DR1200;
            imgHitMask = Properties.Resources.DR1200_HitMask;
            strDefaultUserId = "DR_1200";
            buttonType = OlyAudCom.oaButtonType.OA_BUTTONTYPE_PUSH;
            // Matches the collections below, which are the only ones in this document to include
            // MOUSE_L, MOUSE_R and MOUSE_WHEEL.
            mouseAvailable = true;

            // Each reset method assigns a new collection, so calling one again discards the
            // earlier entries rather than adding to them.
            ResetButtonDrawInfoDictionaries();
            ResetSupportedButtonIdList();
            ResetSupportedFunctionIdList();
        }

        /// <summary>
        /// Each entry passes a button ID, a color, a point, an image and a second image argument
        /// that is null for every button of this model. The 15 colors are all different from one
        /// another.
        /// </summary>
        private void ResetButtonDrawInfoDictionaries()
        {
            dicButtonDrawInfo = new Dictionary<OlyAudCom.oaButtonID, ButtonDrawInfo>();

            // A color belongs to this model's table, not to the button ID: the same RGB value
            // (255, 127, 39) is used for VOLUMEUP in the DR2100 table.
            AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_REC, Color.FromArgb(255, 127, 39), new Point(62, 88), Properties.Resources.RecMic1Parts0094, null);
            AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_PLAY, Color.FromArgb(255, 242, 0), new Point(62, 140), Properties.Resources.RecMic1Parts0095, null);
            AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_NEW, Color.FromArgb(136, 0, 21), new Point(30, 104), Properties.Resources.RecMic1Parts0068, null);
            AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_INSERT, Color.FromArgb(0, 162, 232), new Point(93, 104), Properties.Resources.RecMic1Parts0069, null);
            AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_REW, Color.FromArgb(237, 28, 36), new Point(30, 139), Properties.Resources.RecMic1Parts0070, null);
            AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_FF, Color.FromArgb(63, 72, 204), new Point(93, 139), Properties.Resources.RecMic1Parts0071, null);
            // The volume, NEW/INSERT and REW/FF pairs sit in columns at x 30 and 93, at rows y 88,
            // 104 and 139. The other model uses the same points and images for these buttons.
            AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_VOLUMEDOWN, Color.FromArgb(0, 0, 0), new Point(30, 88), Properties.Resources.RecMic1Parts0066, null);
            AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_VOLUMEUP, Color.FromArgb(34, 177, 76), new Point(93, 88), Properties.Resources.RecMic1Parts0067, null);
            AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_MOUSE_L, Color.FromArgb(163, 73, 164), new Point(30, 174), Properties.Resources.RecMic1Parts0072, null);
            AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_MOUSE_R, Color.FromArgb(112, 146, 190), new Point(95, 174), Properties.Resources.RecMic1Parts0074, null);
            // FUNC_A to FUNC_D share y 240 and step about 20 pixels in x. FUNC_E is placed apart,
            // at (171, 212).
            AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_A, Color.FromArgb(153, 217, 234), new Point(36, 240), Properties.Resources.RecMic1Parts0076, null);
            AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_B, Color.FromArgb(181, 230, 29), new Point(57, 240), Properties.Resources.RecMic1Parts0077, null);
            AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_C, Color.FromArgb(255, 201, 14), new Point(77, 240), Properties.Resources.RecMic1Parts0078, null);
            AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_D, Color.FromArgb(255, 174, 201), new Point(97, 240), Properties.Resources.RecMic1Parts0079, null);
            AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_E, Color.FromArgb(185, 122, 87), new Point(171, 212), Properties.Resources.RecMic1Parts0075, null);
        }

        /// <summary>
        /// Holds the same 15 IDs as the draw dictionary, with NEW and INSERT first. A button added
        /// to one collection without the other leaves the two out of step.
        /// </summary>
        private void ResetSupportedButtonIdList()
        {
            lstSupportedButtonIds = new List<OlyAudCom.oaButtonID>();
            lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_NEW);
            lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_INSERT);
            lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_REC);
            lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_PLAY);
            lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_REW);
            lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_FF);
            lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_VOLUMEDOWN);
            lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_VOLUMEUP);
            lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_MOUSE_L);
            lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_MOUSE_R);
            lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_A);
            lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_B);
            lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_C);
            lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_D);
            lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_E);
        }

        /// <summary>
        /// Has 19 IDs. MOUSE_WHEEL is a function with no button entry of its own, and MUTE,
        /// APPLICATION and DISABLE also have no button ID here.
        /// </summary>
        private void ResetSupportedFunctionIdList()
        {
            lstSupportedFunctionIds = new List<OlyAudCom.oaFunctionID>();
            lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_NEW);
            lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_INSERT);
            lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_REC);
            lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_PLAY);
            lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_REW);
            lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_FF);
            lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_VOLUMEDOWN);
            lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_VOLUMEUP);
            lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_MOUSE_L);
            lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_MOUSE_R);
            lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_MOUSE_WHEEL);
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
