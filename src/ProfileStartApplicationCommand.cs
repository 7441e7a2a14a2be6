using System.Xml;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// Start-application step: executable path, command line, window mode (0 normal, 1 minimized,
    /// 2 maximized, as StartApplicationEditorForm lists them) and whether application control pauses
    /// while the program runs. Stored as a StartApplicationCommand element.
    /// </summary>
    public class ProfileStartApplicationCommand : ProfileCommand
    {
        public static readonly string ELEMENT_ROOT = "StartApplicationCommand";
        private readonly string ATTRIBUTE_APPLICATION = "application";
        private readonly string ATTRIBUTE_COMMANDLINE = "commandLine";
        private readonly string ATTRIBUTE_STARTMODE = "startMode";
        private readonly string ATTRIBUTE_RESTRICT = "restrict";

        public string application = string.Empty;
        public string commandLine = string.Empty;
        /// <summary>
        /// The range is 0..255, because byte.Parse below throws OverflowException for larger or
        /// negative values.
        /// </summary>
        public byte startMode = 0;
        public bool restrict = false;

        public ProfileStartApplicationCommand()
        {
            commandType = COMMAND_TYPE.StartApplication;
        }

        /// <summary>
        /// Expects the reader on the StartApplicationCommand element and reads until its end; a
        /// self-closing element ends after its attributes.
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
                                // Read before moving to the attributes, because IsEmptyElement is
                                // false on an attribute node.
                                isEmptyElem = reader.IsEmptyElement;
                            }
                            if (isRoot && reader.MoveToFirstAttribute())
                            {
                                do
                                {
                                    if (reader.Name == ATTRIBUTE_APPLICATION)
                                    {
                                        application = reader.Value;
                                    }
                                    if (reader.Name == ATTRIBUTE_COMMANDLINE)
                                    {
                                        commandLine = reader.Value;
                                    }
                                    if (reader.Name == ATTRIBUTE_STARTMODE)
                                    {
                                        // "256" or "-1" throws OverflowException and non-numeric
                                        // text throws FormatException; neither is caught here.
                                        startMode = byte.Parse(reader.Value);
                                    }
                                    // Only "0" is false, as for the template's enable attribute.
                                    if (reader.Name == ATTRIBUTE_RESTRICT)
                                    {
                                        // So "", "false" and "1" all read as true. Save only ever
                                        // writes "1" or "0".
                                        restrict = (reader.Value != "0");
                                    }
                                } while (reader.MoveToNextAttribute());
                            }
                            if (isEmptyElem)
                            {
                                // A self-closing element sends no EndElement, so the loop must
                                // stop here or it would read past the element.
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
            xmlWriter.WriteAttributeString(ATTRIBUTE_APPLICATION, application);
            xmlWriter.WriteAttributeString(ATTRIBUTE_COMMANDLINE, commandLine);
            xmlWriter.WriteAttributeString(ATTRIBUTE_STARTMODE, startMode.ToString());
            // Written as "1"/"0" so Load's "not 0" rule gives back the same value.
            xmlWriter.WriteAttributeString(ATTRIBUTE_RESTRICT, restrict ? "1" : "0");
            xmlWriter.WriteEndElement();

            return true;
        }

        public override void Copy(ProfileCommand srcCommand)
        {
            // A source of another step type throws InvalidCastException. Callers must check
            // commandType first, as Equal does.
            ProfileStartApplicationCommand src = (ProfileStartApplicationCommand)srcCommand;
            application = src.application;
            commandLine = src.commandLine;
            startMode = src.startMode;
            restrict = src.restrict;
        }

        public override bool Equal(ProfileCommand srcCommand)
        {
            if (srcCommand.commandType != commandType)
            {
                return false;
            }
            // The commandType check above makes this cast safe.
            ProfileStartApplicationCommand src = (ProfileStartApplicationCommand)srcCommand;
            if (application != src.application)
            {
                return false;
            }
            if (commandLine != src.commandLine)
            {
                return false;
            }
            if (startMode != src.startMode)
            {
                return false;
            }
            if (restrict != src.restrict)
            {
                return false;
            }

            return true;
        }
    }
}
