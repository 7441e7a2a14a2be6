/*
 * Holds the two column widths of a button list and moves them to and from an XML fragment rooted
 * at DeviceConfigurationTab, which contains one ButtonListColumnWidth element with integer button
 * and function attributes. Save writes that fragment and Load reads it back from a reader the
 * caller has already positioned.
 */
using System.Xml;

namespace RecMicConfigurationTool
{
    class PreferenceDeviceConfigurationTab
    {
        public static readonly string ELEMENT_ROOT = "DeviceConfigurationTab";
        private readonly string ELEMENT_BUTTONLIST_COLUMNWIDTH = "ButtonListColumnWidth";
        private readonly string ATTRIBUTE_BUTTON = "button";
        private readonly string ATTRIBUTE_FUNCTION = "function";

        public struct ButtonListColumnWidth
        {
            public int button;
            public int function;
        }
        public ButtonListColumnWidth buttonListColumnWidth;

        public PreferenceDeviceConfigurationTab()
        {
            buttonListColumnWidth.button = 0;
            buttonListColumnWidth.function = 0;
        }

        /// <summary>
        /// The reader must be on the root start element, or the loop runs once and reads nothing.
        /// Otherwise it reads until the root's end element and leaves the reader there. Attributes
        /// that are missing keep their old values, unknown names are ignored, and a non-numeric
        /// value makes int.Parse throw. The result is always true.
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

                            if (reader.Name == ELEMENT_ROOT)
                            {
                                bRoot = true;
                            }

                            if (reader.Name == ELEMENT_BUTTONLIST_COLUMNWIDTH) { bButtonListColumnWidth = true; }

                            // The element flag is computed first because after this move
                            // reader.Name holds an attribute name.
                            if (reader.MoveToFirstAttribute())
                            {
                                do
                                {
                                    if (bButtonListColumnWidth && reader.Name == ATTRIBUTE_BUTTON) { buttonListColumnWidth.button = int.Parse(reader.Value); }
                                    if (bButtonListColumnWidth && reader.Name == ATTRIBUTE_FUNCTION) { buttonListColumnWidth.function = int.Parse(reader.Value); }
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
        /// button 80 and function 160 give &lt;ButtonListColumnWidth button="80" function="160"
        /// /&gt; inside the root; always returns true.
        /// </summary>
        public bool Save(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteStartElement(ELEMENT_ROOT);

            xmlWriter.WriteStartElement(ELEMENT_BUTTONLIST_COLUMNWIDTH);
            xmlWriter.WriteAttributeString(ATTRIBUTE_BUTTON, buttonListColumnWidth.button.ToString());
            xmlWriter.WriteAttributeString(ATTRIBUTE_FUNCTION, buttonListColumnWidth.function.ToString());
            xmlWriter.WriteEndElement();

            xmlWriter.WriteEndElement();

            return (true);
        }
    }
}
