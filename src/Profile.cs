/*
 * Reads and writes the tool's XML settings file. The file's RecMicConfigurationTool root element
 * carries version and customConfig attributes and holds up to three setting sections. LoadProfile
 * walks the file with one XmlTextReader and hands that reader to a section's Load when it reaches
 * the section's root element. SaveProfile builds the whole document in memory and then writes it
 * to filePath in one step. filePath must be set before either call. Copy and Equal visit the same
 * fields in the same order and pass each section to that section's own Copy or Equal.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;

namespace RecMicConfigurationTool
{
    //*********************************************************
    // 設定ファイル管理
    //*********************************************************
    public class Profile
    {
        /// <summary>
        /// Used only as the first part of the "(Profile:Method)" tag that each method puts in front
        /// of its log lines.
        /// </summary>
        private static readonly string className = "Profile";

        //ファイルから読み込んだカスタム設定
        public bool customConfig;

        //XML要素名
        private readonly string ELEMENT_RCT = "RecMicConfigurationTool";

        //XML属性名
        private readonly string ATTRIBUTE_VERSION = "version";
        /// <summary>
        /// Its value is the text "0" or "1". SaveProfile writes one of the two, and LoadProfile
        /// ignores any other text.
        /// </summary>
        private readonly string ATTRIBUTE_CUSTOMCONFIG = "customConfig";

        //プロパティ
        //現在の設定ファイルバージョン
        private readonly string currentVersion = "1.0.0.0";

        //設定ファイルパス
        public string filePath = string.Empty;

        //設定ファイルバージョン
        public string version = string.Empty;

        //識別情報
        public ProfileIdInformation idInformation = new ProfileIdInformation();

        //デバイス設定
        public ProfileDeviceConfigurations deviceConfigurations = new ProfileDeviceConfigurations();

        //アプリケーション連動設定
        public ProfileApplicationControlConfiguration appCtrlConfiguration = new ProfileApplicationControlConfiguration();

        /// <summary>
        /// ファイルからロードする
        /// </summary>
        /// <param name="bImport">インポートならTRUE</param>
        /// <returns></returns>
		public bool LoadProfile(bool bImport)
		{
			string logHeader = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);

			DebugLog.TraceDbg(logHeader);

			// A missing file returns false and leaves every field untouched. This is the only path
			// that returns false, so a file that fails to parse still returns true.
			if (!File.Exists(filePath))
			{
				return false;
			}

			XmlTextReader reader = new XmlTextReader(filePath);
			// With a null resolver, the reader does not fetch external resources such as a DTD
			// that the file refers to.
			reader.XmlResolver = null;
			// bRct marks that the reader is inside the root element. The other three flags record
			// which sections were found, for the import step after the loop.
			bool bRct = false;
			bool bInfo = false;
			bool bDevice = false;
			bool bAppCtrl = false;

			try
			{
				while (reader.Read())
				{
					switch (reader.NodeType)
					{
						case XmlNodeType.Element:
							if (reader.Name == ELEMENT_RCT)
							{
								bRct = true;
							}

							// Each section loader gets the reader while it sits on that section's
							// start tag, and the loader moves the reader itself. This loop then
							// carries on from wherever the loader stopped.
							if (reader.Name == ProfileIdInformation.ELEMENT_ROOT)
							{
								//識別情報
								idInformation.Load(reader);
								bInfo = true;
							}
							if (reader.Name == ProfileDeviceConfigurations.ELEMENT_ROOT)
							{
								//デバイス設定
								deviceConfigurations.Load(reader);
								bDevice = true;
							}
							if (reader.Name == ProfileApplicationControlConfiguration.ELEMENT_ROOT)
							{
								//アプリケーション連動設定
								appCtrlConfiguration.Load(reader);
								bAppCtrl = true;
							}

							// Attributes are walked for every element, but version and
							// customConfig are taken only while bRct is set. That flag holds from
							// the root's start tag to its end tag, so a matching attribute on any
							// element this loop reaches inside the root is read too.
							if (reader.MoveToFirstAttribute())
							{
								do
								{

									if (bRct == true)
									{
										if (reader.Name == ATTRIBUTE_VERSION)
										{
											version = reader.Value;
										}
										if (reader.Name == ATTRIBUTE_CUSTOMCONFIG)
										{
											// Only "0" and "1" change the field. Other text, such
											// as "2", leaves the earlier value in place.
											if (reader.Value == "0")
											{
												customConfig = false;
											}
											if (reader.Value == "1")
											{
												customConfig = true;
											}
										}
									}

								} while (reader.MoveToNextAttribute());
							}

							break;

						case XmlNodeType.EndElement:
							if (reader.Name == ELEMENT_RCT)
							{
								bRct = false;
							}
							break;
					}
				}

			}
			catch (XmlException ex)
			{
				// A malformed document ends the loop here. The error is logged and not rethrown,
				// and the fields keep whatever was read before the bad spot.
				DebugLog.TraceErr(
					string.Format("{0} XmlException, {1}", logHeader, ex.ToString())
					);
			}
			finally
			{
				// Runs on both success and error, so the file handle is released before the import
				// step.
				reader.Close();
			}

			// Only on import, a section the file did not contain is set to null rather than
			// keeping its current object. Callers must check for null before calling Copy or Equal
			// or saving that section. A plain load keeps the existing objects.
			if (bImport)
			{
				if (!bInfo)
				{
					idInformation = null;
				}
				if (!bDevice)
				{
					deviceConfigurations = null;
				}
				if (!bAppCtrl)
				{
					appCtrlConfiguration = null;
				}
			}


			return true;
		}

		/// <summary>
		/// ファイルにセーブする
		/// </summary>
		/// <param name="bInfo">識別情報ならTRUE</param>
		/// <param name="bDevice">デバイス設定ならTRUE</param>
		/// <param name="bAppCtrl">アプリケーション連動設定ならTRUE</param>
		/// <returns></returns>
		public bool SaveProfile(bool bInfo, bool bDevice, bool bAppCtrl)
		{
			string logHeader = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);

			DebugLog.TraceDbg(logHeader);

			// An empty path returns false before any XML is built. No existence check is made,
			// because FileMode.Create below makes the file.
			if (this.filePath.Length <= 0)
			{
				return false;
			}

			// XMLファイルの出力
			StringWriter stringWriter = new StringWriter();
			// The document is built in memory first, so the file is opened only once the full text
			// exists.
			XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter);

			try
			{
				// The declaration is written by hand as a processing instruction. The StreamWriter
				// below uses its default UTF-8 encoding, which matches the declaration.
				xmlWriter.WriteProcessingInstruction("xml", "version='1.0' encoding='utf-8'");
				xmlWriter.WriteStartElement(ELEMENT_RCT);
				// The fixed currentVersion is always written, whatever version was loaded, so a
				// saved file reads back as current.
				xmlWriter.WriteAttributeString(ATTRIBUTE_VERSION, currentVersion);

				if (customConfig)
				{
					//カスタム設定
					xmlWriter.WriteAttributeString(ATTRIBUTE_CUSTOMCONFIG, "1");
				}
				else
				{
					//標準設定
					xmlWriter.WriteAttributeString(ATTRIBUTE_CUSTOMCONFIG, "0");
				}

				// Each flag adds one section. A section left out is absent from the file, and an
				// import load then turns it into null.
				if (bInfo)
				{
					//識別情報
					idInformation.Save(xmlWriter);
				}
				if (bDevice)
				{
					//デバイス設定
					deviceConfigurations.Save(xmlWriter);
				}
				if (bAppCtrl)
				{
					//アプリケーション連動設定
					appCtrlConfiguration.Save(xmlWriter);
				}

				xmlWriter.WriteEndElement();


			}
			catch (XmlException ex)
			{
				// An error while building is only logged. Execution goes on, and whatever text was
				// produced is still written to the file.
				DebugLog.TraceErr(
					string.Format("{0} XmlException, {1}", logHeader, ex.ToString())
					);
			}
			finally
			{
				// Closing the XML writer also closes the StringWriter, but its ToString still
				// returns the built text.
				xmlWriter.Close();
			}


			//ファイルに保存
			try
			{
				// FileMode.Create replaces an existing file or creates a new one.
				FileStream fileStream = new FileStream(this.filePath, FileMode.Create);
				StreamWriter streamWriter = new StreamWriter(fileStream);

				try
				{
					streamWriter.Write(stringWriter.ToString());
				}
				catch (Exception ex)
				{
					DebugLog.TraceErr(
						string.Format("{0} Exception, {1}", logHeader, ex.ToString())
						);

					// Returning here still runs the finally block, so both streams are closed.
					return false;
				}
				finally
				{
					if (streamWriter != null)
					{
						streamWriter.Close();
					}
					if (fileStream != null)
					{
						fileStream.Close();
					}
				}


			}
			catch 
			{
				// Catches failures that happen before the inner try, such as opening the file, so
				// the method returns false instead of throwing.
				DebugLog.TraceErr(
					string.Format("{0} catch, save file", logHeader)
					);

				return false;
			}


			return true;
		}

        /// <summary>
        /// 設定を複製する
        /// </summary>
        /// <param name="srcProfile">コピー元</param>
        public void Copy(Profile srcProfile)
        {
            // Sections are copied into this profile's existing objects rather than swapping
            // references, so the section instances stay the same objects.
            version = srcProfile.version;
            filePath = srcProfile.filePath;

            idInformation.Copy(srcProfile.idInformation);
            deviceConfigurations.Copy(srcProfile.deviceConfigurations);
            appCtrlConfiguration.Copy(srcProfile.appCtrlConfiguration);
        }

        /// <summary>
        /// 等しいかチェック
        /// </summary>
        /// <param name="srcProfile">チェック対象</param>
        /// <returns>等しい:true</returns>
        public bool Equal(Profile srcProfile)
        {
            // Checks stop at the first difference. Strings compare by exact value, and each
            // section decides its own equality.
            if (version != srcProfile.version)
            {
                return false;
            }
            if (filePath != srcProfile.filePath)
            {
                return false;
            }
            if (!idInformation.Equal(srcProfile.idInformation))
            {
                return false;
            }
            if (!deviceConfigurations.Equal(srcProfile.deviceConfigurations))
            {
                return false;
            }
            if (!appCtrlConfiguration.Equal(srcProfile.appCtrlConfiguration))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 現在のバージョンかを判定する
        /// </summary>
        /// <returns>現在のバージョン:TRUE</returns>
        public bool IsCurrentVersion()
        {
            // A file with no version attribute leaves version at its earlier value, which is empty
            // for a new Profile and counts as not current.
            return (version == currentVersion);
        }
    }
}
