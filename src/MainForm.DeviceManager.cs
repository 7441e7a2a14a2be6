using System;
using System.Reflection;
using System.Windows.Forms;
using interop.SoltaRel;

namespace RecMicConfigurationTool
{
    public partial class MainForm : Form
    {
        #region - Device Manager (start, stop, selection, disconnect)
        /// <summary>
        /// Attaches the device manager's connect, disconnect and setting-changed events, and hands
        /// RecMicList the handlers each mic attaches to its device's button and motion events. All
        /// of them arrive on a library thread and are marshalled by the handlers themselves.
        /// </summary>
        private void InitializeDeviceManager()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            RecMicList.GetInstance().SetDeviceEventHandlers(
                new IOAButtonEvent_OnButtonNotifyEventHandler(device_OnButtonNotify),
                new IOAButtonEvent_OnMotionNotifyEventHandler(device_OnMotionNotify));
            deviceManager.OnDeviceNotify += new IOADeviceEvent_OnDeviceNotifyEventHandler(deviceManager_OnDeviceNotify);
        }

        /// <summary>
        /// Detaches the device manager's events and drops every mic, which detaches the button and
        /// motion events of its device.
        /// </summary>
        private void TerminateDeviceManager()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            deviceManager.OnDeviceNotify -= new IOADeviceEvent_OnDeviceNotifyEventHandler(deviceManager_OnDeviceNotify);
            RecMicList.GetInstance().Clear();
        }

        /// <summary>
        /// Makes the mic chosen in the device list current (none for the no-device entry), sets the
        /// tab pages and tool bar for it and shows its settings on both tabs.
        /// </summary>
        private bool DoSelectedDevice()
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(string.Format("{0} index: {1}", traceData, this.toolItemDeviceList.SelectedIndex));

            RecMicList.GetInstance().SelectRecMic(this.toolItemDeviceList.SelectedIndex);

            ResetMainTabControl();
            ResetToolBarItemsEnabled();

            RecMic currentRecMic = RecMicList.GetInstance().CurrentRecMic;
            if (currentRecMic == null)
            {
                DebugLog.TraceDbg(string.Format("{0}, No device", traceData));
                return (RecMicList.GetInstance().Count <= 0);
            }

            this.deviceConfigurationTab.ResetRecMic(currentRecMic.Profile);
            this.applicationControlTab.ResetRecMic();

            return true;
        }

        /// <summary>
        /// A listed device was unplugged: its mic leaves the list, and the list, tabs and tool bar
        /// are rebuilt with the first remaining entry selected, as after a connect.
        /// </summary>
        private void DoDeviceDisconnectEvent(UInt32 deviceHandle)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(string.Format("{0} deviceHandle: {1}", traceData, deviceHandle));

            if (RecMicList.GetInstance().GetRecMic(deviceHandle) == null)
            {
                DebugLog.TraceDbg(string.Format("{0}, Not listed", traceData));
                return;
            }

            RecMicList.GetInstance().RemoveRecMic(deviceHandle);
            DoResetRecMicList();
        }
        #endregion
    }
}
