/*
 * Describes the DR2200 recorder model to the configuration tool: its picture and hit-mask images,
 * default user ID, slide button type, mouse support and generation, plus which buttons and
 * functions it offers. The constructor sets these inherited fields. It then calls three private
 * methods that rebuild the per-button drawing table and the supported button and function lists
 * from scratch. The drawing table and the button list cover the same 17 buttons in different
 * orders. The function list has 21 entries, including MOUSE_WHEEL, MUTE, APPLICATION and DISABLE,
 * which have no matching button ID.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using RecMicConfigurationTool.Properties;

using interop.SoltaRel;
using System.Drawing;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// The fields assigned here and AddButtonDrawInfo come from the base class.
    /// </summary>
    internal class RecMicInfoDR2200 : RecMicInfo
    {
        public RecMicInfoDR2200()
        {
            generation = 1;

            imgRecMic = Resources.DR2200;
            imgHitMask = Resources.DR2200_HitMask;
            // "DR_2200" is this model's default user ID; the DR2300 class sets "DR_2300".
            this.strDefaultUserId = "DR_2200";
            this.buttonType = oaButtonType.OA_BUTTONTYPE_SLIDE;
            // The button and function lists below include MOUSE_L and MOUSE_R, and the function
            // list also includes MOUSE_WHEEL.
            this.mouseAvailable = true;

            // These calls run after the scalar fields are set. Each builds a new collection, so
            // calling one again replaces its contents instead of adding duplicates.
            ResetButtonDrawInfoDictionaries();
            ResetSupportedButtonIdList();
            ResetSupportedFunctionIdList();
        }

        private void ResetButtonDrawInfoDictionaries()
        {
            // A new dictionary replaces any earlier one, so rerunning this method keeps nothing
            // from a previous run.
            dicButtonDrawInfo = new Dictionary<oaButtonID, ButtonDrawInfo>();

            // Each call passes a button ID, a colour, a position and one or more images, and every
            // button gets a different colour. REC, STOP, PLAY and REV share the position (62, 68)
            // and are the only entries given two images.
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_REC, Color.FromArgb(0x3F, 0x48, 0xCC), new Point(62, 68),
                Resources.RecMic1Parts0087, Resources.RecMic1Parts0083);
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_STOP, Color.FromArgb(0x00, 0xA2, 0xE8), new Point(62, 68),
                Resources.RecMic1Parts0086, Resources.RecMic1Parts0082);
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_PLAY, Color.FromArgb(0x22, 0xB1, 0x4C), new Point(62, 68),
                Resources.RecMic1Parts0085, Resources.RecMic1Parts0081);
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_REV, Color.FromArgb(0xFF, 0x7F, 0x27), new Point(62, 68),
                Resources.RecMic1Parts0084, Resources.RecMic1Parts0080);
            // The remaining entries each have their own position and one image. NEW, REW and
            // VOLUMEDOWN use x 30, and their partners INSERT, FF and VOLUMEUP use x 93.
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_NEW, Color.FromArgb(0x70, 0x92, 0xBE), new Point(30, 104),
                Resources.RecMic1Parts0068);
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_INSERT, Color.FromArgb(0x99, 0xD9, 0xEA), new Point(93, 104),
                Resources.RecMic1Parts0069);
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_REW, Color.FromArgb(0xB5, 0xE6, 0x1D), new Point(30, 139),
                Resources.RecMic1Parts0070);
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_FF, Color.FromArgb(0xFF, 0xC9, 0x0E), new Point(93, 139),
                Resources.RecMic1Parts0071);
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_VOLUMEDOWN, Color.FromArgb(0x88, 0x00, 0x15), new Point(30, 88),
                Resources.RecMic1Parts0066);
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_VOLUMEUP, Color.FromArgb(0xA3, 0x49, 0xA4), new Point(93, 88),
                Resources.RecMic1Parts0067);
            // MOUSE_L and MOUSE_R share y 174, at x 30 and 95.
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_MOUSE_L, Color.FromArgb(0xFF, 0xAE, 0xC9), new Point(30, 174),
                Resources.RecMic1Parts0072);
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_MOUSE_R, Color.FromArgb(0xB9, 0x7A, 0x57), new Point(95, 174),
                Resources.RecMic1Parts0074);
            // FUNC_A to FUNC_D share y 240 at increasing x (36, 57, 77, 97); FUNC_E alone sits at
            // (171, 212).
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_FUNC_A, Color.FromArgb(0xFF, 0xFF, 0x00), new Point(36, 240),
                Resources.RecMic1Parts0076);
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_FUNC_B, Color.FromArgb(0x00, 0xFF, 0x00), new Point(57, 240),
                Resources.RecMic1Parts0077);
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_FUNC_C, Color.FromArgb(0x00, 0x00, 0xFF), new Point(77, 240),
                Resources.RecMic1Parts0078);
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_FUNC_D, Color.FromArgb(0xFF, 0x00, 0x00), new Point(97, 240),
                Resources.RecMic1Parts0079);
            AddButtonDrawInfo(oaButtonID.OA_BUTTONID_FUNC_E, Color.FromArgb(0x00, 0xFF, 0xFF), new Point(171, 212),
                Resources.RecMic1Parts0075);
        }

        /// <summary>
        /// Lists the 17 buttons this model supports. It is the same set as the drawing table but
        /// starts with NEW and INSERT, and it is rebuilt from empty on each call.
        /// </summary>
        private void ResetSupportedButtonIdList()
        {
            lstSupportedButtonIds = new List<oaButtonID>();
            lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_NEW);
            lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_INSERT);
            lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_REC);
            lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_STOP);
            lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_PLAY);
            lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_REV);
            lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_REW);
            lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_FF);
            lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_VOLUMEDOWN);
            lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_VOLUMEUP);
            lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_MOUSE_L);
            lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_MOUSE_R);
            lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_FUNC_A);
            lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_FUNC_B);
            lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_FUNC_C);
            lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_FUNC_D);
            lstSupportedButtonIds.Add(oaButtonID.OA_BUTTONID_FUNC_E);
        }

        /// <summary>
        /// Lists the 21 function IDs this model accepts: one named after each of the 17 buttons,
        /// plus MOUSE_WHEEL, MUTE, APPLICATION and DISABLE. Unlike the DR2300 list, it has no
        /// BARCODE entry.
        /// </summary>
        private void ResetSupportedFunctionIdList()
        {
            lstSupportedFunctionIds = new List<oaFunctionID>();
            lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_NEW);
            lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_INSERT);
            lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_REC);
            lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_STOP);
            lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_PLAY);
            lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_REV);
            lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_REW);
            lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_FF);
            lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_VOLUMEDOWN);
            lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_VOLUMEUP);
            lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_MOUSE_L);
            lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_MOUSE_R);
            // MOUSE_WHEEL is a function with no button of the same name in the lists above.
            lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_MOUSE_WHEEL);
            lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_FUNC_A);
            lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_FUNC_B);
            lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_FUNC_C);
            lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_FUNC_D);
            lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_FUNC_E);
            lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_MUTE);
            lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_APPLICATION);
            // DISABLE is added last.
            lstSupportedFunctionIds.Add(oaFunctionID.OA_FUNCTIONID_DISABLE);
        }
    }
}
