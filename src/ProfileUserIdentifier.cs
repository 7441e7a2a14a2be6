/*
 * Holds a single login ID and stores it as a UserIdentifier XML element with one LoginID text
 * child. Load reads from the reader's current UserIdentifier start tag to the matching end tag and
 * takes the LoginID text. Save writes the same two elements, so its output can be read back by
 * Load. Copy and Equal act on the one field.
 */
using System;
using System.Xml;

namespace RecMicConfigurationTool
{
    public class ProfileUserIdentifier
    {
        #region Attribute
        private readonly String ELEMENT_LOGINID = "LoginID";
        #endregion

        #region Global variable
        /// <summary>
        /// Public and static so a parent loader can match this element's start tag before calling
        /// Load.
        /// </summary>
        public static readonly String ELEMENT_ROOT = "UserIdentifier";

        public String loginId = String.Empty;
        #endregion

        #region Method
        /// <summary>
        /// Expects the reader on the UserIdentifier start tag; any other start position ends the
        /// loop after one pass with loginId unchanged. Returns with the reader on the
        /// UserIdentifier end tag, for the caller's Read to step past. Always returns true.
        /// </summary>
        public Boolean Load(XmlTextReader reader)
        {
            Boolean blRootElement = false;
            Boolean blLoginIdElement = false;

            do
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (reader.Name == ELEMENT_ROOT)
                        {
                            blRootElement = true;
                        }
                        else if (reader.Name == ELEMENT_LOGINID)
                        {
                            blLoginIdElement = true;
                        }
                        break;

                    case XmlNodeType.Text:
                        // Text is taken only between the LoginID start and end tags. An empty
                        // LoginID yields no Text node and leaves loginId as it was.
                        if (blLoginIdElement)
                        {
                            loginId = reader.Value;
                        }
                        break;

                    case XmlNodeType.EndElement:
                        if (reader.Name == ELEMENT_ROOT)
                        {
                            blRootElement = false;
                        }
                        else if (reader.Name == ELEMENT_LOGINID)
                        {
                            blLoginIdElement = false;
                        }
                        break;

                    default:
                        break;
                }
            } while (blRootElement && reader.Read());

            return (true);
        }

        /// <summary>
        /// Writes UserIdentifier with LoginID inside it; the inner WriteEndElement must come first
        /// so the outer one closes the root. Always returns true.
        /// </summary>
        public Boolean Save(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteStartElement(ELEMENT_ROOT); // Root

            xmlWriter.WriteStartElement(ELEMENT_LOGINID); // Login ID
            xmlWriter.WriteString(loginId);
            xmlWriter.WriteEndElement();

            xmlWriter.WriteEndElement();

            return (true);
        }

        public void Copy(ProfileUserIdentifier srcUserIdentifier)
        {
            loginId = srcUserIdentifier.loginId;
        }

        public Boolean Equal(ProfileUserIdentifier srcUserIdentifier)
        {
            // Ordinal, case-sensitive comparison through the string == operator.
            if (loginId != srcUserIdentifier.loginId)
            {
                return (false);
            }
            return (true);
        }
        #endregion
    }
}
