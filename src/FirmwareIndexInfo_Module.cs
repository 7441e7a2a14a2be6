using System;
using System.Xml;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// One module of a firmware index package (see FirmwareIndexInfo). filename and description
    /// are relative to the package's baseurl; version is "major.minor"; hash is the MD5 of the
    /// file in hexadecimal digits.
    /// </summary>
    class FirmwareIndexInfo_Module
    {
        private static readonly string ELEMENT_FILENAME = "filename";
        private static readonly string ELEMENT_DESCRIPTION = "description";
        private static readonly string ELEMENT_VERSION = "version";
        private static readonly string ELEMENT_HASH = "hash";

        public string filename = string.Empty;
        public string description = string.Empty;
        public string version = string.Empty;
        public string hash = string.Empty;

        /// <summary>
        /// Reads a module element; an absent child leaves its field empty.
        /// </summary>
        public void Load(XmlNode node)
        {
            filename = GetText(node, ELEMENT_FILENAME);
            description = GetText(node, ELEMENT_DESCRIPTION);
            version = GetText(node, ELEMENT_VERSION);
            hash = GetText(node, ELEMENT_HASH);
        }

        private static string GetText(XmlNode node, string element)
        {
            XmlNode child = node.SelectSingleNode(element);
            if (child == null)
            {
                return string.Empty;
            }
            return child.InnerText.Trim();
        }
    }
}
