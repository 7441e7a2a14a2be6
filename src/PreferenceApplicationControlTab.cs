/*
 * Holds the column widths of two lists, one keyed by button and one by motion, and moves them to
 * and from an XML fragment rooted at ApplicationControlTab. Save writes the root with two child
 * elements whose integer attributes carry the widths. Load walks a reader forward through the same
 * shape and fills the two structs from the attributes it recognises. Both methods work on a reader
 * or writer the caller has already opened and positioned.
 */
using System.Xml;

namespace RecMicConfigurationTool
{
    class PreferenceApplicationControlTab
    {
        /// <summary>
        /// Public and static, unlike the other names, so it can be read without an instance; Load
        /// keeps reading only after it has seen an element with this name.
        /// </summary>
        public static readonly string ELEMENT_ROOT = "ApplicationControlTab";
        private readonly string ELEMENT_BUTTONLIST_COLUMNWIDTH = "ButtonListColumnWidth";
        private readonly string ELEMENT_MOTIONLIST_COLUMNWIDTH = "MotionListColumnWidth";
        private readonly string ATTRIBUTE_BUTTON = "button";
        private readonly string ATTRIBUTE_MOTION = "motion";
        private readonly string ATTRIBUTE_COMMAND = "command";

        public struct ButtonListColumnWidth
        {
            public int button;
            public int command;
        }
        /// <summary>
        /// Widths start at 0 and keep their previous value for any attribute Load does not find.
        /// </summary>
        public ButtonListColumnWidth buttonListColumnWidth;

        public struct MotionListColumnWidth
        {
            public int motion;
            public int command;
        }
        public MotionListColumnWidth motionListColumnWidth;

        public PreferenceApplicationControlTab()
        {
            buttonListColumnWidth.button = 0;
            buttonListColumnWidth.command = 0;
            motionListColumnWidth.motion = 0;
            motionListColumnWidth.command = 0;
        }

        /// <summary>
        /// The reader must be on the root start element: on any other node bRoot stays false and
        /// the loop runs once without reading. Otherwise it reads up to the matching end element
        /// and stops there, because the short-circuit skips reader.Read() once bRoot turns false.
        /// Unknown elements and attributes are ignored, a non-numeric value makes int.Parse throw
        /// out of Load, and the result is always true.
        /// </summary>
        public bool Load(XmlTextReader reader)
        {
            bool bRoot = false;
            do
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        {
                            bool bButtonListColumnWidth = false;
                            bool bMotionListColumnWidth = false;

                            if (reader.Name == ELEMENT_ROOT)
                            {
                                bRoot = true;
                            }

                            if (reader.Name == ELEMENT_BUTTONLIST_COLUMNWIDTH) { bButtonListColumnWidth = true; }
                            if (reader.Name == ELEMENT_MOTIONLIST_COLUMNWIDTH) { bMotionListColumnWidth = true; }

                            // The flags are set before this call because moving onto an attribute
                            // changes reader.Name to that attribute's name.
                            if (reader.MoveToFirstAttribute())
                            {
                                do
                                {
                                    // command appears on both child elements, so the flag picks
                                    // the struct: command="150" on MotionListColumnWidth sets only
                                    // motionListColumnWidth.command to 150.
                                    if (bButtonListColumnWidth && reader.Name == ATTRIBUTE_BUTTON) { buttonListColumnWidth.button = int.Parse(reader.Value); }
                                    if (bButtonListColumnWidth && reader.Name == ATTRIBUTE_COMMAND) { buttonListColumnWidth.command = int.Parse(reader.Value); }
                                    if (bMotionListColumnWidth && reader.Name == ATTRIBUTE_MOTION) { motionListColumnWidth.motion = int.Parse(reader.Value); }
                                    if (bMotionListColumnWidth && reader.Name == ATTRIBUTE_COMMAND) { motionListColumnWidth.command = int.Parse(reader.Value); }
                                } while (reader.MoveToNextAttribute());
                            }
                        }
                        break;

                    case XmlNodeType.EndElement:
                        {
                            if (reader.Name == ELEMENT_ROOT)
                            {
                                bRoot = false;
                            }
                        }
                        break;
                }
            } while (bRoot && reader.Read());

            return (true);
        }

        /// <summary>
        /// button 120 and command 200 produce &lt;ButtonListColumnWidth button="120" command="200"
        /// /&gt; inside the root, which is the shape Load reads back; always returns true.
        /// </summary>
        public bool Save(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteStartElement(ELEMENT_ROOT);

            xmlWriter.WriteStartElement(ELEMENT_BUTTONLIST_COLUMNWIDTH);
            xmlWriter.WriteAttributeString(ATTRIBUTE_BUTTON, buttonListColumnWidth.button.ToString());
            xmlWriter.WriteAttributeString(ATTRIBUTE_COMMAND, buttonListColumnWidth.command.ToString());
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement(ELEMENT_MOTIONLIST_COLUMNWIDTH);
            xmlWriter.WriteAttributeString(ATTRIBUTE_MOTION, motionListColumnWidth.motion.ToString());
            xmlWriter.WriteAttributeString(ATTRIBUTE_COMMAND, motionListColumnWidth.command.ToString());
            xmlWriter.WriteEndElement();

            xmlWriter.WriteEndElement();

            return (true);
        }
    }
}
