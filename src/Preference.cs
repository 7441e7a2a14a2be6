using System;
using System.IO;
using System.Xml;
using System.Reflection;

namespace RecMicConfigurationTool
{
    //*********************************************************
    // User preferences (Preference.xml in the application data folder)
    //*********************************************************
    internal class Preference
    {
        private static readonly string className = "Preference";

        //XML element names
        private readonly string ELEMENT_ROOT = "Preference";
        private readonly string ELEMENT_LANGUAGE = "Language";
        private readonly string ELEMENT_MAINDIALOG = "MainDialog";
        private readonly string ELEMENT_FIRMUPCHECK = "FirmUpCheck";
        private readonly string ELEMENT_APPLICATIONCONTROL = "ApplicationControl";

        //XML attribute names
        private readonly string ATTRIBUTE_ID = "id";
        private readonly string ATTRIBUTE_WIDTH = "width";
        private readonly string ATTRIBUTE_HEIGHT = "height";
        private readonly string ATTRIBUTE_DATE = "date";
        private readonly string ATTRIBUTE_TARGETAPP = "targetApp";
        private readonly string ATTRIBUTE_COMMANDTYPE = "commandType";

        // file path
        public string filePath = string.Empty;

        // language ID (e.g. "ENU"); empty until chosen
        public string languageId = string.Empty;

        // size of the main window; 0 means not saved yet
        public int mainDlgWidth = 0;
        public int mainDlgHeight = 0;

        // time of the last firmware update check, local yyyyMMddHHmmss
        public string firmUpCheckDate = string.Empty;

        // template shown on the Application Control tab; empty: all other applications
        public string targetApp = string.Empty;

        // step type last chosen in the command editor (ProfileCommand.COMMAND_TYPE)
        public int commandType = 0;

        // column widths of the two tabs
        public PreferenceDeviceConfigurationTab deviceConfigurationTab = new PreferenceDeviceConfigurationTab();
        public PreferenceApplicationControlTab applicationControlTab = new PreferenceApplicationControlTab();

        /// <summary>
        /// Reads filePath. A missing file returns false and leaves every field as it was; elements
        /// and attributes absent from the file keep their values too.
        /// </summary>
        public bool LoadPreference()
        {
            string logHeader = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);

            DebugLog.TraceDbg(logHeader);

            // A missing file is not an error for callers: the defaults stay in place.
            if (!File.Exists(filePath))
            {
                return false;
            }

            XmlTextReader reader = new XmlTextReader(filePath);
            // No DTD or external resource is fetched while reading.
            reader.XmlResolver = null;

            try
            {
                while (reader.Read())
                {
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        continue;
                    }

                    // The tab sections read their own subtree up to their end tag.
                    if (reader.Name == PreferenceDeviceConfigurationTab.ELEMENT_ROOT)
                    {
                        deviceConfigurationTab.Load(reader);
                        // Skips the attribute scan below, which would otherwise run on wherever
                        // the section's Load left the reader.
                        continue;
                    }
                    if (reader.Name == PreferenceApplicationControlTab.ELEMENT_ROOT)
                    {
                        applicationControlTab.Load(reader);
                        continue;
                    }

                    // Names are matched at any depth, so a Language element inside another section
                    // would also set languageId.
                    bool bLanguage = (reader.Name == ELEMENT_LANGUAGE);
                    bool bMainDialog = (reader.Name == ELEMENT_MAINDIALOG);
                    bool bFirmUpCheck = (reader.Name == ELEMENT_FIRMUPCHECK);
                    bool bApplicationControl = (reader.Name == ELEMENT_APPLICATIONCONTROL);

                    if (reader.MoveToFirstAttribute())
                    {
                        do
                        {
                            if (bLanguage && reader.Name == ATTRIBUTE_ID) { languageId = reader.Value; }
                            // int.Parse throws FormatException or OverflowException on a bad
                            // number. It leaves this method, because only XmlException is caught.
                            if (bMainDialog && reader.Name == ATTRIBUTE_WIDTH) { mainDlgWidth = int.Parse(reader.Value); }
                            if (bMainDialog && reader.Name == ATTRIBUTE_HEIGHT) { mainDlgHeight = int.Parse(reader.Value); }
                            if (bFirmUpCheck && reader.Name == ATTRIBUTE_DATE) { firmUpCheckDate = reader.Value; }
                            if (bApplicationControl && reader.Name == ATTRIBUTE_TARGETAPP) { targetApp = reader.Value; }
                            if (bApplicationControl && reader.Name == ATTRIBUTE_COMMANDTYPE) { commandType = int.Parse(reader.Value); }
                        } while (reader.MoveToNextAttribute());
                    }
                }
            }
            catch (XmlException ex)
            {
                // Malformed XML is only logged. Values read before the error stay set, and the
                // method still returns true.
                DebugLog.TraceErr(
                    string.Format("{0} XmlException, {1}", logHeader, ex.ToString())
                    );
            }
            finally
            {
                reader.Close();
            }

            return true;
        }

        /// <summary>
        /// Writes every field to filePath, replacing the file. Returns false when filePath is empty
        /// or the file cannot be written.
        /// </summary>
        public bool SavePreference()
        {
            string logHeader = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);

            DebugLog.TraceDbg(logHeader);

            // An empty path returns false without touching the disk.
            if (filePath.Length <= 0)
            {
                return false;
            }

            // The whole document is built in memory. The file is opened only afterwards, so it is
            // not truncated while the XML is being produced.
            StringWriter stringWriter = new StringWriter();
            XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter);

            try
            {
                // The declaration is written by hand: WriteStartDocument would declare the
                // StringWriter's UTF-16, while StreamWriter below writes UTF-8 by default.
                xmlWriter.WriteProcessingInstruction("xml", "version='1.0' encoding='utf-8'");
                xmlWriter.WriteStartElement(ELEMENT_ROOT);

                xmlWriter.WriteStartElement(ELEMENT_LANGUAGE);
                xmlWriter.WriteAttributeString(ATTRIBUTE_ID, languageId);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(ELEMENT_MAINDIALOG);
                xmlWriter.WriteAttributeString(ATTRIBUTE_WIDTH, mainDlgWidth.ToString());
                xmlWriter.WriteAttributeString(ATTRIBUTE_HEIGHT, mainDlgHeight.ToString());
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(ELEMENT_FIRMUPCHECK);
                xmlWriter.WriteAttributeString(ATTRIBUTE_DATE, firmUpCheckDate);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement(ELEMENT_APPLICATIONCONTROL);
                xmlWriter.WriteAttributeString(ATTRIBUTE_TARGETAPP, targetApp);
                xmlWriter.WriteAttributeString(ATTRIBUTE_COMMANDTYPE, commandType.ToString());
                xmlWriter.WriteEndElement();

                // The tab sections are nested in the root after the fixed elements. LoadPreference
                // finds them by name, so their order does not matter when reading.
                deviceConfigurationTab.Save(xmlWriter);
                applicationControlTab.Save(xmlWriter);

                xmlWriter.WriteEndElement();
            }
            catch (XmlException ex)
            {
                DebugLog.TraceErr(
                    string.Format("{0} XmlException, {1}", logHeader, ex.ToString())
                    );
            }
            finally
            {
                // Close flushes the writer into stringWriter, which must happen before ToString
                // below.
                xmlWriter.Close();
            }

            try
            {
                // FileMode.Create truncates an existing file.
                using (FileStream fileStream = new FileStream(filePath, FileMode.Create))
                using (StreamWriter streamWriter = new StreamWriter(fileStream))
                {
                    streamWriter.Write(stringWriter.ToString());
                }
            }
            catch (Exception ex)
            {
                DebugLog.TraceErr(
                    string.Format("{0} Exception, {1}", logHeader, ex.ToString())
                    );
                return false;
            }

            return true;
        }
    }
}
