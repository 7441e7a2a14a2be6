using System;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using interop.SoltaRel;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// Shows under the device picture whether the current microphone was last laid down or
    /// picked up. Only generation 2 microphones report motion; for others it is hidden.
    /// </summary>
    public partial class MotionEvent : UserControl
    {
        static readonly string className = "MotionEvent";

        oaMotionEvent motionEvent = oaMotionEvent.OA_EVENT_MOTION_NONE;

        public MotionEvent()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called when the current microphone changes. The state is unknown until its first
        /// motion event, so nothing is shown until then.
        /// </summary>
        public void ResetRecMic()
        {
            string strFunctionName = String.Format("({0}:{1})", className, MethodInfo.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strFunctionName);

            motionEvent = oaMotionEvent.OA_EVENT_MOTION_NONE;
            ResetMotionText();

            RecMic recMic = RecMicList.GetInstance().CurrentRecMic;

            if (recMic == null)
            {
                DebugLog.TraceErr(String.Format("{0}, No currentRecMic", strFunctionName));
                this.Visible = false;
                return;
            }

            // As wide as the device picture, which it sits under.
            this.Width = recMic.RecMicInfo.RecMicImage.Width;
            this.Visible = (recMic.Generation >= 2);
        }

        public void NotifyRecMicMotionEvent(oaMotionEvent motionEvent)
        {
            string strFunctionName = String.Format("({0}:{1})", className, MethodInfo.GetCurrentMethod().Name);
            DebugLog.TraceDbg(String.Format("{0}, motionEvent: {1}", strFunctionName, motionEvent));

            this.motionEvent = motionEvent;
            ResetMotionText();
        }

        private void ResetMotionText()
        {
            string text = String.Empty;
            if (motionEvent == oaMotionEvent.OA_EVENT_MOTION_LAIDDOWN ||
                motionEvent == oaMotionEvent.OA_EVENT_MOTION_PICKEDUP)
            {
                // IDS_MotionEvent_LaidDown / IDS_MotionEvent_PickedUp
                text = RecMicConstant.GetInstance().GetMotionEventName(motionEvent);
            }
            this.lblMotionEvent.Text = text;
        }
    }
}
