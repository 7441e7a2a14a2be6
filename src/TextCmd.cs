using System;
using System.Reflection;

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

        public override bool ExecuteButtonEvent(BaseCmd.ButtonEvent buttonEvnet, bool slider)
        {
            DebugLog.TraceDbg(String.Format("({0}:{1}) buttonEvnet: {2}, slider: {3}", className, MethodBase.GetCurrentMethod().Name, buttonEvnet, slider));
            return ShortcutCmd.XKeyboard.TypeText(((ProfileTextCommand)this.profile).text);
        }

        public override bool ExecuteMotionEvent()
        {
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            return ShortcutCmd.XKeyboard.TypeText(((ProfileTextCommand)this.profile).text);
        }

        public override string GetTypeString()
        {
            return Localize.GetString("IDS_ECD_Type_Item_Text");
        }

        public override string GetValueString()
        {
            return ((ProfileTextCommand)this.profile).text;
        }
    }
}
