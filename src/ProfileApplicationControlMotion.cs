/*
 * Holds one motion binding, an id plus a named list of commands, and maps it to and from XML. Load
 * starts at a Motion element: it reads id there and name from the nested CommandList. It hands
 * each Dragon, Shortcut, StartApplication, Text or Waiting element to a new command object, whose
 * own Load parses it, and appends the result to commandList in document order. Save writes the
 * same Motion/CommandList nesting. Copy rebuilds the list with new objects of matching type, and
 * Equal compares id, name and commands regardless of order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Xml;

namespace RecMicConfigurationTool
{
    // Motion
    public class ProfileApplicationControlMotion
    {
        private readonly string ELEMENT_COMMANDLIST = "CommandList";

        /// <summary>
        /// id belongs on the Motion element and name on its CommandList child, matching what Save
        /// writes.
        /// </summary>
        private readonly string ATTRIBUTE_ID = "id";
        private readonly string ATTRIBUTE_NAME = "name";

        public static readonly string ELEMENT_ROOT = "Motion";
        
        public int id;
        public string name = string.Empty;

        /// <summary>
        /// Load appends to this list without clearing it, so loading into an instance that already
        /// holds commands keeps the old ones ahead of the new.
        /// </summary>
        public List<ProfileCommand> commandList = new List<ProfileCommand>();


        /// <summary>
        /// Expects the reader on a Motion element; on any other node parseMotion stays false and
        /// the loop ends after one pass. It stops on the Motion end tag and returns true whenever
        /// it does not throw; a non-integer id makes int.Parse throw FormatException.
        /// </summary>
        public bool Load(XmlTextReader reader)
        {
            // enter element
            bool parseMotion = false;
            // Set while the reader is inside CommandList, so name is taken only from that element
            // and its descendants.
            bool parseCommandList = false;
            
            do
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        {
                            // create command instance
                            ProfileDragonCommand dragonCommand = null;
                            ProfileShortcutCommand shortcutCommand = null;
                            ProfileStartApplicationCommand startApplicationCommand = null;
                            ProfileTextCommand textCommand = null;
                            ProfileWaitingCommand waitingCommand = null;

                            if (reader.Name == ELEMENT_ROOT)
                            {
                                parseMotion = true;
                            }
                            if (reader.Name == ELEMENT_COMMANDLIST)
                            {
                                parseCommandList = true;
                            }

                            // Dragon command
                            if (reader.Name == ProfileDragonCommand.ELEMENT_ROOT)
                            {
                                // Each command element is parsed by its own class's Load from the
                                // current reader position, and the outer loop then resumes with
                                // reader.Read().
                                dragonCommand = new ProfileDragonCommand();
                                dragonCommand.Load(reader);
                            }
                            // Shortcut command
                            if (reader.Name == ProfileShortcutCommand.ELEMENT_ROOT)
                            {
                                shortcutCommand = new ProfileShortcutCommand();
                                shortcutCommand.Load(reader);
                            }
                            // Application command
                            if (reader.Name == ProfileStartApplicationCommand.ELEMENT_ROOT)
                            {
                                startApplicationCommand = new ProfileStartApplicationCommand();
                                startApplicationCommand.Load(reader);
                            }
                            // Text command
                            if (reader.Name == ProfileTextCommand.ELEMENT_ROOT)
                            {
                                textCommand = new ProfileTextCommand();
                                textCommand.Load(reader);
                            }
                            // Waiting command
                            if (reader.Name == ProfileWaitingCommand.ELEMENT_ROOT)
                            {
                                waitingCommand = new ProfileWaitingCommand();
                                waitingCommand.Load(reader);
                            }

                            // load attribute
                            if (
                                (dragonCommand == null)
                                && (shortcutCommand == null)
                                && (startApplicationCommand == null)
                                && (textCommand == null)
                                && (waitingCommand == null)
                                )
                            {
                                // Attributes are read only when no command was created here, so an
                                // id or name attribute on a command element cannot overwrite the
                                // motion's own id or name.
                                if (reader.MoveToFirstAttribute())
                                {
                                    do
                                    {
                                        if ((parseMotion) && (reader.Name == ATTRIBUTE_ID))
                                        {
                                            // parseMotion stays true inside the Motion, so an id
                                            // attribute on CommandList would also be taken here.
                                            id = int.Parse(reader.Value);
                                        }
                                        if ((parseCommandList) && (reader.Name == ATTRIBUTE_NAME))
                                        {
                                            name = reader.Value;
                                        }
                                    }
                                    while (reader.MoveToNextAttribute());
                                }
                            }

                            // add command
                            if (dragonCommand != null) commandList.Add(dragonCommand);
                            if (shortcutCommand != null) commandList.Add(shortcutCommand);
                            if (startApplicationCommand != null) commandList.Add(startApplicationCommand);
                            if (textCommand != null) commandList.Add(textCommand);
                            if (waitingCommand != null) commandList.Add(waitingCommand);
                        }
                        break;

                    case XmlNodeType.EndElement:
                        {
                            // Ending the Motion stops the loop before another Read, leaving the
                            // reader on this end tag for the enclosing
                            // ProfileTemplateApplication.Load to move past.
                            if (reader.Name == ELEMENT_ROOT)
                            {
                                parseMotion = false;
                            }
                            if (reader.Name == ELEMENT_COMMANDLIST) {
                                parseCommandList = false;
                            }
                        }
                        break;
                }

            } while ((parseMotion) && (reader.Read()));

            return true;
        }

        /// <summary>
        /// Always emits a CommandList, even when the list is empty and name is empty, and each
        /// command writes itself in list order, giving Load the same structure back.
        /// </summary>
        public bool Save(XmlTextWriter xmlWriter)
        {
            // element
            xmlWriter.WriteStartElement(ELEMENT_ROOT);
            xmlWriter.WriteAttributeString(ATTRIBUTE_ID, id.ToString());

            xmlWriter.WriteStartElement(ELEMENT_COMMANDLIST);
            xmlWriter.WriteAttributeString(ATTRIBUTE_NAME, name);
            foreach (ProfileCommand command1 in commandList) {
                command1.Save(xmlWriter);
            }
            xmlWriter.WriteEndElement();

            xmlWriter.WriteEndElement();
            
            return true;
        }

        // copy from other element
        public void Copy(ProfileApplicationControlMotion srcMotion)
        {
            id = srcMotion.id;
            name = srcMotion.name;

            // Existing commands are discarded first. Each source command is then recreated as a
            // new object of the same concrete class and filled by that class's Copy; a command
            // whose commandType matches none of the five cases is not carried over.
            commandList.Clear();
            foreach (ProfileCommand command1 in srcMotion.commandList) {
                ProfileCommand clonedCommand = null;
                switch (command1.commandType) {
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
                if (clonedCommand != null) {
                    clonedCommand.Copy(command1);
                    commandList.Add(clonedCommand);
                }
            }
        }

        // compare with other element
        public bool Equal(ProfileApplicationControlMotion srcMotion)
        {
            // id and name are compared first, with name compared ordinally. The command lists are
            // then compared by count and by membership: each source command must equal some
            // command here, found by a linear scan, so order does not matter.
            if (id != srcMotion.id)
            {
                return false;
            }
            if (name != srcMotion.name)
            {
                return false;
            }

            // comandList
            if (commandList.Count != srcMotion.commandList.Count)
            {
                return false;
            }
            foreach (ProfileCommand command1 in srcMotion.commandList)
            {
                // i is declared outside the for so its value survives the loop; i equal to Count
                // means the scan reached the end without a match.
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
