/*
 * Finds, downloads and imports firmware images for two device generations through one shared
 * instance. Initialize reads the index URL from a config file under the application's Update
 * folder, records the version of any firmware already imported under Firmware/RecMic1 or
 * Firmware/RecMic2, and loads a local copy of the index if one is present. StartDownload fills a
 * DownloadInfo for the index, a description or a firmware image, then runs DownloadThread, which
 * polls flags set by the downloader's status callback, imports firmware on success and posts the
 * outcome to a window. IsNewerFirmUp compares the index's version for the current device with the
 * device's version and the imported version, and GetDescriptionUrl renders a downloaded
 * description to HTML.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// Holds all download state for the process. Only one download is tracked at a time, in
    /// downloadInfo, and every method that inspects a firmware file reinitializes the shared
    /// firmwareInfo parser.
    /// </summary>
    class FirmwareDownloader
    {
        /// <summary>
        /// Sent as the lParam of the completion message. Succeeded means the downloader reported
        /// Finished and, for firmware, the import also worked. Canceled means StopDownload ended
        /// the wait before the downloader reported its end.
        /// </summary>
        public enum DownloadResult
        {
            Succeeded = 0,
            Failed,
            Canceled
        }

        /// <summary>
        /// Chooses the URL and target path in StartDownload and is sent as the wParam of the
        /// completion message; None sets no URL or path.
        /// </summary>
        public enum DownloadType
        {
            None = 0,
            IndexInfo,
            Description,
            Firmware
        }

        /// <summary>
        /// Record of the imported firmware for one generation. A version of 0 means nothing is
        /// imported. The version packs the major number in the upper 16 bits and the minor number
        /// in the lower 16 bits, so 0x00020005 is shown as 2.05.
        /// </summary>
        private class FirmwareInfo
        {
            public string strImportDir = string.Empty;
            public string strFirmware = string.Empty;
            public uint version = 0;
            public string strVersion = string.Empty;
        }

        /// <summary>
        /// State of the single running download, replaced as a whole by each StartDownload.
        /// DownloadThread reads it, the status callback writes downloaderStatus and bDownloaderEnd,
        /// and StopDownload clears bDownloadThread to end the wait loop.
        /// </summary>
        private class DownloadInfo
        {
            public IntPtr hForm = IntPtr.Zero;
            public DownloadType downloadType = DownloadType.None;
            public string strDownloadUrl = string.Empty;
            public string strDownloadPath = string.Empty;
            public string strHash = string.Empty;
            public int generation = 0;
            public Thread threadDownload = null;
            /// <summary>
            /// Keep-waiting flag: it stays true while the thread should wait for the downloader,
            /// and StopDownload clears it to request cancellation.
            /// </summary>
            public bool bDownloadThread = false;
            public SOLLATRA.UpdateManagerLibrary.DownloaderStatus downloaderStatus;
            /// <summary>
            /// Copied from the callback's end argument; true means the downloader ended on its own,
            /// whatever its final status.
            /// </summary>
            public bool bDownloaderEnd = false;
        }

        private readonly string DIRNAME_UPDATE = "Update";
        private readonly string DIRNAME_IMPORT_FIRMWARE = "Firmware";
        private readonly string DIRNAME_IMPORT_RECMIC1 = "RecMic1";
        private readonly string DIRNAME_IMPORT_RECMIC2 = "RecMic2";
        private readonly string FILENAME_IMPORT_FIRMWARE = "Firm.bin";
        private readonly string FILENAME_OLSERVICE = "olservice.dat";
        private readonly string FILENAME_STYLESHEET = "RSSCore.xsl";
        private readonly string FILENAME_DESCRIPTION = "Description.html";
        /// <summary>
        /// XPath into the config XML loaded by GetFirmUpInfoURL; it selects the URL of the index
        /// file.
        /// </summary>
        private readonly string FIRMWARE_UPDATE_INFO_URL = "services/sollatra_service_info/firmware_update_info/url";

        private static readonly string className = "FirmwareDownloader";

        /// <summary>
        /// Created at type initialization and returned by GetInstance.
        /// </summary>
        private static FirmwareDownloader instance = new FirmwareDownloader();

        /// <summary>
        /// Shared parser for firmware files. Initialize is called on it before TargetDevice or
        /// FirmwareVersion is read, so those properties reflect the last file passed in.
        /// </summary>
        private interop.SoltaRel.OAFirmwareInfo firmwareInfo = new interop.SoltaRel.OAFirmwareInfo();

        private bool initialized = false;

        private FirmwareDownloader.FirmwareInfo RecMic1FwInfo = new FirmwareInfo();
        private FirmwareDownloader.FirmwareInfo RecMic2FwInfo = new FirmwareInfo();

        /// <summary>
        /// URL of the index file; its last path segment also names the local copy of the index.
        /// </summary>
        private string strFirmUpInfoURL = string.Empty;
        /// <summary>
        /// Local path of the downloaded index: the Firmware folder plus the file name taken from
        /// the URL.
        /// </summary>
        private string strIndexInfo = string.Empty;
        private string strStyleSheet = string.Empty;
        /// <summary>
        /// Output path of the rendered description HTML in the temp folder.
        /// </summary>
        private string strDescriptionUrl = string.Empty;

        private FirmwareIndexInfo firmwareIndexInfo = null;

        /// <summary>
        /// Starts with no thread, so StartDownload's busy check passes on first use.
        /// </summary>
        private DownloadInfo downloadInfo = new DownloadInfo();

        public FirmwareDownloader()
        {
        }

        /// <summary>
        /// Returns the index URL from the config file, or an empty string if the file or the node
        /// is missing. ConfigLoad returns the file's contents as XML text, and a malformed result
        /// makes LoadXml throw to the caller.
        /// </summary>
        private string GetFirmUpInfoURL()
        {
            string strDbgTrace = string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strDbgTrace);

            string strFirmUpInfoURL = string.Empty;

            string strDir = Application.StartupPath;
            strDir = Path.Combine(strDir, DIRNAME_UPDATE);
            string strOlService = Path.Combine(strDir, FILENAME_OLSERVICE);
            if (!File.Exists(strOlService))
            {
                DebugLog.TraceErr(string.Format("{0} Not found file", strDbgTrace));
                return (strFirmUpInfoURL);
            }

            com.pelnotia.Service.Communication Service = new com.pelnotia.Service.Communication();
            string strXml = Service.ConfigLoad(strOlService);

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(strXml);
            XmlNode node = doc.SelectSingleNode(FIRMWARE_UPDATE_INFO_URL);
            if (node == null)
            {
                DebugLog.TraceErr(string.Format("{0} No XmlNode", strDbgTrace));
                return (strFirmUpInfoURL);
            }

            strFirmUpInfoURL = node.InnerText;
            DebugLog.TraceDbg(string.Format("{0} {1}", strDbgTrace, strFirmUpInfoURL));

            return (strFirmUpInfoURL);
        }

        /// <summary>
        /// Sends a HEAD request to the index URL and returns true if a response arrives within 30
        /// seconds. HTTP error codes make GetResponse throw a WebException, so they count as
        /// failures. A WebException's status is passed out through webExStatus; other failures
        /// leave it as Success.
        /// </summary>
        private bool IsUpdateServerAccessible(out WebExceptionStatus webExStatus)
        {
            string strDbgTrace = string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strDbgTrace);

            webExStatus = WebExceptionStatus.Success;

            Uri uri = null;
            try
            {
                // An empty or relative URL, as left by a failed GetFirmUpInfoURL, throws here and
                // yields false.
                uri = new Uri(strFirmUpInfoURL);
            }
            catch (Exception ex)
            {
                DebugLog.TraceErr(string.Format("{0} {1}", strDbgTrace, ex.Message));
                return (false);
            }

            // Shows the wait cursor while the request blocks; the finally block restores the
            // previous cursor on every path.
            Cursor curOld = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            try
            {
                // Non-HTTP schemes produce a different WebRequest type, so the as cast gives null
                // and the method returns false.
                request = WebRequest.Create(uri) as HttpWebRequest;
                if (request == null)
                {
                    DebugLog.TraceErr(string.Format("{0} Failed to create WebRequest", strDbgTrace));
                    return (false);
                }
                request.Timeout = 30 * 1000;
                request.Method = "HEAD";

                response = request.GetResponse() as HttpWebResponse;

                return (true);
            }
            catch (WebException ex)
            {
                webExStatus = ex.Status;
                DebugLog.TraceErr(string.Format("{0} {1}", strDbgTrace, ex.Message));
                return (false);
            }
            catch (Exception ex)
            {
                DebugLog.TraceErr(string.Format("{0} {1}", strDbgTrace, ex.Message));
                return (false);
            }
            finally
            {
                // Closing the response releases the connection; only the fact that a response
                // arrived is used.
                if (response != null)
                {
                    response.Close();
                }
                Cursor.Current = curOld;
            }
        }

        /// <summary>
        /// Returns true only when a network interface is up and the update server answers the HEAD
        /// probe. The WebException status is discarded. DownloadThread also calls this at the start
        /// of every download.
        /// </summary>
        public bool CheckNetworkStatus()
        {
            string strDbgTrace = string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strDbgTrace);

            bool result = false;

            WebExceptionStatus webExStatus = WebExceptionStatus.Success;

            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                DebugLog.TraceErr(string.Format("{0} Network is not available", strDbgTrace));
                return result;
            }

            if (!IsUpdateServerAccessible(out webExStatus))
            {
                DebugLog.TraceErr(string.Format("{0} Update Server is not accessible", strDbgTrace));
                return result;
            }

            result = true;

            return result;
        }

        /// <summary>
        /// Returns the file's packed version, or 0 if the parser rejects the file; Initialize then
        /// treats the generation as not imported.
        /// </summary>
        private uint GetFirmwareVersion(string strFirmware)
        {
            string strDbgTrace = string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strDbgTrace);

            uint uiFirmwareVersion = 0;

            try
            {
                firmwareInfo.Initialize(strFirmware);
            }
            catch (Exception ex)
            {
                DebugLog.TraceErr(string.Format("{0} FirmwareInfo initialize error: {1}", strDbgTrace, ex.Message));
                return (uiFirmwareVersion);
            }

            uiFirmwareVersion = firmwareInfo.FirmwareVersion;

            return uiFirmwareVersion;
        }

        /// <summary>
        /// Runs on the worker thread started by StartDownload. It checks connectivity, starts the
        /// downloader asynchronously and polls every millisecond until the status callback reports
        /// the end or StopDownload clears bDownloadThread. It then cancels if needed, joins the
        /// downloader, maps the outcome to a DownloadResult, imports a downloaded firmware file,
        /// and posts the result to the window.
        /// </summary>
        private void DownloadThread()
        {
            string strDbgTrace = string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(string.Format("{0} start", strDbgTrace));

            DownloadResult downloadResult = DownloadResult.Succeeded;

            if (!CheckNetworkStatus())
            {
                DebugLog.TraceErr(string.Format("{0} CheckNetworkStatus error", strDbgTrace));
                downloadResult = DownloadResult.Failed;
            }
            else
            {
                SOLLATRA.UpdateManagerLibrary.Downloader downloader = new SOLLATRA.UpdateManagerLibrary.Downloader();
                downloader.URI = downloadInfo.strDownloadUrl;
                downloader.Path = downloadInfo.strDownloadPath;
                if (downloadInfo.downloadType == DownloadType.Firmware)
                {
                    // Only firmware downloads are checked against the hash from the index; index
                    // and description downloads carry no hash.
                    downloader.CorrectHash = downloadInfo.strHash;
                }
                downloader.DownloaderStatusChanged += new SOLLATRA.UpdateManagerLibrary.DownloaderStatusChangedEventHandler(downloader_DownloaderStatusChanged);

                // Reset before BeginDownload so the loop below sees only this download's
                // callbacks.
                downloadInfo.downloaderStatus = SOLLATRA.UpdateManagerLibrary.DownloaderStatus.Idle;
                downloadInfo.bDownloaderEnd = false;

                downloader.BeginDownload();

                DebugLog.TraceDbg(string.Format("{0} Wait start", strDbgTrace));

                // Exits when the downloader reports its end or StopDownload asks the thread to
                // stop. The one-millisecond sleep keeps the loop from spinning at full speed.
                while (downloadInfo.bDownloadThread)
                {
                    if (downloadInfo.bDownloaderEnd)
                    {
                        DebugLog.TraceDbg(string.Format("{0} Wait break", strDbgTrace));
                        break;
                    }
                    Thread.Sleep(1);
                }

                DebugLog.TraceDbg(string.Format("{0} Wait end", strDbgTrace));

                // If the downloader is still running, StopDownload ended the wait, so the download
                // is canceled before the join.
                if (!downloadInfo.bDownloaderEnd)
                {
                    downloader.CancelDownload();
                }

                // Waits for the downloader's own work to finish, so its file is either complete or
                // abandoned before the result is judged.
                downloader.Join();

                // End reported with status Finished gives Succeeded, end reported with any other
                // status gives Failed, and no end reported gives Canceled.
                downloadResult = DownloadResult.Succeeded;
                if (!downloadInfo.bDownloaderEnd)
                {
                    downloadResult = DownloadResult.Canceled;
                }
                else if (downloadInfo.downloaderStatus != SOLLATRA.UpdateManagerLibrary.DownloaderStatus.Finished)
                {
                    downloadResult = DownloadResult.Failed;
                }

                if (downloadResult == DownloadResult.Succeeded)
                {
                    // If downloadType is DownloadType.Firmware, import it.

                    if (downloadInfo.downloadType == DownloadType.Firmware)
                    {
                        // Import chooses the generation folder from the file's own target device,
                        // not from downloadInfo.generation.
                        if (!Import(downloadInfo.strDownloadPath))
                        {
                            DebugLog.TraceErr(string.Format("{0} Import error: {1}", strDbgTrace, downloadInfo.strDownloadPath));
                            downloadResult = DownloadResult.Failed;
                        }
                    }
                }
            }

            // The message is posted asynchronously. wParam holds the DownloadType and lParam the
            // DownloadResult, both as integers; for example, Firmware and Canceled are sent as 3
            // and 2.
            if (downloadInfo.hForm != IntPtr.Zero)
            {
                Win32API.PostMessage(downloadInfo.hForm, (uint)MainForm.WM_FIRMWARE_DOWNLOAD, (IntPtr)(int)downloadInfo.downloadType, (IntPtr)(int)downloadResult);
            }

            DebugLog.TraceDbg(string.Format("{0} end", strDbgTrace));
        }

        /// <summary>
        /// Called by the downloader on each status change. It only records the status and the end
        /// flag for the polling loop in DownloadThread; failCount is only logged.
        /// </summary>
        void downloader_DownloaderStatusChanged(SOLLATRA.UpdateManagerLibrary.Downloader sender, SOLLATRA.UpdateManagerLibrary.DownloaderStatus status, int failCount, bool end)
        {
            string strDbgTrace = string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(string.Format("{0} {1}, {2}, {3}", strDbgTrace, status, failCount, end));

            downloadInfo.downloaderStatus = status;
            downloadInfo.bDownloaderEnd = end;
        }

        /// <summary>
        /// Writes the user's language ID into the def_code element of the downloaded description
        /// XML and saves the file in place before it is transformed. Returns false if the file, the
        /// element or the language ID is missing.
        /// </summary>
        private bool UpdateLanguage(string strDescriptionXml)
        {
            string strDbgTrace = string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strDbgTrace);

            bool result = false;

            if (!File.Exists(strDescriptionXml))
            {
                DebugLog.TraceErr(string.Format("{0}, No description", strDbgTrace));
                return result;
            }

            XmlDocument doc = new XmlDocument();
            doc.Load(strDescriptionXml);
            XmlNode def_codeNode = doc.SelectSingleNode("minoza-rss-top/def_code");
            if (def_codeNode == null)
            {
                DebugLog.TraceErr(string.Format("{0} SelectSingleNode error", strDbgTrace));
                return result;
            }

            string strLanguage = ApplicationData.GetInstance().preference.languageId;
            if (strLanguage.Length <= 0)
            {
                DebugLog.TraceErr(string.Format("{0} No Language ID", strDbgTrace));
                return result;
            }

            def_codeNode.InnerText = strLanguage;

            doc.Save(strDescriptionXml);

            result = true;

            return result;
        }

        /// <summary>
        /// Parses the input XML, runs the stylesheet on it and writes indented UTF-8 output to
        /// outputFilePath. The writer is closed in the finally block even when loading or
        /// transforming throws, and those exceptions still reach the caller.
        /// </summary>
        private void DoXslTransform(string inputFilePath, string xslFilePath, string outputFilePath)
        {
            XmlTextWriter xmlTextWriter = null;
            try
            {
                XPathDocument xpathDoc;
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                readerSettings.DtdProcessing = DtdProcessing.Parse;
                readerSettings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(inputFilePath, readerSettings))
                {
                    xpathDoc = new XPathDocument(reader);
                }

                // FileMode.Create replaces any existing output file.
                xmlTextWriter = new XmlTextWriter(new FileStream(outputFilePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite), System.Text.Encoding.UTF8);
                xmlTextWriter.Formatting = System.Xml.Formatting.Indented;
                xmlTextWriter.Indentation = 4;

                XsltSettings.Default.EnableDocumentFunction = true; // In case if XSl contains document() call.

                XslCompiledTransform xslt = new XslCompiledTransform();
                // The false argument leaves embedded script blocks in the stylesheet disabled.
                XsltSettings xsltSettings = new XsltSettings(true, false); // For using 'document' function, enable EnableDocumentFunction.
                XmlResolver xmlUrlResolver = new XmlUrlResolver();
                // The resolver loads the stylesheet and any documents it references, sending the
                // current user's credentials when a server asks for them.
                xmlUrlResolver.Credentials = CredentialCache.DefaultCredentials;
                xslt.Load(xslFilePath, xsltSettings, xmlUrlResolver);

                xslt.Transform(xpathDoc, xmlTextWriter);

            }
            finally
            {
                if (xmlTextWriter != null)
                {
                    xmlTextWriter.Close();
                }
            }

        }

        /// <summary>
        /// Must run before downloads and version queries. It resolves both import folders and
        /// creates them if absent, reads the versions of firmware already imported, gets the index
        /// URL, derives the local index path from it and loads that index, then sets the stylesheet
        /// and output paths.
        /// </summary>
        public void Initialize()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name));

            string strDir = ApplicationData.GetInstance().ApplicationDir;

            // For an application folder D, the first generation's firmware lives at
            // D\Firmware\RecMic1\Firm.bin.
            RecMic1FwInfo.strImportDir = Path.Combine(strDir, DIRNAME_IMPORT_FIRMWARE);
            RecMic1FwInfo.strImportDir = Path.Combine(RecMic1FwInfo.strImportDir, DIRNAME_IMPORT_RECMIC1);
            if (!Directory.Exists(RecMic1FwInfo.strImportDir))
            {
                Directory.CreateDirectory(RecMic1FwInfo.strImportDir);
            }
            RecMic1FwInfo.strFirmware = Path.Combine(RecMic1FwInfo.strImportDir, FILENAME_IMPORT_FIRMWARE);
            RecMic1FwInfo.version = 0;
            if (File.Exists(RecMic1FwInfo.strFirmware))
            {
                RecMic1FwInfo.version = GetFirmwareVersion(RecMic1FwInfo.strFirmware);
                // A packed version of 0x00010017 formats as 1.23. The minor part is padded to two
                // digits, so minor 5 gives 1.05.
                RecMic1FwInfo.strVersion = string.Format("{0}.{1:D2}", (RecMic1FwInfo.version >> 16), (RecMic1FwInfo.version & 0xFFFF));
            }

            RecMic2FwInfo.strImportDir = Path.Combine(strDir, DIRNAME_IMPORT_FIRMWARE);
            RecMic2FwInfo.strImportDir = Path.Combine(RecMic2FwInfo.strImportDir, DIRNAME_IMPORT_RECMIC2);
            if (!Directory.Exists(RecMic2FwInfo.strImportDir))
            {
                Directory.CreateDirectory(RecMic2FwInfo.strImportDir);
            }
            RecMic2FwInfo.strFirmware = Path.Combine(RecMic2FwInfo.strImportDir, FILENAME_IMPORT_FIRMWARE);
            RecMic2FwInfo.version = 0;
            if (File.Exists(RecMic2FwInfo.strFirmware))
            {
                RecMic2FwInfo.version = GetFirmwareVersion(RecMic2FwInfo.strFirmware);
                RecMic2FwInfo.strVersion = string.Format("{0}.{1:D2}", (RecMic2FwInfo.version >> 16), (RecMic2FwInfo.version & 0xFFFF));
            }

            // The URL is read before strIndexInfo is built because the local file name is the
            // URL's last segment. An empty URL leaves strIndexInfo as the bare folder path, which
            // File.Exists reports as false.
            strFirmUpInfoURL = GetFirmUpInfoURL();
            strIndexInfo = Path.Combine(strDir, DIRNAME_IMPORT_FIRMWARE);
            strIndexInfo = Path.Combine(strIndexInfo, Path.GetFileName(strFirmUpInfoURL));

            // Loads a previously downloaded index if one exists. Otherwise firmwareIndexInfo stays
            // null, and firmware or description downloads and IsNewerFirmUp stop early.
            LoadFirmwareIndexInfo();

            strStyleSheet = Application.StartupPath;
            strStyleSheet = Path.Combine(strStyleSheet, DIRNAME_UPDATE);
            strStyleSheet = Path.Combine(strStyleSheet, FILENAME_STYLESHEET);

            strDescriptionUrl = Path.GetTempPath();
            strDescriptionUrl = Path.Combine(strDescriptionUrl, FILENAME_DESCRIPTION);

            initialized = true;
        }

        /// <summary>
        /// Stops any running download and waits for its thread to end.
        /// </summary>
        public void Release()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name));
            StopDownload();
        }

        /// <summary>
        /// Maps a firmware file's target device to generation 1 or 2. Returns 0 for any other
        /// device or for a file the parser rejects.
        /// </summary>
        public int GetGeneration(string strFirmware)
        {
            string strDbgTrace = string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strDbgTrace);

            int generation = 0;

            try
            {
                firmwareInfo.Initialize(strFirmware);
            }
            catch (Exception ex)
            {
                DebugLog.TraceErr(string.Format("{0} FirmwareInfo initialize error: {1}", strDbgTrace, ex.Message));
                return (generation);
            }

            switch (firmwareInfo.TargetDevice)
            {
            case interop.SoltaRel.oaFirmUpTargetDevice.OA_FIRMUP_TARGET_RECMIC:
                generation = 1;
                break;
            case interop.SoltaRel.oaFirmUpTargetDevice.OA_FIRMUP_TARGET_RECMIC2:
                generation = 2;
                break;
            default:
                break;
            }

            return (generation);
        }

        /// <summary>
        /// A version above zero, set by Initialize or Import, marks an imported file; generations
        /// other than 1 and 2 give false.
        /// </summary>
        public bool IsImportedFirmware(int generation)
        {
            if (generation == 1 && RecMic1FwInfo.version > 0)
            {
                return true;
            }
            if (generation == 2 && RecMic2FwInfo.version > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns 0 both for an unknown generation and for a generation with nothing imported.
        /// </summary>
        public uint GetImportedFirmwareVersion(int generation)
        {
            if (generation == 1)
            {
                return RecMic1FwInfo.version;
            }
            if (generation == 2)
            {
                return RecMic2FwInfo.version;
            }

            return (0);
        }

        /// <summary>
        /// Returns an empty string when nothing was imported, because strVersion is set only when a
        /// file was found or imported.
        /// </summary>
        public string GetImportedFirmwareVersionString(int generation)
        {
            if (generation == 1)
            {
                return RecMic1FwInfo.strVersion;
            }
            if (generation == 2)
            {
                return RecMic2FwInfo.strVersion;
            }

            return (string.Empty);
        }

        /// <summary>
        /// Returns the stored path only while a version is recorded; otherwise it returns an empty
        /// string.
        /// </summary>
        public string GetImportedFirmware(int generation)
        {
            if (generation == 1 && RecMic1FwInfo.version > 0)
            {
                return RecMic1FwInfo.strFirmware;
            }
            if (generation == 2 && RecMic2FwInfo.version > 0)
            {
                return RecMic2FwInfo.strFirmware;
            }

            return string.Empty;
        }

        /// <summary>
        /// Copies a firmware file into the folder of the generation named by its own target device,
        /// overwriting any file there, then records its version. Returns false if the parser
        /// rejects the file, the device is neither generation, or the copy raises IOException.
        /// Other exception types from the copy propagate to the caller.
        /// </summary>
        public bool Import(string strFirmware)
        {
            string strDbgTrace = string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strDbgTrace);

            bool result = false;

            try
            {
                firmwareInfo.Initialize(strFirmware);
            }
            catch (Exception ex)
            {
                DebugLog.TraceErr(string.Format("{0} FirmwareInfo initialize error: {1}", strDbgTrace, ex.Message));
                return (result);
            }

            FirmwareInfo FwInfo = null;

            switch (firmwareInfo.TargetDevice)
            {
                case interop.SoltaRel.oaFirmUpTargetDevice.OA_FIRMUP_TARGET_RECMIC:
                    FwInfo = RecMic1FwInfo;
                    break;
                case interop.SoltaRel.oaFirmUpTargetDevice.OA_FIRMUP_TARGET_RECMIC2:
                    FwInfo = RecMic2FwInfo;
                    break;
                default:
                    break;
            }

            if (FwInfo == null)
            {
                DebugLog.TraceErr(string.Format("{0} Invalid firmware", strDbgTrace));
                return (result);
            }

            try
            {
                File.Copy(strFirmware, FwInfo.strFirmware, true);
            }
            catch (IOException iox)
            {
                DebugLog.TraceErr(iox.Message);
                return (result);
            }

            // The version is read from the parsed source file, which has the same content as the
            // copy.
            FwInfo.version = firmwareInfo.FirmwareVersion;
            FwInfo.strVersion = string.Format("{0}.{1:D2}", (FwInfo.version >> 16), (FwInfo.version & 0xFFFF));

            result = true;

            return (result);
        }

        /// <summary>
        /// Fills a fresh DownloadInfo for the requested type and starts DownloadThread. It returns
        /// false, doing nothing, while an earlier thread reference is still held; only StopDownload
        /// clears that reference, so each new download needs a StopDownload first. Completion is
        /// reported by the posted message, not by the return value.
        /// </summary>
        public bool StartDownload(IntPtr hForm, DownloadType downloadType)
        {
            string strDbgTrace = string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strDbgTrace);

            bool result = false;

            if (downloadInfo.threadDownload != null)
            {
                return (result);
            }

            // Replacing the object drops the previous download's path, so GetDescriptionUrl
            // afterwards works on the new one.
            downloadInfo = new DownloadInfo();

            switch (downloadType)
            {
            case DownloadType.IndexInfo:
                downloadInfo.strDownloadUrl = strFirmUpInfoURL;
                downloadInfo.strDownloadPath = strIndexInfo;
                break;
            case DownloadType.Description:
            case DownloadType.Firmware:
                {
                    if (firmwareIndexInfo == null)
                    {
                        DebugLog.TraceErr(string.Format("{0}, No firmwareIndexInfo", strDbgTrace));
                        break;
                    }

                    RecMic currentRecMic = RecMicList.GetInstance().CurrentRecMic;
                    if (currentRecMic == null)
                    {
                        DebugLog.TraceErr(string.Format("{0}, No currentRecMic", strDbgTrace));
                        break;
                    }

                    downloadInfo.generation = currentRecMic.Generation;
                    int Package = 0;
                    // Each generation is matched against a fixed package number; any other
                    // generation leaves 0.
                    if (currentRecMic.Generation == 1)
                    {
                        Package = 0x23;
                    }
                    if (currentRecMic.Generation == 2)
                    {
                        Package = 0x45;
                    }

                    string strBaseUrl = string.Empty;
                    string strFilename = string.Empty;
                    string strDescription = string.Empty;
                    string strHash = string.Empty;
                    // Takes the first package whose name parses as hexadecimal and equals that
                    // number; for example, the name "23" parses to 0x23. Names that fail to parse
                    // are skipped. Only the first module of the matching package is used.
                    foreach (FirmwareIndexInfo_Package package in firmwareIndexInfo.lstPackage)
                    {
                        int name = 0;
                        if (Int32.TryParse(package.name, System.Globalization.NumberStyles.HexNumber, null, out name))
                        {
                            if (Package == name)
                            {
                                strBaseUrl = package.baseurl;
                                strFilename = package.lstModule[0].filename;
                                strDescription = package.lstModule[0].description;
                                strHash = package.lstModule[0].hash;
                                break;
                            }
                        }
                    }
                    // An empty base URL means no package matched.
                    if (strBaseUrl.Length <= 0)
                    {
                        DebugLog.TraceErr(string.Format("{0}, No base url", strDbgTrace));
                        break;
                    }

                    if (downloadType == DownloadType.Description)
                    {
                        downloadInfo.strDownloadUrl = strBaseUrl;
                        // The base URL and the relative name are joined as plain strings, so the
                        // base must end with its own separator. The local copy goes to the temp
                        // folder under the name's last segment.
                        downloadInfo.strDownloadUrl += strDescription;
                        downloadInfo.strDownloadPath = Path.GetTempPath();
                        downloadInfo.strDownloadPath = Path.Combine(downloadInfo.strDownloadPath, Path.GetFileName(strDescription));
                    }
                    if (downloadType == DownloadType.Firmware)
                    {
                        downloadInfo.strDownloadUrl = strBaseUrl;
                        downloadInfo.strDownloadUrl += strFilename;
                        downloadInfo.strDownloadPath = Path.GetTempPath();
                        downloadInfo.strDownloadPath = Path.Combine(downloadInfo.strDownloadPath, Path.GetFileName(strFilename));
                        downloadInfo.strHash = strHash;
                    }
                }
                break;
            default:
                break;
            }

            downloadInfo.hForm = hForm;
            downloadInfo.downloadType = downloadType;

            // Removes any earlier file at the target path before the thread starts, so a failed
            // download leaves no old file for GetDescriptionUrl to pick up.
            if (File.Exists(downloadInfo.strDownloadPath))
            {
                File.Delete(downloadInfo.strDownloadPath);
            }
            downloadInfo.threadDownload = new Thread(new ThreadStart(DownloadThread));
            // Set before Start so the thread's wait loop does not exit at once.
            downloadInfo.bDownloadThread = true;
            downloadInfo.threadDownload.Start();

            result = true;

            return (result);
        }

        /// <summary>
        /// Asks the worker to stop and blocks until it has ended, including the downloader cancel
        /// and join inside it. The worker uses PostMessage, which does not wait for the window, so
        /// joining from the UI thread does not block on that message. Returns true in every case.
        /// </summary>
        public bool StopDownload()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name));

            if (downloadInfo.threadDownload == null)
            {
                return (true);
            }

            downloadInfo.bDownloadThread = false;
            downloadInfo.threadDownload.Join();
            downloadInfo.threadDownload = null;

            return (true);
        }

        /// <summary>
        /// Parses the local copy of the index into firmwareIndexInfo. If the file is missing or the
        /// parse fails, it sets the field to null so later lookups stop early.
        /// </summary>
        public bool LoadFirmwareIndexInfo()
        {
            string strDbgTrace = string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strDbgTrace);

            bool result = false;

            if (!File.Exists(strIndexInfo))
            {
                firmwareIndexInfo = null;
                DebugLog.TraceErr(string.Format("{0}, No index info file", strDbgTrace));
                return result;
            }

            firmwareIndexInfo = new FirmwareIndexInfo();
            if (!firmwareIndexInfo.Load(strIndexInfo))
            {
                firmwareIndexInfo = null;
                DebugLog.TraceErr(string.Format("{0}, Failed to load firmware index info", strDbgTrace));
                return result;
            }

            result = true;

            return result;
        }

        /// <summary>
        /// Forgets the loaded index and deletes its local file, so the next Initialize or
        /// LoadFirmwareIndexInfo finds none.
        /// </summary>
        public void ReleaseFirmwareIndexInfo()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name));

            firmwareIndexInfo = null;

            if (File.Exists(strIndexInfo))
            {
                File.Delete(strIndexInfo);
            }
        }

        /// <summary>
        /// Returns true only when the index lists a version for the current device's generation
        /// that is strictly greater than both the device's firmware version and the imported
        /// version. Any missing data or malformed version gives false.
        /// </summary>
        public bool IsNewerFirmUp()
        {
            string strDbgTrace = string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strDbgTrace);

            bool result = false;

            if (firmwareIndexInfo == null)
            {
                DebugLog.TraceDbg(string.Format("{0}, No firmwareIndexInfo", strDbgTrace));
                return result;
            }

            RecMic currentRecMic = RecMicList.GetInstance().CurrentRecMic;
            if (currentRecMic == null)
            {
                DebugLog.TraceErr(string.Format("{0}, No currentRecMic", strDbgTrace));
                return result;
            }

            FirmwareInfo FwInfo = null;
            int Package = 0;
            if (currentRecMic.Generation == 1)
            {
                FwInfo = RecMic1FwInfo;
                Package = 0x23;
            }
            if (currentRecMic.Generation == 2)
            {
                FwInfo = RecMic2FwInfo;
                Package = 0x45;
            }

            if (FwInfo == null)
            {
                DebugLog.TraceErr(string.Format("{0} Invalid generation", strDbgTrace));
                return (result);
            }

            string strVersion = string.Empty;
            foreach (FirmwareIndexInfo_Package package in firmwareIndexInfo.lstPackage)
            {
                int name = 0;
                if (Int32.TryParse(package.name, System.Globalization.NumberStyles.HexNumber, null, out name))
                {
                    if (Package == name)
                    {
                        strVersion = package.lstModule[0].version;
                        break;
                    }
                }
            }
            if (strVersion.Length <= 0)
            {
                DebugLog.TraceErr(string.Format("{0}, No version", strDbgTrace));
                return result;
            }
            // Only the first two dot-separated parts are used; "1.23.4" is read as 1 and 23.
            string[] astrVer = strVersion.Split('.');
            if (astrVer.Length < 2)
            {
                DebugLog.TraceErr(string.Format("{0}, Version format error", strDbgTrace));
                return result;
            }
            uint uiVersion = 0;
            uint uiVerLevel2 = 0;
            if (!UInt32.TryParse(astrVer[0], out uiVerLevel2))
            {
                DebugLog.TraceErr(string.Format("{0}, Version format error", strDbgTrace));
                return result;
            }
            // "1.23" packs to (1 << 16) | 23 = 0x00010017, the same layout used for imported
            // versions.
            uiVersion = (uiVerLevel2 << 16);
            if (!UInt32.TryParse(astrVer[1], out uiVerLevel2))
            {
                DebugLog.TraceErr(string.Format("{0}, Version format error", strDbgTrace));
                return result;
            }
            uiVersion |= uiVerLevel2;

            // A device at 1.20 with 1.22 imported and 1.23 in the index gives true; an index
            // version of 1.22 fails the second check and gives false.
            if (uiVersion <= currentRecMic.FirmwareVersion)
            {
                DebugLog.TraceDbg(string.Format("{0}, Version is old", strDbgTrace));
                return result;
            }
            if (uiVersion <= FwInfo.version)
            {
                DebugLog.TraceDbg(string.Format("{0}, Version is old", strDbgTrace));
                return result;
            }

            result = true;

            return result;
        }

        /// <summary>
        /// Works on the file of the most recent StartDownload. It sets the file's language, renders
        /// it with the stylesheet to the temp HTML file and returns that path, or returns an empty
        /// string if the file is missing or the language update fails. Exceptions from the
        /// transform reach the caller.
        /// </summary>
        public string GetDescriptionUrl()
        {
            string strDbgTrace = string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strDbgTrace);

            string result = string.Empty;

            if (!File.Exists(downloadInfo.strDownloadPath))
            {
                DebugLog.TraceErr(string.Format("{0}, No download file", strDbgTrace));
                return result;
            }

            if (!UpdateLanguage(downloadInfo.strDownloadPath))
            {
                DebugLog.TraceErr(string.Format("{0}, UpdateLanguage error", strDbgTrace));
                return result;
            }

            DoXslTransform(downloadInfo.strDownloadPath, strStyleSheet, strDescriptionUrl);

            result = strDescriptionUrl;

            return result;
        }

        /// <summary>
        /// Becomes true only when Initialize runs to its end; if Initialize throws, it stays false.
        /// </summary>
        public bool Initialized
        {
		    get { return initialized; }
        }

        public static FirmwareDownloader GetInstance()
        {
            return (instance);
        }

    }
}
