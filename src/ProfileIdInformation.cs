/*
 * Groups a user identifier and an active-device record under one IdInformation XML element and
 * passes loading, saving, copying and comparing down to those two parts. Load scans the
 * IdInformation element. On either child's start tag, it lets that child's Load consume the reader
 * up to the child's end tag, then carries on. Save writes both children inside the root in a fixed
 * order.
 */
using System;
using System.Xml;

namespace RecMicConfigurationTool
{
    public class ProfileIdInformation
    {
        #region Global variable
        public static readonly String ELEMENT_ROOT = "IdInformation";

        public ProfileUserIdentifier userIdentifier = new ProfileUserIdentifier();
        public ProfileActiveDevice activeDevice = new ProfileActiveDevice();
        #endregion

        #region Method
        /// <summary>
        /// The reader must start on the IdInformation start tag; otherwise the loop runs once and
        /// nothing is loaded. The two children may appear in either order. Always returns true.
        /// </summary>
        public Boolean Load(XmlTextReader reader)
        {
            Boolean blRootElement = false;

            do
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (reader.Name == ELEMENT_ROOT)
                        {
                            blRootElement = true;
                        }
                        else if (reader.Name == ProfileUserIdentifier.ELEMENT_ROOT)
                        {
                            // The child returns with the reader on its own end tag, which this
                            // loop's next Read steps past.
                            userIdentifier.Load(reader);
                        }
                        else if (reader.Name == ProfileActiveDevice.ELEMENT_ROOT)
                        {
                            activeDevice.Load(reader);
                        }
                        break;

                    case XmlNodeType.EndElement:
                        if (reader.Name == ELEMENT_ROOT)
                        {
                            blRootElement = false;
                        }
                        break;

                    default:
                        break;
                }
            } while (blRootElement && reader.Read());

            return (true);
        }

        public Boolean Save(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteStartElement(ELEMENT_ROOT); // Root

            userIdentifier.Save(xmlWriter);
            activeDevice.Save(xmlWriter);

            // Closes IdInformation after both children so they stay nested inside it.
            xmlWriter.WriteEndElement();

            return (true);
        }

        /// <summary>
        /// Copies values into this object's existing children instead of sharing the source's child
        /// objects, so later edits on either side stay separate.
        /// </summary>
        public void Copy(ProfileIdInformation srcIdInformation)
        {
            userIdentifier.Copy(srcIdInformation.userIdentifier);
            activeDevice.Copy(srcIdInformation.activeDevice);
        }

        public Boolean Equal(ProfileIdInformation srcIdInformation)
        {
            // Stops at the first part that differs; both parts must match for true.
            if (!userIdentifier.Equal(srcIdInformation.userIdentifier))
            {
                return (false);
            }
            if (!activeDevice.Equal(srcIdInformation.activeDevice))
            {
                return (false);
            }
            return (true);
        }
        #endregion
    }
}
