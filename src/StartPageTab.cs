using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// The start page tab. It shows the start page of the current language that
    /// Localize.WriteStartPageFile writes (its setup-mode form under /S).
    /// </summary>
    public partial class StartPageTab : UserControl
    {
        private static readonly string className = "StartPageTab";

        public StartPageTab()
        {
            InitializeComponent();
        }

        private void StartPageTab_Load(object sender, EventArgs e)
        {
            string strMethodName = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strMethodName);

            // The page is written afresh, so it follows the language and mode of this run.
            if (!Localize.GetInstance().WriteStartPageFile())
            {
                DebugLog.TraceErr(string.Format("{0}, Failed to write start page", strMethodName));
                return;
            }

            string strStartPage = Localize.GetInstance().GetStartPageFilePath();
            try
            {
                this.rtbStartPage.LoadFile(strStartPage, RichTextBoxStreamType.RichText);
            }
            catch (Exception ex)
            {
                // A file that is not RTF leaves the page empty.
                DebugLog.TraceErr(string.Format("{0}, Failed to load {1}, {2}", strMethodName, strStartPage, ex.Message));
            }
        }
    }
}
