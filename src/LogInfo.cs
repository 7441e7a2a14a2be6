using System;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// One entry of the error log: when it happened, its title and the log file it was written to.
    /// LogForm shows it.
    /// </summary>
    public class LogInfo
    {
        public DateTime dateTime = DateTime.MinValue;
        public string strTitle = string.Empty;
        public string strLogFile = string.Empty;

        public void Copy(LogInfo src)
        {
            this.dateTime = src.dateTime;
            this.strTitle = src.strTitle;
            this.strLogFile = src.strLogFile;
        }
    }
}
