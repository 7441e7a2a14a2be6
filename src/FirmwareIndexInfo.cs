using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// The firmware index that FirmwareDownloader downloads from the update server:
    /// <code>
    /// &lt;firmware_index&gt;
    ///   &lt;package name="23"&gt;                           (hexadecimal: 23 = RecMic, 45 = RecMic2)
    ///     &lt;baseurl&gt;http://host/path/&lt;/baseurl&gt;       (the file names are appended to it)
    ///     &lt;module&gt;
    ///       &lt;filename&gt;RecMic1_0200.bin&lt;/filename&gt;
    ///       &lt;description&gt;&lt;/description&gt;
    ///       &lt;version&gt;2.00&lt;/version&gt;                 (major.minor)
    ///       &lt;hash&gt;...&lt;/hash&gt;                         (MD5 of the file, hexadecimal)
    ///     &lt;/module&gt;
    ///   &lt;/package&gt;
    /// &lt;/firmware_index&gt;
    /// </code>
    /// Callers read the first module of a package, so a package without a module makes the
    /// index invalid.
    /// </summary>
    class FirmwareIndexInfo
    {
        private static readonly string ELEMENT_ROOT = "firmware_index";
        private static readonly string ELEMENT_PACKAGE = "package";

        private static readonly string className = "FirmwareIndexInfo";

        public List<FirmwareIndexInfo_Package> lstPackage = new List<FirmwareIndexInfo_Package>();

        public bool Load(string path)
        {
            string strDbgTrace = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(string.Format("{0} {1}", strDbgTrace, path));

            lstPackage.Clear();

            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(path);
            }
            catch (Exception ex)
            {
                DebugLog.TraceErr(string.Format("{0} {1}", strDbgTrace, ex.Message));
                return false;
            }

            XmlElement root = doc.DocumentElement;
            if (root == null || root.Name != ELEMENT_ROOT)
            {
                DebugLog.TraceErr(string.Format("{0} No {1} element", strDbgTrace, ELEMENT_ROOT));
                return false;
            }

            foreach (XmlNode node in root.SelectNodes(ELEMENT_PACKAGE))
            {
                FirmwareIndexInfo_Package package = new FirmwareIndexInfo_Package();
                if (!package.Load(node))
                {
                    DebugLog.TraceErr(string.Format("{0} Invalid package", strDbgTrace));
                    lstPackage.Clear();
                    return false;
                }
                lstPackage.Add(package);
            }

            return true;
        }
    }
}
