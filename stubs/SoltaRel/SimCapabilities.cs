// Stand-in for the device COM library (SoltaRel): IOARmCapabilities2 of a simulated microphone,
// read from its model (SimModel).
using System;
using System.Runtime.InteropServices;
using interop.SoltaRel;

namespace stubs.SoltaRel
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    internal class SimCapabilities : IOARmCapabilities2
    {
        private readonly SimModel model;

        public SimCapabilities(SimModel model)
        {
            this.model = model;
        }

        public uint Basic_CustomButton_CustomizableButtons_Count
        {
            get { return (uint)model.buttons.Length; }
        }

        public uint Basic_CustomButton_Functions_Count
        {
            get { return (uint)model.functions.Length; }
        }

        public oaBeepSounds Basic_General_BeepSounds_Supported
        {
            get { return model.BeepSoundsSupported; }
        }

        public oaButtonType Basic_General_ButtonType
        {
            get { return model.buttonType; }
        }

        public bool Basic_General_Mouse_Available
        {
            get { return model.mouseAvailable; }
        }

        /// <summary>
        /// Fills the first min(uSize, count) entries of the caller's buffer.
        /// </summary>
        public void Basic_CustomButton_CustomizableButtons_List(uint uSize, ref oaButtonID pVal)
        {
            int count = (int)Math.Min(uSize, (uint)model.buttons.Length);
            for (int i = 0; i < count; i++)
            {
                RefArray<oaButtonID>.SetAt(ref pVal, i, model.buttons[i]);
            }
        }

        public void Basic_CustomButton_Functions_List(uint uSize, ref oaFunctionID pVal)
        {
            int count = (int)Math.Min(uSize, (uint)model.functions.Length);
            for (int i = 0; i < count; i++)
            {
                RefArray<oaFunctionID>.SetAt(ref pVal, i, model.functions[i]);
            }
        }

        public oaMicSettingProfileType Basic_MicSetting_ProfileType_Supported
        {
            get { return model.ProfileTypesSupported; }
        }
    }
}
