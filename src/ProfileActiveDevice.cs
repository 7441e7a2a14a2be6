/*
 * Reads and writes one device's model name, serial number, firmware version and user ID as an
 * ActiveDevice XML element with four text children, and copies or compares those values between
 * instances. Load walks a forward-only XmlTextReader from the ActiveDevice start tag to its end
 * tag. It keeps one flag per child element to decide which field a Text node belongs to. Save
 * writes the same element names, so its output can be read back by Load. The four public string
 * fields are the only state and start empty.
 */
using System;
using System.Xml;

namespace RecMicConfigurationTool
{
    public class ProfileActiveDevice
    {
        #region Attribute
        /// <summary>
        /// These child element names are shared by Load and Save. Renaming one changes the written
        /// format, and Load would stop filling that field from files written with the old name.
        /// </summary>
        private readonly String ELEMENT_MODELNAME = "ModelName";
        private readonly String ELEMENT_SERIALNUMBER = "SerialNumber";
        private readonly String ELEMENT_FIRMWAREVERSION = "FirmwareVersion";
        private readonly String ELEMENT_USERID = "UserID";
        #endregion

        #region Global variable
        /// <summary>
        /// Public and static so a parent loader can recognise this element's start tag and hand the
        /// reader over to Load.
        /// </summary>
        public static readonly String ELEMENT_ROOT = "ActiveDevice";

        public String modelName = String.Empty;
        public String serialNumber = String.Empty;
        public String firmwareVersion = String.Empty;
        public String userId = String.Empty;
        #endregion

        #region Method
        /// <summary>
        /// Precondition: the reader sits on the ActiveDevice start tag. The first pass examines
        /// that current node without reading. If the node is anything else, the root flag stays
        /// false, the loop ends after one pass and every field keeps its value. Always returns
        /// true.
        /// </summary>
        public Boolean Load(XmlTextReader reader)
        {
            Boolean blRootElement = false;
            Boolean blModelNameElement = false;
            Boolean blSerialNumberElement = false;
            Boolean blFirmwareVersionElement = false;
            Boolean blUserIdElement = false;

            // A do-while is used so the node the caller is already on is handled before the first
            // Read.
            do
            {
                switch (reader.NodeType)
                {
                    // Element names other than these five fall through with no effect, so unknown
                    // children are skipped rather than rejected.
                    case XmlNodeType.Element:
                        if (reader.Name == ELEMENT_ROOT)
                        {
                            blRootElement = true;
                        }
                        else if (reader.Name == ELEMENT_MODELNAME)
                        {
                            blModelNameElement = true;
                        }
                        else if (reader.Name == ELEMENT_SERIALNUMBER)
                        {
                            blSerialNumberElement = true;
                        }
                        else if (reader.Name == ELEMENT_FIRMWAREVERSION)
                        {
                            blFirmwareVersionElement = true;
                        }
                        else if (reader.Name == ELEMENT_USERID)
                        {
                            blUserIdElement = true;
                        }
                        break;

                    // Only a child whose flag is still set takes the text. For example, in
                    // <SerialNumber>A1</SerialNumber> the Text node "A1" goes to serialNumber. A
                    // child with no text produces no Text node, so its field keeps the value it
                    // had before Load.
                    case XmlNodeType.Text:
                        if (blModelNameElement)
                        {
                            modelName = reader.Value;
                        }
                        if (blSerialNumberElement)
                        {
                            serialNumber = reader.Value;
                        }
                        if (blFirmwareVersionElement)
                        {
                            firmwareVersion = reader.Value;
                        }
                        if (blUserIdElement)
                        {
                            userId = reader.Value;
                        }
                        break;

                    // Clearing the root flag ends the loop before Read is called again. Load
                    // therefore returns with the reader still on the ActiveDevice end tag, and the
                    // caller's next Read moves past it.
                    case XmlNodeType.EndElement:
                        if (reader.Name == ELEMENT_ROOT)
                        {
                            blRootElement = false;
                        }
                        else if (reader.Name == ELEMENT_MODELNAME)
                        {
                            blModelNameElement = false;
                        }
                        else if (reader.Name == ELEMENT_SERIALNUMBER)
                        {
                            blSerialNumberElement = false;
                        }
                        else if (reader.Name == ELEMENT_FIRMWAREVERSION)
                        {
                            blFirmwareVersionElement = false;
                        }
                        else if (reader.Name == ELEMENT_USERID)
                        {
                            blUserIdElement = false;
                        }
                        break;

                    default:
                        break;
                }
            } while (blRootElement && reader.Read());

            return (true);
        }

        /// <summary>
        /// Writes the root and its four children in the order model name, serial number, firmware
        /// version, user ID; Load does not depend on that order. Always returns true.
        /// </summary>
        public Boolean Save(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteStartElement(ELEMENT_ROOT); // Root

            xmlWriter.WriteStartElement(ELEMENT_MODELNAME); // Model name
            xmlWriter.WriteString(modelName);
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement(ELEMENT_SERIALNUMBER); // Serial number
            xmlWriter.WriteString(serialNumber);
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement(ELEMENT_FIRMWAREVERSION); // Firmware version
            xmlWriter.WriteString(firmwareVersion);
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement(ELEMENT_USERID); // User ID
            xmlWriter.WriteString(userId);
            xmlWriter.WriteEndElement();

            // Closes ActiveDevice. Without it, whatever the caller writes next would be nested
            // inside this element.
            xmlWriter.WriteEndElement();

            return (true);
        }

        public void Copy(ProfileActiveDevice srcActiveDevice)
        {
            // Strings are immutable, so assigning the references gives this instance independent
            // values.
            modelName = srcActiveDevice.modelName;
            serialNumber = srcActiveDevice.serialNumber;
            firmwareVersion = srcActiveDevice.firmwareVersion;
            userId = srcActiveDevice.userId;
        }

        /// <summary>
        /// Compares the four fields with the string == operator, which is ordinal and
        /// case-sensitive, and returns false at the first difference. For example, "dr_2200" and
        /// "DR_2200" are unequal.
        /// </summary>
        public Boolean Equal(ProfileActiveDevice srcActiveDevice)
        {
            if (modelName != srcActiveDevice.modelName)
            {
                return (false);
            }
            if (serialNumber != srcActiveDevice.serialNumber)
            {
                return (false);
            }
            if (firmwareVersion != srcActiveDevice.firmwareVersion)
            {
                return (false);
            }
            if (userId != srcActiveDevice.userId)
            {
                return (false);
            }
            return (true);
        }
        #endregion
    }
}
