// Stand-in for the device COM library (SoltaRel): what each simulated microphone model offers
// (generation, button type, mouse, customizable buttons and functions, beep sounds, microphone
// setting profiles), as the program's RecMicInfo* classes describe the models.
using System;
using System.Collections.Generic;
using interop.SoltaRel;

namespace stubs.SoltaRel
{
    internal class SimModel
    {
        public string name;
        public int generation;
        public oaButtonType buttonType;
        public bool mouseAvailable;
        public oaButtonID[] buttons;
        public oaFunctionID[] functions;

        private static readonly Dictionary<string, SimModel> models = new Dictionary<string, SimModel>(StringComparer.OrdinalIgnoreCase);

        static SimModel()
        {
            Add("DR1200", 1, oaButtonType.OA_BUTTONTYPE_PUSH, true,
                "NEW INSERT REC PLAY REW FF VOLUMEDOWN VOLUMEUP MOUSE_L MOUSE_R FUNC_A FUNC_B FUNC_C FUNC_D FUNC_E",
                "NEW INSERT REC PLAY REW FF VOLUMEDOWN VOLUMEUP MOUSE_L MOUSE_R MOUSE_WHEEL FUNC_A FUNC_B FUNC_C FUNC_D FUNC_E MUTE APPLICATION DISABLE");
            Add("DR2100", 1, oaButtonType.OA_BUTTONTYPE_SLIDE, false,
                "NEW INSERT REC STOP PLAY REV REW FF VOLUMEDOWN VOLUMEUP FUNC_A FUNC_B FUNC_C FUNC_D FUNC_E",
                "NEW INSERT REC STOP PLAY REV REW FF VOLUMEDOWN VOLUMEUP FUNC_A FUNC_B FUNC_C FUNC_D FUNC_E MUTE APPLICATION DISABLE");
            Add("DR2200", 1, oaButtonType.OA_BUTTONTYPE_SLIDE, true,
                "NEW INSERT REC STOP PLAY REV REW FF VOLUMEDOWN VOLUMEUP MOUSE_L MOUSE_R FUNC_A FUNC_B FUNC_C FUNC_D FUNC_E",
                "NEW INSERT REC STOP PLAY REV REW FF VOLUMEDOWN VOLUMEUP MOUSE_L MOUSE_R MOUSE_WHEEL FUNC_A FUNC_B FUNC_C FUNC_D FUNC_E MUTE APPLICATION DISABLE");
            Add("DR2300", 1, oaButtonType.OA_BUTTONTYPE_SLIDE, true,
                "NEW INSERT REC STOP PLAY REV REW FF VOLUMEDOWN VOLUMEUP MOUSE_L MOUSE_R FUNC_A FUNC_B FUNC_C FUNC_D FUNC_E",
                "NEW INSERT REC STOP PLAY REV REW FF VOLUMEDOWN VOLUMEUP MOUSE_L MOUSE_R MOUSE_WHEEL FUNC_A FUNC_B FUNC_C FUNC_D FUNC_E BARCODE MUTE APPLICATION DISABLE");

            string rm4000Buttons = "NEW INSERT REC PLAY INDEX REW FF FUNC_A FUNC_B FUNC_C FUNC_D FUNC_F FUNC_G FUNC_H FUNC_E";
            string rm4000Functions = "NEW INSERT REC PLAY INDEX REW FF VOLUMEDOWN VOLUMEUP FUNC_A FUNC_B FUNC_C FUNC_D FUNC_F FUNC_G FUNC_H FUNC_E MUTE DISABLE";
            string rm4010Buttons = "NEW INSERT REC PLAY INDEX REW FF MOUSE_L MOUSE_R MOUSE_C FUNC_A FUNC_B FUNC_C FUNC_D FUNC_E";
            string rm4010Functions = "NEW INSERT REC PLAY INDEX REW FF VOLUMEDOWN VOLUMEUP MOUSE_L MOUSE_R MOUSE_WHEEL FUNC_A FUNC_B FUNC_C FUNC_D FUNC_E MUTE SCROLLUP SCROLLDOWN DISABLE";
            string rm4100Buttons = "NEW INSERT REC STOP PLAY REV INDEX FF FUNC_A FUNC_B FUNC_C FUNC_D FUNC_F FUNC_G FUNC_H FUNC_E";
            string rm4100Functions = "NEW INSERT REC STOP PLAY REV INDEX FF VOLUMEDOWN VOLUMEUP FUNC_A FUNC_B FUNC_C FUNC_D FUNC_F FUNC_G FUNC_H FUNC_E MUTE DISABLE";
            string rm4110Buttons = "NEW INSERT REC STOP PLAY REV INDEX FF MOUSE_L MOUSE_R MOUSE_C FUNC_A FUNC_B FUNC_C FUNC_D FUNC_E";
            string rm4110Functions = "NEW INSERT REC STOP PLAY REV INDEX FF VOLUMEDOWN VOLUMEUP MOUSE_L MOUSE_R MOUSE_WHEEL FUNC_A FUNC_B FUNC_C FUNC_D FUNC_E MUTE SCROLLUP SCROLLDOWN DISABLE";
            Add("RM4000", 2, oaButtonType.OA_BUTTONTYPE_PUSH, false, rm4000Buttons, rm4000Functions);
            Add("RM4010", 2, oaButtonType.OA_BUTTONTYPE_PUSH, true, rm4010Buttons, rm4010Functions);
            Add("RM4010N", 2, oaButtonType.OA_BUTTONTYPE_PUSH, true, rm4010Buttons, rm4010Functions);
            Add("RM4015", 2, oaButtonType.OA_BUTTONTYPE_PUSH, true, rm4010Buttons, rm4010Functions);
            Add("RM4100", 2, oaButtonType.OA_BUTTONTYPE_SLIDE, false, rm4100Buttons, rm4100Functions);
            Add("RM4110", 2, oaButtonType.OA_BUTTONTYPE_SLIDE, true, rm4110Buttons, rm4110Functions);
            Add("RM4110N", 2, oaButtonType.OA_BUTTONTYPE_SLIDE, true, rm4110Buttons, rm4110Functions);
        }

        private static void Add(string name, int generation, oaButtonType buttonType, bool mouseAvailable, string buttons, string functions)
        {
            SimModel model = new SimModel();
            model.name = name;
            model.generation = generation;
            model.buttonType = buttonType;
            model.mouseAvailable = mouseAvailable;
            List<oaButtonID> buttonList = new List<oaButtonID>();
            foreach (string button in buttons.Split(' '))
            {
                buttonList.Add((oaButtonID)Enum.Parse(typeof(oaButtonID), "OA_BUTTONID_" + button));
            }
            model.buttons = buttonList.ToArray();
            List<oaFunctionID> functionList = new List<oaFunctionID>();
            foreach (string function in functions.Split(' '))
            {
                functionList.Add((oaFunctionID)Enum.Parse(typeof(oaFunctionID), "OA_FUNCTIONID_" + function));
            }
            model.functions = functionList.ToArray();
            models[name] = model;
        }

        /// <summary>
        /// The model of a name as the devices file or a plug command gives it ("RM4110N",
        /// "RM-4110N" and "rm4110n" name the same model); null if unknown.
        /// </summary>
        public static SimModel Find(string name)
        {
            SimModel model;
            if (models.TryGetValue(name.Replace("-", "").Replace("_", ""), out model))
            {
                return model;
            }
            return null;
        }

        /// <summary>
        /// Generation 1 beeps on or off; generation 2 also has three volumes.
        /// </summary>
        public oaBeepSounds BeepSoundsSupported
        {
            get
            {
                oaBeepSounds beeps = oaBeepSounds.OA_BEEPSOUND_OFF | oaBeepSounds.OA_BEEPSOUND_ON;
                if (generation >= 2)
                {
                    beeps |= oaBeepSounds.OA_BEEPSOUND_VOLUME1 | oaBeepSounds.OA_BEEPSOUND_VOLUME2 | oaBeepSounds.OA_BEEPSOUND_VOLUME3;
                }
                return beeps;
            }
        }

        /// <summary>
        /// Generation 2 has the three presets and one customized profile; generation 1 has no
        /// microphone settings.
        /// </summary>
        public oaMicSettingProfileType ProfileTypesSupported
        {
            get
            {
                if (generation < 2)
                {
                    return 0;
                }
                return oaMicSettingProfileType.OA_MICSETTING_PRESET_SPEECHRECO
                    | oaMicSettingProfileType.OA_MICSETTING_PRESET_NOISYENV_FOR_SPEECHRECO
                    | oaMicSettingProfileType.OA_MICSETTING_PRESET_NOISYENV_FOR_CLASSICDICT
                    | oaMicSettingProfileType.OA_MICSETTING_CUSTOMIZED_1;
            }
        }

        public oaFirmUpTargetDevice FirmwareTarget
        {
            get { return generation >= 2 ? oaFirmUpTargetDevice.OA_FIRMUP_TARGET_RECMIC2 : oaFirmUpTargetDevice.OA_FIRMUP_TARGET_RECMIC; }
        }

        /// <summary>
        /// The function a button has from the factory: the function of the same name (the wheel
        /// push is the wheel function), else none.
        /// </summary>
        public oaFunctionID DefaultFunction(oaButtonID button)
        {
            if (button == oaButtonID.OA_BUTTONID_MOUSE_C)
            {
                return oaFunctionID.OA_FUNCTIONID_MOUSE_WHEEL;
            }
            oaFunctionID function;
            string name = button.ToString().Replace("OA_BUTTONID_", "OA_FUNCTIONID_");
            if (Enum.TryParse(name, out function) && Array.IndexOf(functions, function) >= 0)
            {
                return function;
            }
            return oaFunctionID.OA_FUNCTIONID_DISABLE;
        }
    }
}
