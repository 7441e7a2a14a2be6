using System.Xml;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// Text step: the text typed into the application in front. Stored in the text attribute of a
    /// TextCommand element, which keeps line breaks and surrounding spaces.
    /// </summary>
    public class ProfileTextCommand : ProfileCommand
    {
        public static readonly string ELEMENT_ROOT = "TextCommand";
        private readonly string ATTRIBUTE_TEXT = "text";

        public string text = string.Empty;

        public ProfileTextCommand()
        {
            commandType = COMMAND_TYPE.Text;
        }

        /// <summary>
        /// Expects the reader on the TextCommand element and reads until its end; a self-closing
        /// element ends after its attributes.
        /// </summary>
        public override bool Load(XmlTextReader reader)
        {
            bool elemRoot = false;
            bool isEmptyElem = false;

            do
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        {
                            bool isRoot = (reader.Name == ELEMENT_ROOT);
                            if (isRoot)
                            {
                                elemRoot = true;
                                isEmptyElem = reader.IsEmptyElement;
                            }
                            if (isRoot && reader.MoveToFirstAttribute())
                            {
                                do
                                {
                                    if (reader.Name == ATTRIBUTE_TEXT)
                                    {
                                        text = reader.Value;
                                    }
                                } while (reader.MoveToNextAttribute());
                            }
                            if (isEmptyElem)
                            {
                                elemRoot = false;
                            }
                        }
                        break;

                    case XmlNodeType.EndElement:
                        {
                            if (reader.Name == ELEMENT_ROOT)
                            {
                                elemRoot = false;
                            }
                        }
                        break;
                }
            } while (elemRoot && reader.Read());

            return true;
        }

        public override bool Save(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteStartElement(ELEMENT_ROOT);
            xmlWriter.WriteAttributeString(ATTRIBUTE_TEXT, text);
            xmlWriter.WriteEndElement();

            return true;
        }

        public override void Copy(ProfileCommand srcCommand)
        {
            text = ((ProfileTextCommand)srcCommand).text;
        }

        public override bool Equal(ProfileCommand srcCommand)
        {
            if (srcCommand.commandType != commandType)
            {
                return false;
            }
            if (text != ((ProfileTextCommand)srcCommand).text)
            {
                return false;
            }

            return true;
        }
    }
}
