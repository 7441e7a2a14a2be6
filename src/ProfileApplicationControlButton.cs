using System;
using System.Collections.Generic;

using System.Xml;

namespace RecMicConfigurationTool
{
    // Button
    public class ProfileApplicationControlButton
    {
        private readonly string ELEMENT_COMMANDLIST = "CommandList";

        private readonly string ATTRIBUTE_TYPE = "type";
        private readonly string ATTRIBUTE_ID = "id";
        private readonly string ATTRIBUTE_SHIFT = "shift";
        private readonly string ATTRIBUTE_CTRL = "ctrl";
        private readonly string ATTRIBUTE_NAME = "name";

        public static readonly string ELEMENT_ROOT = "Button";

        // 0: button, 1: wheel (slider position); see ApplicationControl.GetProfileButton
        public int type;
        // oaButtonID value
        public int id;
        // Shift / Ctrl variant of the button
        public bool shift;
        public bool ctrl;
        public string name = string.Empty;

        public List<ProfileCommand> commandList = new List<ProfileCommand>();


        /// <summary>
        /// Expects the reader on the Button start tag and reads until its end tag (a self-closing
        /// Button ends after its attributes). Always returns true; a non-numeric type or id makes
        /// int.Parse throw instead.
        /// </summary>
        public bool Load(XmlTextReader reader)
        {
            // enter element
            bool parseButton = false;

            do
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        {
                            // create command instance
                            ProfileCommand command = null;
                            bool isRoot = false;
                            bool isCommandList = false;
                            bool isEmptyElem = reader.IsEmptyElement;

                            if (reader.Name == ELEMENT_ROOT)
                            {
                                parseButton = true;
                                isRoot = true;
                            }
                            if (reader.Name == ELEMENT_COMMANDLIST)
                            {
                                isCommandList = true;
                            }

                            // Each command parses its own element from the current reader position.
                            if (reader.Name == ProfileDragonCommand.ELEMENT_ROOT)
                            {
                                command = new ProfileDragonCommand();
                            }
                            else if (reader.Name == ProfileShortcutCommand.ELEMENT_ROOT)
                            {
                                command = new ProfileShortcutCommand();
                            }
                            else if (reader.Name == ProfileStartApplicationCommand.ELEMENT_ROOT)
                            {
                                command = new ProfileStartApplicationCommand();
                            }
                            else if (reader.Name == ProfileTextCommand.ELEMENT_ROOT)
                            {
                                command = new ProfileTextCommand();
                            }
                            else if (reader.Name == ProfileWaitingCommand.ELEMENT_ROOT)
                            {
                                command = new ProfileWaitingCommand();
                            }

                            if (command != null)
                            {
                                // Commands are appended in document order, and Save writes them
                                // back in list order.
                                command.Load(reader);
                                commandList.Add(command);
                            }
                            else if (reader.MoveToFirstAttribute())
                            {
                                // load attribute: button keys from the Button tag, the name from
                                // CommandList
                                do
                                {
                                    if (isRoot && (reader.Name == ATTRIBUTE_TYPE))
                                    {
                                        type = int.Parse(reader.Value);
                                    }
                                    if (isRoot && (reader.Name == ATTRIBUTE_ID))
                                    {
                                        id = int.Parse(reader.Value);
                                    }
                                    // Only "0" is false, as for the template's enable attribute.
                                    if (isRoot && (reader.Name == ATTRIBUTE_SHIFT))
                                    {
                                        shift = (reader.Value != "0");
                                    }
                                    if (isRoot && (reader.Name == ATTRIBUTE_CTRL))
                                    {
                                        ctrl = (reader.Value != "0");
                                    }
                                    if (isCommandList && (reader.Name == ATTRIBUTE_NAME))
                                    {
                                        name = reader.Value;
                                    }
                                }
                                while (reader.MoveToNextAttribute());
                            }

                            // A self-closing Button has no end tag, so the loop ends here.
                            if (isRoot && isEmptyElem)
                            {
                                parseButton = false;
                            }
                        }
                        break;

                    case XmlNodeType.EndElement:
                        {
                            // Leaving Button clears the flag, which ends the do-while after this
                            // node without a further Read.
                            if (reader.Name == ELEMENT_ROOT)
                            {
                                parseButton = false;
                            }
                        }
                        break;
                }

            } while ((parseButton) && (reader.Read()));

            return true;
        }

        /// <summary>
        /// Always writes both elements, even when commandList is empty, like the motion entry; the
        /// empty CommandList keeps the name attribute for the next Load.
        /// </summary>
        public bool Save(XmlTextWriter xmlWriter)
        {
            // element
            xmlWriter.WriteStartElement(ELEMENT_ROOT);
            xmlWriter.WriteAttributeString(ATTRIBUTE_TYPE, type.ToString());
            xmlWriter.WriteAttributeString(ATTRIBUTE_ID, id.ToString());
            xmlWriter.WriteAttributeString(ATTRIBUTE_SHIFT, shift ? "1" : "0");
            xmlWriter.WriteAttributeString(ATTRIBUTE_CTRL, ctrl ? "1" : "0");

            xmlWriter.WriteStartElement(ELEMENT_COMMANDLIST);
            xmlWriter.WriteAttributeString(ATTRIBUTE_NAME, name);
            foreach (ProfileCommand command1 in commandList)
            {
                command1.Save(xmlWriter);
            }
            xmlWriter.WriteEndElement();

            xmlWriter.WriteEndElement();

            return true;
        }

        // copy from other element
        public void Copy(ProfileApplicationControlButton srcButton)
        {
            type = srcButton.type;
            id = srcButton.id;
            shift = srcButton.shift;
            ctrl = srcButton.ctrl;
            name = srcButton.name;

            // Replaces rather than merges. Each command is recreated by its commandType so the
            // copy shares no command objects with the source.
            commandList.Clear();
            foreach (ProfileCommand command1 in srcButton.commandList)
            {
                ProfileCommand clonedCommand = null;
                switch (command1.commandType)
                {
                    case ProfileCommand.COMMAND_TYPE.Dragon:
                        clonedCommand = new ProfileDragonCommand();
                        break;
                    case ProfileCommand.COMMAND_TYPE.Shortcut:
                        clonedCommand = new ProfileShortcutCommand();
                        break;
                    case ProfileCommand.COMMAND_TYPE.StartApplication:
                        clonedCommand = new ProfileStartApplicationCommand();
                        break;
                    case ProfileCommand.COMMAND_TYPE.Text:
                        clonedCommand = new ProfileTextCommand();
                        break;
                    case ProfileCommand.COMMAND_TYPE.Waiting:
                        clonedCommand = new ProfileWaitingCommand();
                        break;
                }
                if (clonedCommand != null)
                {
                    clonedCommand.Copy(command1);
                    commandList.Add(clonedCommand);
                }
            }
        }

        // compare with other element
        public bool Equal(ProfileApplicationControlButton srcButton)
        {
            if (type != srcButton.type)
            {
                return false;
            }
            if (id != srcButton.id)
            {
                return false;
            }
            if (shift != srcButton.shift)
            {
                return false;
            }
            if (ctrl != srcButton.ctrl)
            {
                return false;
            }
            if (name != srcButton.name)
            {
                return false;
            }

            // comandList
            if (commandList.Count != srcButton.commandList.Count)
            {
                return false;
            }
            // As for motions, each source command only has to equal some command in this list.
            foreach (ProfileCommand command1 in srcButton.commandList)
            {
                int i = 0;
                for (i = 0; i < commandList.Count; i++)
                {
                    if (commandList[i].Equal(command1))
                    {
                        break;
                    }
                }
                if (i >= commandList.Count)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
