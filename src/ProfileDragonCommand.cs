using System.Xml;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// Speech-recognizer step: the command number (101..601, see DragonCmd) and, for 601, the name
    /// of the user command. Stored as a DragonCommand element.
    /// </summary>
    public class ProfileDragonCommand : ProfileCommand
    {
        public static readonly string ELEMENT_ROOT = "DragonCommand";
        private readonly string ATTRIBUTE_COMMAND = "command";
        private readonly string ATTRIBUTE_USERCOMMAND = "userCommand";

        /// <summary>
        /// Command numbers the application-control engine treats specially.
        /// </summary>
        public enum CommandId
        {
            /// <summary>
            /// These values are from the same 101..601 numbering stored in command.
            /// </summary>
            None = 0,
            MicrophoneOn = 201,
            MicrophoneSleep = 202
        };

        public int command = 0;
        public string userCommand = string.Empty;

        public ProfileDragonCommand()
        {
            commandType = COMMAND_TYPE.Dragon;
        }

        /// <summary>
        /// Expects the reader on the DragonCommand element and reads until its end; a self-closing
        /// element ends after its attributes.
        /// </summary>
        public override bool Load(XmlTextReader reader)
        {
            bool elemRoot = false;
            bool isEmptyElem = false;

            // Do-while: the first pass handles the node the reader already sits on without calling
            // Read. If that node is not the root element, elemRoot stays false and nothing more is
            // read.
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
                                // Read before moving to the attributes, because IsEmptyElement is
                                // false on an attribute node.
                                isEmptyElem = reader.IsEmptyElement;
                            }
                            if (isRoot && reader.MoveToFirstAttribute())
                            {
                                do
                                {
                                    if (reader.Name == ATTRIBUTE_COMMAND)
                                    {
                                        // int.Parse throws on a non-numeric value; command keeps
                                        // its old value only if the attribute is absent.
                                        command = int.Parse(reader.Value);
                                    }
                                    if (reader.Name == ATTRIBUTE_USERCOMMAND)
                                    {
                                        userCommand = reader.Value;
                                    }
                                } while (reader.MoveToNextAttribute());
                            }
                            // A self-closing element sends no EndElement, so the loop must stop
                            // here or it would read past the element.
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
            xmlWriter.WriteAttributeString(ATTRIBUTE_COMMAND, command.ToString());
            // userCommand is written even when empty, so Load restores an empty string and Equal
            // still matches after a round trip.
            xmlWriter.WriteAttributeString(ATTRIBUTE_USERCOMMAND, userCommand);
            xmlWriter.WriteEndElement();

            return true;
        }

        public override void Copy(ProfileCommand srcCommand)
        {
            // A source of another step type throws InvalidCastException.
            command = ((ProfileDragonCommand)srcCommand).command;
            userCommand = ((ProfileDragonCommand)srcCommand).userCommand;
        }

        /// <summary>
        /// A command of another type is never equal, so lists of mixed steps can be compared.
        /// </summary>
        public override bool Equal(ProfileCommand srcCommand)
        {
            if (srcCommand.commandType != commandType)
            {
                return false;
            }
            // The type check above makes this cast safe.
            if (command != ((ProfileDragonCommand)srcCommand).command)
            {
                return false;
            }
            if (userCommand != ((ProfileDragonCommand)srcCommand).userCommand)
            {
                return false;
            }

            return true;
        }
    }
}
