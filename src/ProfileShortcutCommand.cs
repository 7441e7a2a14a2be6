using System.Collections.Generic;
using System.Xml;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// Shortcut step: modifier bits (1 Ctrl, 2 Shift, 4 Alt, 8 Windows, as in ShortcutEditorForm)
    /// and up to six key codes (System.Windows.Forms.Keys values), stored as a ShortcutCommand
    /// element with one KeyCode child per key.
    /// </summary>
    public class ProfileShortcutCommand : ProfileCommand
    {
        public static readonly string ELEMENT_ROOT = "ShortcutCommand";
        private readonly string ELEMENT_KEYCODE = "KeyCode";
        private readonly string ATTRIBUTE_MODIFIERKEYS = "modifierKeys";

        public byte modifierKeys = 0x00;
        public List<int> keyCodeList = new List<int>();

        public ProfileShortcutCommand()
        {
            commandType = COMMAND_TYPE.Shortcut;
        }

        /// <summary>
        /// Expects the reader on the ShortcutCommand element and reads until its end tag. Each
        /// KeyCode child appends one entry, in document order.
        /// </summary>
        public override bool Load(XmlTextReader reader)
        {
            bool elemRoot = false;
            bool elemKeyCode = false;

            do
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        {
                            bool isRoot = (reader.Name == ELEMENT_ROOT);
                            bool isEmptyElem = reader.IsEmptyElement;
                            if (isRoot)
                            {
                                elemRoot = true;
                            }
                            // An empty KeyCode has no text and no end tag, so its flag stays off.
                            if (reader.Name == ELEMENT_KEYCODE && !isEmptyElem)
                            {
                                elemKeyCode = true;
                            }
                            if (isRoot && reader.MoveToFirstAttribute())
                            {
                                do
                                {
                                    if (reader.Name == ATTRIBUTE_MODIFIERKEYS)
                                    {
                                        modifierKeys = byte.Parse(reader.Value);
                                    }
                                } while (reader.MoveToNextAttribute());
                            }
                            // A self-closing root has no end tag, so the loop must end here.
                            if (isRoot && isEmptyElem)
                            {
                                elemRoot = false;
                            }
                        }
                        break;

                    case XmlNodeType.Text:
                        {
                            if (elemKeyCode)
                            {
                                keyCodeList.Add(int.Parse(reader.Value));
                            }
                        }
                        break;

                    case XmlNodeType.EndElement:
                        {
                            if (reader.Name == ELEMENT_ROOT)
                            {
                                elemRoot = false;
                            }
                            if (reader.Name == ELEMENT_KEYCODE)
                            {
                                elemKeyCode = false;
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
            xmlWriter.WriteAttributeString(ATTRIBUTE_MODIFIERKEYS, modifierKeys.ToString());
            foreach (int keyCode in keyCodeList)
            {
                xmlWriter.WriteStartElement(ELEMENT_KEYCODE);
                xmlWriter.WriteString(keyCode.ToString());
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();

            return true;
        }

        /// <summary>
        /// The key list is duplicated so the two commands do not share it.
        /// </summary>
        public override void Copy(ProfileCommand srcCommand)
        {
            modifierKeys = ((ProfileShortcutCommand)srcCommand).modifierKeys;
            keyCodeList = new List<int>(((ProfileShortcutCommand)srcCommand).keyCodeList);
        }

        /// <summary>
        /// Keys are compared in order, since the order is the order they are pressed in.
        /// </summary>
        public override bool Equal(ProfileCommand srcCommand)
        {
            if (srcCommand.commandType != commandType)
            {
                return false;
            }
            ProfileShortcutCommand src = (ProfileShortcutCommand)srcCommand;
            if (modifierKeys != src.modifierKeys)
            {
                return false;
            }
            if (keyCodeList.Count != src.keyCodeList.Count)
            {
                return false;
            }
            for (int i = 0; i < keyCodeList.Count; i++)
            {
                if (keyCodeList[i] != src.keyCodeList[i])
                {
                    return false;
                }
            }

            return true;
        }
    }
}
