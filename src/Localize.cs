/*
 * Localization for the tool: a singleton that knows eight languages, loads one column of
 * translated strings from a tab-separated UTF-8 table next to the executable, and answers id
 * lookups. It also builds paths for per-language help files and writes a start page from embedded
 * resources. The static instance starts with English as the current language and the language
 * table filled, but lookups return the not-found marker until Initialize has parsed the table.
 * Initialize takes the language from the saved preference, a default or English, and only a
 * successful parse replaces the dictionary and the current language id that the path and
 * start-page methods read.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// One supported language: its three-letter id, the table column holding its translations, its
    /// name as written in that language, and an English name matched against the system culture.
    /// </summary>
    class LanguageInfo
    {
        public String languageId = String.Empty;
        public int columnNo = 0;
        public String nativeName = String.Empty;
        public String englishName = String.Empty;
    }

    class Localize
    {
        /// <summary>
        /// Three-letter ids stored in the preference, used as help subfolder names under the help
        /// root, and compared when picking embedded start-page resources.
        /// </summary>
        private readonly String LANGID_ENU = "ENU";    //English
        private readonly String LANGID_FRA = "FRA";    //French
        private readonly String LANGID_DEU = "DEU";    //German
        private readonly String LANGID_ESP = "ESP";    //Spanish
        private readonly String LANGID_RUS = "RUS";    //Russian
        private readonly String LANGID_SVE = "SVE";    //Swedish
        private readonly String LANGID_CSY = "CSY";    //Czech
        private readonly String LANGID_JPN = "JPN";    //Japanese

        /// <summary>
        /// Zero-based tab-separated column of each language's translation in the table; column 0
        /// holds the string id, so for English the text is a row's fourth field.
        /// </summary>
        private readonly int COLUMNNO_ENU = 3;
        private readonly int COLUMNNO_FRA = 4;
        private readonly int COLUMNNO_DEU = 5;
        private readonly int COLUMNNO_ESP = 6;
        private readonly int COLUMNNO_RUS = 7;
        private readonly int COLUMNNO_SVE = 8;
        private readonly int COLUMNNO_CSY = 9;
        private readonly int COLUMNNO_JPN = 2;

        /// <summary>
        /// Names offered in the language list; GetLanguageInfoWithNativeName maps a chosen name
        /// back to its entry, so each must be distinct.
        /// </summary>
        private readonly String NATIVENAME_ENU = "English";    //English
        private readonly String NATIVENAME_FRA = "Français";    //French
        private readonly String NATIVENAME_DEU = "Deutsch";    //German
        private readonly String NATIVENAME_ESP = "Español";    //Spanish
        private readonly String NATIVENAME_RUS = "Русский";    //Russian
        private readonly String NATIVENAME_SVE = "Svenska";    //Swedish
        private readonly String NATIVENAME_CSY = "Čeština";    //Czech
        private readonly String NATIVENAME_JPN = "日本語";    //Japanese

        /// <summary>
        /// Compared by substring against the culture's English name in GetSystemLanguage; a culture
        /// named "French (France)" contains "French" and yields FRA.
        /// </summary>
        private readonly String ENUNAME_ENU = "English";    //English
        private readonly String ENUNAME_FRA = "French";    //French
        private readonly String ENUNAME_DEU = "German";    //German
        private readonly String ENUNAME_ESP = "Spanish";    //Spanish
        private readonly String ENUNAME_RUS = "Russian";    //Russian
        private readonly String ENUNAME_SVE = "Sweden";      //Swedish
        private readonly String ENUNAME_CSY = "Czech";       //Czech
        private readonly String ENUNAME_JPN = "Japanese";    //Japanese

        /// <summary>
        /// Help root under the startup folder; each language has a subfolder named by its id, so
        /// the English manual is i18n, then ENU, then the PDF name.
        /// </summary>
        private readonly String HELPROOTDIRNAME = "i18n";

        private readonly String HELP_FILENAME = "RecMicConfigurationTool.pdf";
        private readonly String TRADEMARKS_FILENAME = "Trademarks.txt";
        private readonly String THIRDPARTYSOFTWARE_FILENAME = "ThirdPartySoftware.txt";
        private readonly String STARTPAGE_FILENAME = "StartPage.rtf";
        /// <summary>
        /// Returned by GetLocalizedString for a missing or empty entry; GetLocalizeCommandName
        /// compares against it to detect a failed lookup.
        /// </summary>
        private readonly String NOTFOUNDSTRING = "(NG)";

        private static readonly String className = "Localize";
        /// <summary>
        /// Built when the type is first used, so the language table exists before any caller
        /// reaches GetInstance or GetString.
        /// </summary>
        private static Localize instance = new Localize();

        /// <summary>
        /// Copies length bytes from srcOffset into a new array and decodes them as UTF-8; a
        /// zero-length token gives an empty string. A byte order mark at the start of the file
        /// falls inside the header lines, which the parser never decodes.
        /// </summary>
        private String GetUTF8StringFromBuffer(byte[] srcBuf, long srcOffset, long length)
        {
            byte[] buf = new byte[length];
            Array.Copy(srcBuf, srcOffset, buf, 0, length);

            string result = string.Empty;
            UTF8Encoding utf8 = new UTF8Encoding();
            result = utf8.GetString(buf);
            return result;
        }

        /// <summary>
        /// Filled in the order CreateLanguageInfoList adds entries; every lookup below scans it in
        /// that order.
        /// </summary>
        private List<LanguageInfo> langInfoList = new List<LanguageInfo>();
        /// <summary>
        /// Id-to-text map for the current language; empty until CreateLocalizedDictionary succeeds,
        /// then replaced whole.
        /// </summary>
        private Dictionary<String, String> localizedDic = new Dictionary<string, string>();

        /// <summary>
        /// Id of the language whose strings are loaded; it changes only after a successful parse,
        /// so help paths follow the loaded strings.
        /// </summary>
        public String languageId = String.Empty;

        //singleton:private constructor
        private Localize()
        {
            // English is current before Initialize runs, so the path methods already resolve to
            // the ENU help folder.
            this.languageId = LANGID_ENU;

            //Create language info list.
            CreateLanguageInfoList();
        }

        /// <summary>
        /// Returns the id of the first entry, in list order, whose English name occurs inside the
        /// current culture's English name, or ENU when none does.
        /// </summary>
        private String GetSystemLanguage()
        {
            String thisMethod = String.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(thisMethod);

            String systemLanguageId = LANGID_ENU;

            String engName = Application.CurrentCulture.EnglishName;
            DebugLog.TraceDbg(String.Format("{0} engName={1}", thisMethod, engName));

            foreach (LanguageInfo langInfo in langInfoList)
            {
                if (engName.IndexOf(langInfo.englishName) >= 0)
                {
                    systemLanguageId = langInfo.languageId;
                    break;
                }
            }
            return systemLanguageId;
        }

        private void AddLanguageInfo(String languageId, int columnNo, String nativeName, String englishName)
        {
            LanguageInfo langInfo = new LanguageInfo();
            langInfo.languageId = languageId;
            langInfo.columnNo = columnNo;
            langInfo.nativeName = nativeName;
            langInfo.englishName = englishName;
            langInfoList.Add(langInfo);
        }

        /// <summary>
        /// This order sets the order of the language list, the order of every scan, and which entry
        /// wins in GetSystemLanguage.
        /// </summary>
        private void CreateLanguageInfoList()
        {
            String thisMethod = String.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(thisMethod);

            AddLanguageInfo(LANGID_ENU, COLUMNNO_ENU, NATIVENAME_ENU, ENUNAME_ENU);
            AddLanguageInfo(LANGID_FRA, COLUMNNO_FRA, NATIVENAME_FRA, ENUNAME_FRA);
            AddLanguageInfo(LANGID_DEU, COLUMNNO_DEU, NATIVENAME_DEU, ENUNAME_DEU);
            AddLanguageInfo(LANGID_ESP, COLUMNNO_ESP, NATIVENAME_ESP, ENUNAME_ESP);
            AddLanguageInfo(LANGID_RUS, COLUMNNO_RUS, NATIVENAME_RUS, ENUNAME_RUS);
            AddLanguageInfo(LANGID_SVE, COLUMNNO_SVE, NATIVENAME_SVE, ENUNAME_SVE);
            AddLanguageInfo(LANGID_CSY, COLUMNNO_CSY, NATIVENAME_CSY, ENUNAME_CSY);
            AddLanguageInfo(LANGID_JPN, COLUMNNO_JPN, NATIVENAME_JPN, ENUNAME_JPN);
        }

        // Get current language info.
        private LanguageInfo GetCurrentLanguageInfo()
        {
            // Same scan as GetLanguageInfoWithLanguageId, but against the current language id.
            LanguageInfo langInfo = null;
            int i = 0;
            for (; i < langInfoList.Count; i++)
            {
                langInfo = langInfoList[i];
                if (this.languageId == langInfo.languageId)
                {
                    break;
                }
            }
            // After the loop langInfo holds the last entry examined even when nothing matched, so
            // the index test, not langInfo, tells found from not found.
            if (i >= langInfoList.Count)
            {
                return null;
            }
            return langInfo;
        }

        /// <summary>
        /// Parses the table for one language's column and, only on success, installs the result as
        /// localizedDic and the current language id. Returns false for an empty id, an id not in
        /// the list, a read error, an empty file, or when no row yields text; the do/while(false)
        /// block lets each check break straight to the false return.
        /// </summary>
        private Boolean CreateLocalizedDictionary(String localizeFile, String languageId)
        {
            String thisMethod = String.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(String.Format("{0} languageId={1}", thisMethod, languageId));

            Boolean result = false;

            do
            {
                if (languageId.Length <= 0)
                {
                    DebugLog.TraceErr(String.Format("{0} Invalid languageId", thisMethod));
                    break;
                }
                LanguageInfo langInfo = this.GetLanguageInfoWithLanguageId(languageId);
                if (langInfo == null)
                {
                    DebugLog.TraceErr(String.Format("{0} Failed to get language info", thisMethod));
                    break;
                }

                //
                // Read localize file.
                //
                byte[] fileBuf;
                FileStream fs = new FileStream(localizeFile, FileMode.Open, FileAccess.Read);
                try
                {
                    // The buffer is sized to the whole file so one read loads everything; the
                    // finally closes the stream on both the success and break paths.
                    fileBuf = new byte[fs.Length];
                    fs.Read(fileBuf, 0, fileBuf.Length);
                }
                catch (Exception e)
                {
                    DebugLog.TraceErr(String.Format("{0} Exception, {1}", thisMethod, e.ToString()));
                    break;
                }
                finally
                {
                    fs.Close();
                }
                if (fileBuf.Length <= 0)
                {
                    DebugLog.TraceErr(String.Format("{0} Failed to read localize file", thisMethod));
                    break;
                }

                //
                // Create localized dictionary.
                //
                long i = 0;
                // Tokens are byte runs between tab or CR delimiters; countTabs is the zero-based
                // column of the current token and countLines counts the CR LF line ends passed.
                long token_Start = 0;
                int token_Length = 0;
                int countTabs = 0;
                int countLines = 0;
                // Column to keep for this language, for example 3 for ENU and 2 for JPN.
                int index = langInfo.columnNo;
                String idString = String.Empty;
                String localizedString = String.Empty;
                Dictionary<String, String> dic = new Dictionary<String, String>();
                // Worked row for ENU: "ID_A<TAB>x<TAB>y<TAB>Hello<CR><LF>" gives tokens in columns
                // 0 to 3. Column 0 sets idString to "ID_A", column 3 stores "Hello" under it, and
                // the CR LF resets the column to 0 for the next row.
                while (i< fileBuf.Length)
                {
                    // Get token.
                    token_Start = i;
                    token_Length = 0;
                    while (i < fileBuf.Length &&
                           fileBuf[i] != '\t' &&
                           fileBuf[i] != '\x0D')
                    {
                        i++;
                        token_Length++;
                    }
                    // Steps over the delimiter that ended the token, or one past the end when the
                    // last token has no delimiter.
                    i++;

                    // Set colled string.
                    if (countLines >= 2)
                    {
                        // Only rows after the two header lines are read; column 0 supplies the id
                        // for the rest of its row.
                        if (countTabs == 0)
                        {
                            idString = this.GetUTF8StringFromBuffer(fileBuf, token_Start, token_Length);
                        }

                        // A row with an empty id stores nothing, and an empty translation is
                        // skipped, so GetLocalizedString reports it as missing.
                        if (countTabs == index &&
                            idString.Length > 0)
                        {
                            localizedString = this.GetUTF8StringFromBuffer(fileBuf, token_Start, token_Length);
                            if (localizedString.Length > 0)
                            {
                                // A literal backslash-n in the table becomes a line break; %@ and
                                // %d become {0}, so "Wait %d s" turns into "Wait {0} s" for
                                // String.Format.
                                localizedString = localizedString.Replace("\\n", Environment.NewLine);
                                //Common format.
                                localizedString = localizedString.Replace("%@", "{0}");
                                localizedString = localizedString.Replace("%d", "{0}");

                                // An id repeated in a later row makes Dictionary.Add throw
                                // ArgumentException; this is outside the try, so it leaves this
                                // method.
                                dic.Add(idString, localizedString);
                            }
                        }
                    }

                    // Next column.
                    countTabs++;

                    // Set next line.
                    if (i < fileBuf.Length &&
                        fileBuf[i-1] == '\x0D' &&
                        fileBuf[i] == '\x0A')
                    {
                        // Only CR followed directly by LF ends a line: the LF is skipped and
                        // column, id and text reset. A CR without LF just ends a column, and a
                        // lone LF becomes part of the next token.
                        i++;
                        countTabs = 0;
                        countLines++;

                        idString = String.Empty;
                        localizedString = String.Empty;

                        // With column 0 only ids would be read, so the parse is abandoned as soon
                        // as the headers are passed and the method returns false below.
                        if (countLines >= 2 &&
                            index == 0)
                        {
                            DebugLog.TraceErr(String.Format("{0} Not found this language Id, {1}", thisMethod, languageId));
                            break;
                        }
                    }
                }
                if (countLines >= 2 &&
                    index == 0)
                {
                    break;
                }
                // A table with only headers, or no text in this language's column, leaves the
                // previous dictionary in place.
                if (dic.Count <= 0)
                {
                    DebugLog.TraceErr(String.Format("{0} Failed to create localized dictionary", thisMethod));
                    break;
                }

                // Assigned only here, after a complete parse, so a failed call keeps the earlier
                // strings and language.
                this.localizedDic = dic;
                this.languageId = languageId;

                result = true;

            } while (false);

            return result;
        }

        // Initialize:
        public Boolean Initialize()
        {
            // Loads strings for the preferred language from localizeStrings.olc in the startup
            // folder; returns false, after logging, when the file is absent or parsing fails.
            String thisMethod = String.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(thisMethod);

            Boolean result = false;

            String localizeFile = Application.StartupPath;
            localizeFile = Path.Combine(localizeFile, "localizeStrings.olc");

            if (File.Exists(localizeFile) == false)
            {
                Log.GetInstance().AddLogInfo("Localize error", String.Format("Not found localize file, {0}", localizeFile));
                return result;
            }

            // Get language ID.
            String languageId = ApplicationData.GetInstance().preference.languageId;
            // An empty preference means no language has been chosen yet; the default id is kept
            // only if it names an entry, otherwise English is used.
            if (languageId.Length <= 0)
            {
                // No set language Id at first boot.
                languageId = RCTUtility.GetDefaultLanguageId();
                if (this.GetLanguageInfoWithLanguageId(languageId) == null)
                {
                    languageId = String.Empty;
                }
            }
            if (languageId.Length <= 0)
            {
                DebugLog.TraceErr(String.Format("{0} No language id", thisMethod));
                languageId = LANGID_ENU;
            }

            // Create localized dictionary.
            if (this.CreateLocalizedDictionary(localizeFile, languageId) == false)
            {
                // A stored preference id that is not in the list also ends here, because the
                // parser rejects ids without an entry.
                Log.GetInstance().AddLogInfo("Localize error", String.Format("Failed to initialize localize file, {0}", languageId));
                return result;
            }

            // The chosen id is saved back only when no preference existed, so an explicit choice
            // is never overwritten.
            if (ApplicationData.GetInstance().preference.languageId.Length <= 0)
            {
                ApplicationData.GetInstance().preference.languageId = languageId;
            }

            result = true;

            return result;
        }

        // Get localize string:
        public String GetLocalizedString(String id)
        {
            // Returns "(NG)" for an unknown id, an empty entry, or any id before Initialize
            // succeeds; TryGetValue leaves str null on a miss, hence the null test.
            String str = String.Empty;
            if (this.localizedDic.Count > 0)
            {
                localizedDic.TryGetValue(id, out str);
            }
            if (str == null || str.Length <= 0)
            {
                str = NOTFOUNDSTRING;
            }
            return str;
        }

        // Get native language name list:
        public List<String> GetNativeLanguageNameList()
        {
            // Native names in list order with the Japanese entry left out: "English", "Français",
            // "Deutsch" and so on.
            List<String> names = new List<string>();
            foreach (LanguageInfo langInfo in langInfoList)
            {
                if (langInfo.nativeName == NATIVENAME_JPN)
                {
                    continue;
                }
                names.Add(langInfo.nativeName);
            }

            return names;
        }

        // Get language info with language ID.
        public LanguageInfo GetLanguageInfoWithLanguageId(String languageId)
        {
            // Exact, case-sensitive match, so "enu" finds nothing; returns null when the id is
            // absent.
            LanguageInfo langInfo = null;
            int i = 0;
            for (; i < langInfoList.Count; i++)
            {
                langInfo = langInfoList[i];
                if (languageId == langInfo.languageId)
                {
                    break;
                }
            }
            if (i >= langInfoList.Count)
            {
                return null;
            }
            return langInfo;
        }

        // Get language info with native name.
        public LanguageInfo GetLanguageInfoWithNativeName(String nativeName)
        {
            // Exact match on a name as returned by GetNativeLanguageNameList; null when none
            // matches.
            LanguageInfo langInfo = null;
            int i = 0;
            for (; i < langInfoList.Count; i++)
            {
                langInfo = langInfoList[i];
                if (nativeName == langInfo.nativeName)
                {
                    break;
                }
            }
            if (i >= langInfoList.Count)
            {
                return null;
            }
            return langInfo;
        }

        // Write start page to the file.
        public Boolean WriteStartPageFile()
        {
            // Writes the embedded start page for the current language and mode to StartPage.rtf in
            // the temporary folder, the path GetStartPageFilePath returns. Returns false when the
            // current language has no entry, the old file can't be deleted, no resource matches,
            // or writing fails.
            String thisMethod = String.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(thisMethod);

            Boolean result = false;

            String writePath = ApplicationData.GetInstance().TemporaryDir;
            writePath = Path.Combine(writePath, STARTPAGE_FILENAME);

            // Get current language info.
            LanguageInfo langInfo = this.GetCurrentLanguageInfo();
            if (langInfo == null)
            {
                DebugLog.TraceErr(String.Format("{0} No current language info", thisMethod));
                return result;
            }

            // Remove file.
            if (File.Exists(writePath) == true)
            {
                // The old file is removed first, so a page from another language or mode does not
                // remain when nothing new is written.
                try
                {
                    File.Delete(writePath);
                }
                catch(Exception e)
                {
                    DebugLog.TraceErr(String.Format("{0} Exception, {1}", thisMethod, e.ToString()));
                    return result;
                }
            }

            // Get buffer with language info.
            byte[] fileBuf = null;
            // Setup mode and normal mode use separate resource sets; seven ids are mapped, so for
            // JPN fileBuf stays null and false is returned.
            if (ApplicationData.GetInstance().isSetupMode == true)
            {
                //Write.
                if (langInfo.languageId == LANGID_ENU)
                {
                    fileBuf = RecMicConfigurationTool.Properties.Resources.StartPage_Write_ENU;
                }
                if (langInfo.languageId == LANGID_FRA)
                {
                    fileBuf = RecMicConfigurationTool.Properties.Resources.StartPage_Write_FRA;
                }
                if (langInfo.languageId == LANGID_DEU)
                {
                    fileBuf = RecMicConfigurationTool.Properties.Resources.StartPage_Write_DEU;
                }
                if (langInfo.languageId == LANGID_ESP)
                {
                    fileBuf = RecMicConfigurationTool.Properties.Resources.StartPage_Write_ESP;
                }
                if (langInfo.languageId == LANGID_RUS)
                {
                    fileBuf = RecMicConfigurationTool.Properties.Resources.StartPage_Write_RUS;
                }
                if (langInfo.languageId == LANGID_SVE)
                {
                    fileBuf = RecMicConfigurationTool.Properties.Resources.StartPage_Write_SVE;
                }
                if (langInfo.languageId == LANGID_CSY)
                {
                    fileBuf = RecMicConfigurationTool.Properties.Resources.StartPage_Write_CSY;
                }
            }
            else
            {
                //Normal.
                if (langInfo.languageId == LANGID_ENU)
                {
                    fileBuf = RecMicConfigurationTool.Properties.Resources.StartPage_Normal_ENU;
                }
                if (langInfo.languageId == LANGID_FRA)
                {
                    fileBuf = RecMicConfigurationTool.Properties.Resources.StartPage_Normal_FRA;
                }
                if (langInfo.languageId == LANGID_DEU)
                {
                    fileBuf = RecMicConfigurationTool.Properties.Resources.StartPage_Normal_DEU;
                }
                if (langInfo.languageId == LANGID_ESP)
                {
                    fileBuf = RecMicConfigurationTool.Properties.Resources.StartPage_Normal_ESP;
                }
                if (langInfo.languageId == LANGID_RUS)
                {
                    fileBuf = RecMicConfigurationTool.Properties.Resources.StartPage_Normal_RUS;
                }
                if (langInfo.languageId == LANGID_SVE)
                {
                    fileBuf = RecMicConfigurationTool.Properties.Resources.StartPage_Normal_SVE;
                }
                if (langInfo.languageId == LANGID_CSY)
                {
                    fileBuf = RecMicConfigurationTool.Properties.Resources.StartPage_Normal_CSY;
                }
            }
            if (fileBuf == null)
            {
                DebugLog.TraceErr(String.Format("{0} No file", thisMethod));
                return result;
            }

            // Write to the file.
            FileStream fs = new FileStream(writePath, FileMode.Create, FileAccess.Write);
            try
            {
                fs.Write(fileBuf, 0, fileBuf.Length);
            }
            catch(Exception e)
            {
                DebugLog.TraceErr(String.Format("{0} Exception, {1}", thisMethod, e.ToString()));
                return result;
            }
            finally
            {
                fs.Close();
            }

            result = true;

            return result;
        }

        // Get help file path:
        public String GetHelpFilePath()
        {
            // Help PDF inside the current language's subfolder.
            return Path.Combine(this.GetCurrentHelpDirPath(), HELP_FILENAME);
        }

        // Get trademarks file path:
        public String GetTrademarksFilePath()
        {
            return Path.Combine(this.GetCurrentHelpDirPath(), TRADEMARKS_FILENAME);
        }

        // Get third party software file path:
        public String GetThirdPartySoftwareFilePath()
        {
            // Always taken from the ENU subfolder, whatever the current language.
            String dirPath = this.GetHelpDirPath();
            return Path.Combine(Path.Combine(dirPath, LANGID_ENU), THIRDPARTYSOFTWARE_FILENAME);
        }

        // Get start page file path:
        public String GetStartPageFilePath()
        {
            return Path.Combine(ApplicationData.GetInstance().TemporaryDir, STARTPAGE_FILENAME);
        }

        // Get help folder path:
        private String GetHelpDirPath()
        {
            return Path.Combine(Application.StartupPath, HELPROOTDIRNAME);
        }

        private String GetCurrentHelpDirPath()
        {
            String dirPath = this.GetHelpDirPath();

            // Falls back to the help root when the current id has no entry; otherwise the root
            // joined with the id, such as i18n then FRA.
            LanguageInfo langInfo = this.GetCurrentLanguageInfo();
            if (langInfo != null)
            {
                dirPath = Path.Combine(dirPath, langInfo.languageId);
            }

            return dirPath;
        }

        //Get localize command name:
        public String GetLocalizeCommandName(String strCommand)
        {
            // A name in braces is looked up without them, so "{IDS_X}" uses id "IDS_X". Input of
            // two characters or fewer, without both braces, or whose id has no text comes back
            // unchanged.
            String str = strCommand;
            do
            {
                if (strCommand.Length <= 2 ||
                    strCommand[0] != '{' ||
                    strCommand[strCommand.Length-1] != '}')
                {
                    break;
                }

                // Get command name.
                String commandName = strCommand.Substring(1, strCommand.Length - 2);
                String localizedString = this.GetLocalizedString(commandName);
                if (localizedString == NOTFOUNDSTRING)
                {
                    break;
                }
                str = localizedString;

            } while (false);

            return str;
        }

        /// <summary>
        /// Returns the one shared instance; Initialize must have succeeded on it for lookups to
        /// return text.
        /// </summary>
        public static Localize GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Static shortcut the dialogs use for label text, with the same "(NG)" fallback.
        /// </summary>
        public static String GetString(String id)
        {
            return instance.GetLocalizedString(id);
        }

    }
}
