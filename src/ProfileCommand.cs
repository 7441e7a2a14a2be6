using System.Xml;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// Base type for one step of an application-control command list; each derived type handles
    /// its own XML element and sets commandType.
    /// </summary>
    public class ProfileCommand
    {
        public enum COMMAND_TYPE
        {
            None = 0,
            Dragon,
            Shortcut,
            StartApplication,
            Text,
            Waiting
        };

        public COMMAND_TYPE commandType = COMMAND_TYPE.None;

        public virtual bool Load(XmlTextReader reader)
        {
            // The base methods report failure or do nothing, so a caller holding only the base
            // type gets false from Load, Save and Equal.
            return false;
        }

        public virtual bool Save(XmlTextWriter xmlWriter)
        {
            return false;
        }

        public virtual void Copy(ProfileCommand srcCommand)
        {
        }

        public virtual bool Equal(ProfileCommand srcCommand)
        {
            return false;
        }
    }
}
