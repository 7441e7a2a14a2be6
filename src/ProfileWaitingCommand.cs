using System.Xml;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// Waiting step: the wait in seconds and whether the remaining time is shown in the tray
    /// balloon. Stored as a WaitingCommand element.
    /// </summary>
    public class ProfileWaitingCommand : ProfileCommand
    {
        public static readonly string ELEMENT_ROOT = "WaitingCommand";
        private readonly string ATTRIBUTE_TIME = "time";
        private readonly string ATTRIBUTE_SHOWTIMEREMAINING = "showTimeRemaining";

        public int time = 0;
        public bool showTimeRemaining = false;

        public ProfileWaitingCommand()
        {
            commandType = COMMAND_TYPE.Waiting;
        }

        /// <summary>
        /// Expects the reader on the WaitingCommand element and reads until its end; a self-closing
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
                                    if (reader.Name == ATTRIBUTE_TIME)
                                    {
                                        time = int.Parse(reader.Value);
                                    }
                                    // Only "0" is false, as for the template's enable attribute.
                                    if (reader.Name == ATTRIBUTE_SHOWTIMEREMAINING)
                                    {
                                        showTimeRemaining = (reader.Value != "0");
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
            xmlWriter.WriteAttributeString(ATTRIBUTE_TIME, time.ToString());
            xmlWriter.WriteAttributeString(ATTRIBUTE_SHOWTIMEREMAINING, showTimeRemaining ? "1" : "0");
            xmlWriter.WriteEndElement();

            return true;
        }

        public override void Copy(ProfileCommand srcCommand)
        {
            time = ((ProfileWaitingCommand)srcCommand).time;
            showTimeRemaining = ((ProfileWaitingCommand)srcCommand).showTimeRemaining;
        }

        public override bool Equal(ProfileCommand srcCommand)
        {
            if (srcCommand.commandType != commandType)
            {
                return false;
            }
            if (time != ((ProfileWaitingCommand)srcCommand).time)
            {
                return false;
            }
            if (showTimeRemaining != ((ProfileWaitingCommand)srcCommand).showTimeRemaining)
            {
                return false;
            }

            return true;
        }
    }
}
