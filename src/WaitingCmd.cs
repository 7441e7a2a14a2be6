using System;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// Waiting step. The wait itself runs in the application-control thread
    /// (ApplicationControl.RunCommandList), which reads the length and the balloon flag from here.
    /// </summary>
    class WaitingCmd : BaseCmd
    {
        public WaitingCmd(ProfileWaitingCommand profile)
        {
            // Copied like the other commands, so later edits to the caller's profile do not change
            // this instance.
            this.profile = new ProfileWaitingCommand();
            this.profile.Copy(profile);
        }

        public override string GetTypeString()
        {
            return Localize.GetString("IDS_ECD_Type_Item_Waiting");
        }

        /// <summary>
        /// The wait in seconds followed by the editor's unit label, for example "5 seconds".
        /// </summary>
        public override string GetValueString()
        {
            return String.Format("{0} {1}", ((ProfileWaitingCommand)this.profile).time, Localize.GetString("IDC_WaitingEditor_Seconds"));
        }

        /// <summary>
        /// Length of the wait in seconds.
        /// </summary>
        public int RemainingTime
        {
            get
            {
                return ((ProfileWaitingCommand)this.profile).time;
            }
        }

        /// <summary>
        /// Whether the tray balloon counts the wait down.
        /// </summary>
        public bool ShowTimeRemaining
        {
            get
            {
                return ((ProfileWaitingCommand)this.profile).showTimeRemaining;
            }
        }
    }
}
