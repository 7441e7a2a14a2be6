/*
 * Describes a key's function setting as a base class with a FunctionType tag and overridable load,
 * save, copy and compare methods. It adds a mouse variant that keeps one event number in a Mouse
 * element.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    public class ProfileKeyboardFunction
    {
        /// <summary>
        /// Values count up from None = 0, so Mouse is 1 and Disable is 5.
        /// </summary>
        public enum FunctionType
        {
            None = 0,
            Mouse,
            Shortcut,
            Multimedia,
            Microphone,
            Disable
        };

        public FunctionType functionType;

        /// <summary>
        /// The base versions report failure or do nothing; a subclass overrides them for its own
        /// element.
        /// </summary>
        public virtual bool Load(XmlTextReader reader)
        {
            return false;
        }

        public virtual bool Save(XmlTextWriter xmlWriter)
        { 
            return false;
        }

        public virtual void Copy(ProfileKeyboardFunction srcFunction)
        {
        }

        public virtual bool Equal(ProfileKeyboardFunction srcFunction)
        {
            return false;
        }
    }

    public class ProfileKeyboardFunctionMouse : ProfileKeyboardFunction
    {
        public static readonly string ELEMENT_ROOT = "Mouse";
        private readonly string ATTRIBUTE_EVENT = "event";

        public int mouseEvent;

        /// <summary>
        /// The constructor sets the tag, so functionType tells which subclass an instance is.
        /// </summary>
        public ProfileKeyboardFunctionMouse()
        {
            functionType = FunctionType.Mouse;
        }

        public override bool Load(XmlTextReader reader)
        {
            // Load expects the reader on the Mouse start tag. On any other node it returns false
            // without moving the reader. After success the reader is left on an attribute.
            if (reader.Name != ELEMENT_ROOT)
            {
                return false;
            }

            if (reader.MoveToFirstAttribute())
            {
                do
                {
                    if (reader.Name == ATTRIBUTE_EVENT)
                    {
                        mouseEvent = int.Parse(reader.Value);
                    }
                } while (reader.MoveToNextAttribute());
            }

            return true;
        }

        public override bool Save(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteStartElement(ELEMENT_ROOT);
            xmlWriter.WriteAttributeString(ATTRIBUTE_EVENT, this.mouseEvent.ToString());
            xmlWriter.WriteEndElement();

            return true;
        }

        /// <summary>
        /// srcFunction must be a ProfileKeyboardFunctionMouse; any other subtype makes this cast,
        /// and the one in Equal, throw InvalidCastException.
        /// </summary>
        public override void Copy(ProfileKeyboardFunction srcFunction)
        {
            mouseEvent = ((ProfileKeyboardFunctionMouse)srcFunction).mouseEvent;
        }

        public override bool Equal(ProfileKeyboardFunction srcFunction)
        {
            if (mouseEvent != ((ProfileKeyboardFunctionMouse)srcFunction).mouseEvent)
            {
                return false;
            }

            return true;
        }
    }
}
