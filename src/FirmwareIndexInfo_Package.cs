using System;
using System.Collections.Generic;
using System.Xml;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// One package of the firmware index (see FirmwareIndexInfo): the firmware of one device
    /// generation. name is hexadecimal text, as the callers parse it.
    /// </summary>
    class FirmwareIndexInfo_Package
    {
        private static readonly string ATTRIBUTE_NAME = "name";
        private static readonly string ELEMENT_BASEURL = "baseurl";
        private static readonly string ELEMENT_MODULE = "module";

        public string name = string.Empty;
        public string baseurl = string.Empty;
        public List<FirmwareIndexInfo_Module> lstModule = new List<FirmwareIndexInfo_Module>();

        /// <summary>
        /// Reads a package element. Returns false when it has no module.
        /// </summary>
        public bool Load(XmlNode node)
        {
            XmlAttribute attrName = node.Attributes[ATTRIBUTE_NAME];
            name = (attrName != null) ? attrName.Value.Trim() : string.Empty;

            XmlNode nodeBaseUrl = node.SelectSingleNode(ELEMENT_BASEURL);
            baseurl = (nodeBaseUrl != null) ? nodeBaseUrl.InnerText.Trim() : string.Empty;

            lstModule.Clear();
            foreach (XmlNode nodeModule in node.SelectNodes(ELEMENT_MODULE))
            {
                FirmwareIndexInfo_Module module = new FirmwareIndexInfo_Module();
                module.Load(nodeModule);
                lstModule.Add(module);
            }

            return (lstModule.Count > 0);
        }
    }
}
