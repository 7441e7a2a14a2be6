/*
 * Keeps the RecMic list, the tabs and the stored profile in step with connected devices, and runs
 * device callbacks on the form's UI thread. Each callback handler starts a worker with delegate
 * BeginInvoke. The worker re-enters itself on the UI thread with Invoke, and a callback ends the
 * async call and logs any exception. Connect events add the device, set LED command mode and
 * rebuild the device list, while setting-changed events are matched against each RecMic's wait
 * state and count. bCustomConfig, progressFormController and the one-shot timers are shared with
 * MainForm's other parts, and each timer is disabled, dropped and recreated rather than reused.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using RecMicConfigurationTool.Properties;
using interop.SoltaRel;

namespace RecMicConfigurationTool
{
    public partial class MainForm : Form
    {
        #region - Delegate
        /// <summary>
        /// These signatures match the three device callbacks. Each handler hands its arguments to a
        /// worker through BeginInvoke, and the worker passes them on to the UI thread through
        /// Invoke.
        /// </summary>
        private delegate void DeviceNotifyDelegate(oaDeviceEvent eventType, UInt32 deviceHandle);
        private delegate void ButtonNotifyDelegate(oaButtonID buttonID, oaFunctionID functionID, oaButtonEvent buttonEvent);
        private delegate void MotionNotifyDelegate(oaMotionEvent eventType);
        #endregion

        #region - Device Manager
        /// <summary>
        /// Starts OnDeviceNotify on a thread-pool thread and returns at once, so the code raising
        /// the event does not wait for the UI thread. The delegate is passed as the state object so
        /// DeviceNotifyCallback can call EndInvoke on the same instance.
        /// </summary>
        private void deviceManager_OnDeviceNotify(oaDeviceEvent eventType, UInt32 deviceHandle)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            DeviceNotifyDelegate d = new DeviceNotifyDelegate(OnDeviceNotify);
            d.BeginInvoke(eventType, deviceHandle, new AsyncCallback(DeviceNotifyCallback), d);
        }
        private void OnDeviceNotify(oaDeviceEvent eventType, UInt32 deviceHandle)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(traceData);

            // The first call arrives on the pool thread, where InvokeRequired is true. Invoke runs
            // this same method again on the UI thread and blocks the pool thread until it
            // finishes, so the switch below runs only on the UI thread. An exception thrown there
            // is rethrown by Invoke and reaches EndInvoke in the callback.
            if (InvokeRequired)
            {
                Invoke(new DeviceNotifyDelegate(OnDeviceNotify), new object[] { eventType, deviceHandle });
            }
            else
            {
                DebugLog.TraceDbg(string.Format("{0}, eventType: {1}, deviceHandle: {2}", traceData, eventType, deviceHandle));
                // Event types other than these three are traced above and otherwise ignored.
                switch (eventType)
                {
                    case oaDeviceEvent.OA_EVENT_DEVICE_CONNECT:
                        DoDeviceConnectEvent(deviceHandle);
                        break;

                    case oaDeviceEvent.OA_EVENT_DEVICE_DISCONNECT:
                        DoDeviceDisconnectEvent(deviceHandle);
                        break;

                    case oaDeviceEvent.OA_EVENT_DEVICE_SETTING_CHANGED:
                        DoDeviceSettingChangedEvent(deviceHandle);
                        break;
                }
            }
        }
        /// <summary>
        /// EndInvoke completes the async call and rethrows here any exception OnDeviceNotify
        /// raised; it is logged, as an exception left on this pool thread would end the program.
        /// The delegate comes back through AsyncState.
        /// </summary>
        private static void DeviceNotifyCallback(IAsyncResult ar)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            try
            {
                ((DeviceNotifyDelegate)ar.AsyncState).EndInvoke(ar);
            }
            catch (Exception ex)
            {
                DebugLog.TraceErr(string.Format("({0}:DeviceNotifyCallback), {1}", className, ex.ToString()));
            }
        }

        /// <summary>
        /// Same hand-off as deviceManager_OnDeviceNotify, but for button events. The worker runs on
        /// the pool, and ButtonNotifyCallback ends it.
        /// </summary>
        private void device_OnButtonNotify(oaButtonID buttonID, oaFunctionID functionID, oaButtonEvent buttonEvent)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            ButtonNotifyDelegate d = new ButtonNotifyDelegate(OnButtonNotify);
            d.BeginInvoke(buttonID, functionID, buttonEvent, new AsyncCallback(ButtonNotifyCallback), d);
        }
        private void OnButtonNotify(oaButtonID buttonID, oaFunctionID functionID, oaButtonEvent buttonEvent)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(traceData);

            if (InvokeRequired)
            {
                Invoke(new ButtonNotifyDelegate(OnButtonNotify), new object[] { buttonID, functionID, buttonEvent });
            }
            else
            {
                DebugLog.TraceDbg(string.Format("{0}, buttonID: {1}, functionID: {2}, buttonEvent: {3}", traceData, buttonID, functionID, buttonEvent));

                // Only pushes reach the two tabs. Every button event, including releases and other
                // non-push events, may still reach applicationControl below.
                if (buttonEvent == oaButtonEvent.OA_EVENT_BUTTON_PUSH)
                {
                    deviceConfigurationTab.NotifyRecMicButtonEvent(buttonID);
                    applicationControlTab.NotifyRecMicButtonEvent(buttonID);
                }

                // IsAddEventToApplicationControl is true when this window is hidden or some other
                // window is in front, so events are queued only while the user is not working in
                // this tool. applicationControl is created only outside setup mode, so nothing is
                // queued in setup mode.
                if ((null != this.applicationControl) && this.IsAddEventToApplicationControl())
                {
                    // The event is tagged as a slide only when the current RecMic has slide-type
                    // buttons and this button ID is a slider button. Every other case, including
                    // no current RecMic, stays a push. The check reads the current RecMic because
                    // the event itself carries no device handle.
                    oaButtonType buttonType = oaButtonType.OA_BUTTONTYPE_PUSH;
                    RecMic currentRecMic = RecMicList.GetInstance().CurrentRecMic;
                    if (null != currentRecMic)
                    {
                        if (currentRecMic.buttonType == oaButtonType.OA_BUTTONTYPE_SLIDE)
                        {
                            if (RecMicConstant.GetInstance().IsSliderButton(buttonID))
                            {
                                buttonType = oaButtonType.OA_BUTTONTYPE_SLIDE;
                            }
                        }
                    }

                    bool bShift = false;
                    // GetAsyncKeyState returns a negative value while a key is held, so either the
                    // left or the right Shift counts, and below either Control. The state is read
                    // when the UI thread handles the event, not when the device raised it.
                    if (Win32API.GetAsyncKeyState(Keys.LShiftKey) < 0 || Win32API.GetAsyncKeyState(Keys.RShiftKey) < 0)
                    {
                        bShift = true;
                    }
                    bool bControl = false;
                    if (Win32API.GetAsyncKeyState(Keys.LControlKey) < 0 || Win32API.GetAsyncKeyState(Keys.RControlKey) < 0)
                    {
                        bControl = true;
                    }
                    this.applicationControl.AddButtonEvent(buttonID, functionID, buttonEvent, buttonType, bShift, bControl);
                }
                else
                {
                    DebugLog.TraceDbg(string.Format("{0}, Not add event", traceData));
                }
            }
        }
        /// <summary>
        /// Ends the button worker's async call. A failure inside OnButtonNotify, rethrown through
        /// Invoke and EndInvoke, is logged instead of escaping the pool thread.
        /// </summary>
        private static void ButtonNotifyCallback(IAsyncResult ar)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            try
            {
                ((ButtonNotifyDelegate)ar.AsyncState).EndInvoke(ar);
            }
            catch (Exception ex)
            {
                DebugLog.TraceErr(string.Format("({0}:ButtonNotifyCallback), {1}", className, ex.ToString()));
            }
        }

        /// <summary>
        /// Motion events take the same pool-then-UI-thread route as button events and end in
        /// MotionNotifyCallback.
        /// </summary>
        private void device_OnMotionNotify(oaMotionEvent eventType)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            MotionNotifyDelegate d = new MotionNotifyDelegate(OnMotionNotify);
            d.BeginInvoke(eventType, new AsyncCallback(MotionNotifyCallback), d);
        }
        private void OnMotionNotify(oaMotionEvent eventType)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(traceData);

            if (InvokeRequired)
            {
                Invoke(new MotionNotifyDelegate(OnMotionNotify), new object[] { eventType });
            }
            else
            {
                DebugLog.TraceDbg(string.Format("{0}, eventType: {1}", traceData, eventType));

                // Unlike button events, every motion event goes to both tabs, with no filter on
                // its type.
                deviceConfigurationTab.NotifyRecMicMotionEvent(eventType);
                applicationControlTab.NotifyRecMicMotionEvent(eventType);

                if ((null != this.applicationControl) && this.IsAddEventToApplicationControl())
                {
                    this.applicationControl.AddMotionEvent(eventType);
                }
                else
                {
                    DebugLog.TraceDbg(string.Format("{0}, Not add event", traceData));
                }
            }
        }
        /// <summary>
        /// Unlike the other two callbacks, this one is an instance method. It likewise ends the
        /// async call and logs whatever Invoke rethrew from OnMotionNotify.
        /// </summary>
        private void MotionNotifyCallback(IAsyncResult ar)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            try
            {
                ((MotionNotifyDelegate)ar.AsyncState).EndInvoke(ar);
            }
            catch (Exception ex)
            {
                DebugLog.TraceErr(string.Format("({0}:MotionNotifyCallback), {1}", className, ex.ToString()));
            }
        }

        /// <summary>
        /// Normal-mode connect. Each step depends on the one before, so any failure logs and
        /// returns and leaves the later steps undone. For example, if SetDefaultSettings fails, the
        /// device stays in RecMicList but the toolbar list is not rebuilt.
        /// </summary>
        private void DoDeviceConnectEvent_NormalMode(UInt32 deviceHandle)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(traceData);
            IOADevice device = null;
            try
            {
                // An exception from GetDevice is written through Log, not only DebugLog. A null
                // result without an exception is handled separately below and only traced.
                device = deviceManager.GetDevice(deviceHandle);
            }
            catch (Exception ex)
            {
                Log.GetInstance().AddLogInfo("Failed to initialize RecMic", ex.ToString());
                return;
            }
            if (null == device)
            {
                DebugLog.TraceErr(string.Format("{0}, GetDevice error", traceData));
                return;
            }

            // add recmic to list
            if (!AddRecMic(device))
            {
                DebugLog.TraceErr(string.Format("{0}, Failed AddRecMic", traceData));
                return;
            }

            // set default settings
            if (!SetDefaultSettings(deviceHandle))
            {
                DebugLog.TraceErr(string.Format("{0}, Failed SetDefaultSettings", traceData));
                return;
            }

            // reset device list
            DoResetRecMicList();

            // check custom configuration
            if (ApplicationData.GetInstance().profile.customConfig)
            {
                // customConfig in the stored profile asks that the profile be pushed once to the
                // newly connected device. bCustomConfig tells the setting-changed handlers that
                // this push is under way, and a marquee progress form covers it.
                // SetShowProgressTimer closes that form after 5 seconds.
                DebugLog.TraceDbg(string.Format("{0} Set custom config", traceData));
                this.bCustomConfig = true;
                this.progressFormController = new ProgressFormController();
                this.progressFormController.Title = Localize.GetString("IDS_AppName_Title");
                this.progressFormController.Message = Localize.GetString("IDS_Synchronizing_Message");
                this.progressFormController.Marquee = true;
                this.progressFormController.showInTaskbar = false;
                this.progressFormController.Show(null, this.Handle);

                SetShowProgressTimer();

                RecMic recMic = RecMicList.GetInstance().GetRecMic(device.Handle);
                // If the device is still waiting for setting-changed events from an earlier step,
                // the profile is not written now. DoDeviceSettingChangedEvent writes it once the
                // wait state returns to None while bCustomConfig is set. Otherwise it is saved at
                // once, and the 2 second timer posts WM_DEVICE_SETTING_CHANGED.
                // DeviceSettingChanged handles that message as a setting-changed event if the
                // RecMic still waits on a Save or Reset.
                if (recMic.WaitEventState != RecMic.WaitEventType.None)
                {
                    DebugLog.TraceDbg(string.Format("{0} Wait setting changed", traceData));
                }
                else
                {
                    recMic.Save(ApplicationData.GetInstance().profile);
                    SetDeviceSettingChangedEventTimer();
                }
                // Cleared at once so the custom configuration applies to a single connect, and
                // later connects skip this block. Only the in-memory profile changes here; nothing
                // is saved.
                ApplicationData.GetInstance().profile.customConfig = false;
            }
        }

        /// <summary>
        /// Setup-mode connect works with a single RecMic, SetupRecMic. Once it exists, later
        /// connects are ignored. Every failure shows the same update-failure floating message, and
        /// success shows the success message. Unlike normal mode, no LED mode is set and the
        /// toolbar list is not rebuilt.
        /// </summary>
        private void DoDeviceConnectEvent_SetupMode(UInt32 deviceHandle)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(traceData);
            IOADevice device = null;
            try
            {
                device = deviceManager.GetDevice(deviceHandle);
            }
            catch (Exception ex)
            {
                Log.GetInstance().AddLogInfo("Failed to initialize RecMic", ex.ToString());
                FloatingMessageForm.ShowFloatingMessage(this, MessageBoxIcon.Error,
                    Localize.GetString("IDS_SetupMode_Update_Failure_Message"), 0);
                return;
            }

            if (null == device)
            {
                DebugLog.TraceErr(string.Format("{0}, GetDevice error", traceData));
                FloatingMessageForm.ShowFloatingMessage(this, MessageBoxIcon.Error,
                    Localize.GetString("IDS_SetupMode_Update_Failure_Message"), 0);
                return;
            }

            // A non-null SetupRecMic means a device was already taken for setup, so this connect
            // is dropped without any message.
            RecMic recMic = RecMicList.GetInstance().SetupRecMic;
            if (null != recMic)
            {
                DebugLog.TraceDbg(string.Format("{0}, Ignore", traceData));
                return;
            }

            // add recmic to list
            if (!AddRecMic(device))
            {
                DebugLog.TraceErr(string.Format("{0}, Failed AddRecMic", traceData));
                FloatingMessageForm.ShowFloatingMessage(this, MessageBoxIcon.Error,
                    Localize.GetString("IDS_SetupMode_Update_Failure_Message"), 0);
                return;
            }
            // SetupRecMic is read again after AddRecMic, and a null value at this point is
            // reported as a failure.
            recMic = RecMicList.GetInstance().SetupRecMic;
            if (null == recMic)
            {
                DebugLog.TraceErr(string.Format("{0}, No setupRecMic", traceData));
                FloatingMessageForm.ShowFloatingMessage(this, MessageBoxIcon.Error,
                    Localize.GetString("IDS_SetupMode_Update_Failure_Message"), 0);
                return;
            }

            // The active device's userId is blanked while the profile is written to the device, so
            // recMic.Save receives an empty userId. The old value is put back on both the failure
            // and the success path, so the stored profile keeps it.
            string userId = ApplicationData.GetInstance().profile.idInformation.activeDevice.userId;
            ApplicationData.GetInstance().profile.idInformation.activeDevice.userId = "";
            if (!recMic.Save(ApplicationData.GetInstance().profile))
            {
                DebugLog.TraceErr(string.Format("{0}, Failed to save", traceData));
                ApplicationData.GetInstance().profile.idInformation.activeDevice.userId = userId;
                FloatingMessageForm.ShowFloatingMessage(this, MessageBoxIcon.Error,
                    Localize.GetString("IDS_SetupMode_Update_Failure_Message"), 0);
                return;
            }
            ApplicationData.GetInstance().profile.idInformation.activeDevice.userId = userId;

            FloatingMessageForm.ShowFloatingMessage(this, MessageBoxIcon.Information,
                Localize.GetString("IDS_SetupMode_Update_Success_Message"), 0);
        }

        /// <summary>
        /// Chooses the path by the application-wide setup flag; both paths look the device up by
        /// the handle from the event.
        /// </summary>
        private void DoDeviceConnectEvent(UInt32 deviceHandle)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            if (ApplicationData.GetInstance().isSetupMode)
            {
                DoDeviceConnectEvent_SetupMode(deviceHandle);
            }
            else
            {
                DoDeviceConnectEvent_NormalMode(deviceHandle);
            }
        }

        /// <summary>
        /// Handles a device that is waiting on the events caused by a save. WaitEventCount holds
        /// the events still expected: with a count of 2, the first event leaves 1 and returns, and
        /// the second reaches 0 and clears the wait state. Only then, and only for the current
        /// RecMic, is the stored profile brought up to date.
        /// </summary>
        private void DoDeviceSettingChangedEvent_Save(RecMic recMic)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(traceData);

            recMic.DecrementWaitEventCount();
            if (recMic.WaitEventCount > 0)
            {
                DebugLog.TraceDbg(string.Format("{0}, wait", traceData));
                return;
            }
            recMic.ResetWaitEventState();

            RecMic currentRecMic = RecMicList.GetInstance().CurrentRecMic;
            if (currentRecMic != null && recMic.DeviceHandle == currentRecMic.DeviceHandle)
            {
                // After a custom-configuration push, the settings are read back from the device
                // with Load and shown in the device tab. bCustomConfig is cleared first, so a
                // failed Load still ends the push, but it then skips the app control tab and
                // profile update below.
                if (this.bCustomConfig)
                {
                    this.bCustomConfig = false;

                    if (currentRecMic.Load() == false)
                    {
                        DebugLog.TraceErr(string.Format("{0}, Failed load RecMic settings", traceData));
                        return;
                    }

                    this.deviceConfigurationTab.ResetRecMic(currentRecMic.Profile);

                    // The progress form is closed here only when no show-progress timer is
                    // pending. While tmShowProgress exists, its tick closes the form and clears
                    // both fields.
                    if (null == this.tmShowProgress && null != this.progressFormController)
                    {
                        this.progressFormController.Close();
                        this.progressFormController = null;
                    }
                }
                this.applicationControlTab.ResetRecMic();

                // The device's identity data is copied into the application profile. Only the
                // configuration block for the device's generation is merged: Generation 2 or
                // higher uses recMic2Configuraton, and anything lower uses recMic1Configuraton.
                // SaveProfile then stores the result.
                ApplicationData.GetInstance().profile.idInformation.Copy(currentRecMic.Profile.idInformation);
                if (currentRecMic.Generation >= 2)
                {
                    ApplicationData.GetInstance().profile.deviceConfigurations.recMic2Configuraton.Merge(
                        currentRecMic.Profile.deviceConfigurations.recMic2Configuraton);
                }
                else
                {
                    ApplicationData.GetInstance().profile.deviceConfigurations.recMic1Configuraton.Merge(
                        currentRecMic.Profile.deviceConfigurations.recMic1Configuraton);
                }
                ApplicationData.GetInstance().SaveProfile();
            }
        }

        /// <summary>
        /// Same countdown as the save case, but Load runs for any RecMic once the count reaches 0,
        /// so a non-current device also has its settings re-read. Only the current one refreshes
        /// both tabs and updates the stored profile.
        /// </summary>
        private void DoDeviceSettingChangedEvent_Reset(RecMic recMic)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(traceData);

            recMic.DecrementWaitEventCount();
            if (recMic.WaitEventCount > 0)
            {
                DebugLog.TraceDbg(string.Format("{0}, wait", traceData));
                return;
            }
            recMic.ResetWaitEventState();

            if (!recMic.Load())
            {
                DebugLog.TraceErr(string.Format("{0}, Failed load RecMic settings", traceData));
                return;
            }

            RecMic currentRecMic = RecMicList.GetInstance().CurrentRecMic;
            if (currentRecMic != null && recMic.DeviceHandle == currentRecMic.DeviceHandle)
            {
                this.deviceConfigurationTab.ResetRecMic(currentRecMic.Profile);
                this.applicationControlTab.ResetRecMic();

                ApplicationData.GetInstance().profile.idInformation.Copy(currentRecMic.Profile.idInformation);
                if (currentRecMic.Generation >= 2)
                {
                    ApplicationData.GetInstance().profile.deviceConfigurations.recMic2Configuraton.Merge(
                        currentRecMic.Profile.deviceConfigurations.recMic2Configuraton);
                }
                else
                {
                    ApplicationData.GetInstance().profile.deviceConfigurations.recMic1Configuraton.Merge(
                        currentRecMic.Profile.deviceConfigurations.recMic1Configuraton);
                }
                ApplicationData.GetInstance().SaveProfile();
            }
        }

        /// <summary>
        /// A setting-changed event that arrives while the wait state is LEDControlMode is consumed
        /// here: the state is cleared and nothing is read back.
        /// </summary>
        private void DoDeviceSettingChangedEvent_LEDControlMode(RecMic recMic)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            recMic.ResetWaitEventState();
        }

        /// <summary>
        /// Taken when an event matches none of the waits, for example state None, or Save or Reset
        /// with a count already at 0. The device's interfaces are fetched again and handed to
        /// ResetParams. The settings and LED mode are then re-read and LED command mode is set
        /// again, as on connect. An exception while fetching is logged and ends the method; a later
        /// failed step only traces and returns.
        /// </summary>
        private void DoDeviceSettingChangedEvent_OtherApp(UInt32 deviceHandle, RecMic recMic)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(traceData);

            // The wait state is cleared before anything can fail, so a failing step below still
            // leaves the RecMic in state None.
            recMic.ResetWaitEventState();
            try
            {
                IOADevice device = deviceManager.GetDevice(deviceHandle);

                IOARmSettings2 rmSettings = null;
                IOARmCapabilities2 rmCapabilities = null;
                IOAFirmwareUpdate firmwareUpdate = null;
                IntPtr unknown = IntPtr.Zero;
                Guid iid;

                // Each interface is requested by IID through QueryRmFunctionInterface and wrapped
                // with GetObjectForIUnknown. A missing interface is only traced and passed on as
                // null, as in AddRecMic.
                iid = IIDs.IID_IOARmSettings2;
                ((IOARmDevice2)device).QueryRmFunctionInterface(ref iid, out unknown);
                rmSettings = (IOARmSettings2)Marshal.GetObjectForIUnknown(unknown);
                if (null == rmSettings)
                {
                    DebugLog.TraceErr(string.Format("{0}, No RmSettings", traceData));
                }

                iid = IIDs.IID_IOARmCapabilities2;
                ((IOARmDevice2)device).QueryRmFunctionInterface(ref iid, out unknown);
                rmCapabilities = (IOARmCapabilities2)Marshal.GetObjectForIUnknown(unknown);
                if (null == rmCapabilities)
                {
                    DebugLog.TraceErr(string.Format("{0}, No RmCapabilities", traceData));
                }

                iid = IIDs.IID_IOAFirmwareUpdate;
                ((IOARmDevice2)device).QueryRmFunctionInterface(ref iid, out unknown);
                firmwareUpdate = (IOAFirmwareUpdate)Marshal.GetObjectForIUnknown(unknown);
                if (null == firmwareUpdate)
                {
                    DebugLog.TraceErr(string.Format("{0}, No FirmwareUpdate", traceData));
                }

                recMic.ResetParams((IOARmDevice2)device, rmSettings, rmCapabilities, firmwareUpdate);
            }
            catch (Exception ex)
            {
                Log.GetInstance().AddLogInfo("Failed to initialize RecMic", ex.ToString());
                return;
            }

            if (!recMic.Load())
            {
                DebugLog.TraceErr( string.Format("{0}, Failed load RecMic settings", traceData) );
                return;
            }
            if (!recMic.LoadLEDControlMode(false))
            {
                DebugLog.TraceErr(string.Format("{0}, Load error", traceData));
                return;
            }

            if (!SetDefaultSettings(deviceHandle))
            {
                DebugLog.TraceErr(string.Format("{0}, Failed SetDefaultSettings", traceData));
                return;
            }

            RecMic currentRecMic = RecMicList.GetInstance().CurrentRecMic;
            // Compared by reference: the tabs are refreshed only when this RecMic object is the
            // current one.
            if ((null != currentRecMic) && (recMic == currentRecMic))
            {
                this.deviceConfigurationTab.ResetRecMic(currentRecMic.Profile);
                this.applicationControlTab.ResetRecMic();
            }
        }

        /// <summary>
        /// Routes a setting-changed event by the RecMic's wait state. Save or Reset with events
        /// still expected go to their countdown, and LEDControlMode is consumed. Everything else
        /// takes the full reload in DoDeviceSettingChangedEvent_OtherApp. Handles without a RecMic
        /// are traced and ignored.
        /// </summary>
        private void DoDeviceSettingChangedEvent(UInt32 deviceHandle)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(traceData);

            RecMic recMic = RecMicList.GetInstance().GetRecMic(deviceHandle);
            if (null == recMic)
            {
                DebugLog.TraceErr(string.Format("{0}, No RecMic", traceData));
                return;
            }
            DebugLog.TraceDbg(string.Format("{0} state: {1} count: {2}", traceData, recMic.WaitEventState, recMic.WaitEventCount ));

            if (recMic.WaitEventState == RecMic.WaitEventType.Save && recMic.WaitEventCount > 0)
            {
                DoDeviceSettingChangedEvent_Save(recMic);
            }
            else if (recMic.WaitEventState == RecMic.WaitEventType.Reset && recMic.WaitEventCount > 0)
            {
                DoDeviceSettingChangedEvent_Reset(recMic);
            }
            else if (recMic.WaitEventState == RecMic.WaitEventType.LEDControlMode)
            {
                DoDeviceSettingChangedEvent_LEDControlMode(recMic);
            }
            else
            {
                DoDeviceSettingChangedEvent_OtherApp(deviceHandle, recMic);
            }

            // Second half of a custom-configuration push: once a device has no wait pending, the
            // profile is written to it and the 2 second timer is started. bCustomConfig stays set
            // only for the current RecMic, where DoDeviceSettingChangedEvent_Save clears it after
            // the read-back. For any other device the push ends here.
            if (this.bCustomConfig && (recMic.WaitEventState == RecMic.WaitEventType.None))
            {
                recMic.Save(ApplicationData.GetInstance().profile);
                SetDeviceSettingChangedEventTimer();
                RecMic currentRecMic = RecMicList.GetInstance().CurrentRecMic;
                if (currentRecMic == null || recMic.DeviceHandle != currentRecMic.DeviceHandle)
                {
                    this.bCustomConfig = false;
                }
            }
        }

        /// <summary>
        /// Walks every device the manager reports at startup. A device that fails AddRecMic or
        /// SetDefaultSettings is traced and skipped, but an exception anywhere aborts the walk and
        /// returns false. The custom configuration goes to the first device that passes both steps.
        /// With three devices where the first fails AddRecMic, the second gets it; customConfig is
        /// then cleared, so the third does not.
        /// </summary>
        private bool InitializeRecMicList_NormalMode()
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(traceData);

            try
            {
                UInt32 count = deviceManager.DeviceCount;
                DebugLog.TraceDbg(string.Format("{0} count: {1}", traceData, count));

                for (UInt32 index = 0; index < count; index++)
                {
                    IOADevice device = deviceManager.GetDeviceByIndex(index);
                    if (!AddRecMic(device))
                    {
                        DebugLog.TraceErr(string.Format("{0}, Failed AddRecMic", traceData));
                    }
                    else if (!SetDefaultSettings(device.Handle))
                    {
                        DebugLog.TraceErr(string.Format("{0}, Failed SetDefaultSettings", traceData));
                    }
                    else
                    {
                        if (ApplicationData.GetInstance().profile.customConfig)
                        {
                            DebugLog.TraceDbg(string.Format("{0} Set custom config", traceData));
                            this.bCustomConfig = true;
                            // Reuses a progress form that is already open instead of creating a
                            // second one.
                            if (null == this.progressFormController)
                            {
                                this.progressFormController = new ProgressFormController();
                                this.progressFormController.Title = Localize.GetString("IDS_AppName_Title");
                                this.progressFormController.Message = Localize.GetString("IDS_Synchronizing_Message");
                                this.progressFormController.Marquee = true;
                                this.progressFormController.showInTaskbar = false;
                                this.progressFormController.Show(null, this.Handle);
                            }

                            SetShowProgressTimer();

                            RecMic recMic = RecMicList.GetInstance().GetRecMic(device.Handle);
                            if (recMic.WaitEventState != RecMic.WaitEventType.None)
                            {
                                DebugLog.TraceDbg(string.Format("{0} Wait setting changed", traceData));
                            }
                            else
                            {
                                recMic.Save(ApplicationData.GetInstance().profile);
                                SetDeviceSettingChangedEventTimer();
                            }
                            ApplicationData.GetInstance().profile.customConfig = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.GetInstance().AddLogInfo("Failed to initialize RecMic", ex.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Setup mode takes only the device at index 0 and returns false only on an exception. A
        /// failed add or save shows the failure message and still returns true. count is unsigned,
        /// so the &lt;= 0 test is a test for zero.
        /// </summary>
        private bool InitializeRecMicList_SetupMode()
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(traceData);

            try
            {
                UInt32 count = deviceManager.DeviceCount;
                DebugLog.TraceDbg(string.Format("{0} count: {1}", traceData, count));
                if (count <= 0)
                {
                    return true;
                }

                IOADevice device = deviceManager.GetDeviceByIndex(0);
                // If a SetupRecMic already exists, nothing is added, written or shown.
                RecMic recMic = RecMicList.GetInstance().SetupRecMic;
                if (null != recMic)
                {
                    DebugLog.TraceDbg(string.Format("{0}, Ignore", traceData));
                    return true;
                }

                // add recmic to list
                if (!AddRecMic(device))
                {
                    DebugLog.TraceErr(string.Format("{0}, Failed AddRecMic", traceData));
                }
                else
                {
                    recMic = RecMicList.GetInstance().SetupRecMic;
                    if (null == recMic)
                    {
                        DebugLog.TraceErr(string.Format("{0}, No setupRecMic", traceData));
                    }
                    else
                    {
                        // Same userId blanking and restore as in DoDeviceConnectEvent_SetupMode.
                        // Only the success path returns early, so every other path falls through
                        // to the failure message below.
                        string userId = ApplicationData.GetInstance().profile.idInformation.activeDevice.userId;
                        ApplicationData.GetInstance().profile.idInformation.activeDevice.userId = "";
                        if (!recMic.Save(ApplicationData.GetInstance().profile))
                        {
                            DebugLog.TraceErr(string.Format("{0}, Failed to save", traceData));
                            ApplicationData.GetInstance().profile.idInformation.activeDevice.userId = userId;
                        }
                        else
                        {
                            ApplicationData.GetInstance().profile.idInformation.activeDevice.userId = userId;
                            // Passes null as the owner; this method runs from MainForm_Load.
                            FloatingMessageForm.ShowFloatingMessage(null, MessageBoxIcon.Information,
                                Localize.GetString("IDS_SetupMode_Update_Success_Message"), 0);
                            return true;
                        }
                    }
                }
                FloatingMessageForm.ShowFloatingMessage(null, MessageBoxIcon.Error,
                    Localize.GetString("IDS_SetupMode_Update_Failure_Message"), 0);
            }
            catch (Exception ex)
            {
                Log.GetInstance().AddLogInfo("Failed to initialize RecMic", ex.ToString());
                return false;
            }

            return true;
        }

        private bool InitializeRecMicList()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            if (ApplicationData.GetInstance().isSetupMode)
            {
                return InitializeRecMicList_SetupMode();
            }

            return InitializeRecMicList_NormalMode();
        }

        /// <summary>
        /// Wraps a device and adds it to RecMicList. The cast to IOARmDevice2 and each interface
        /// request can throw, and any exception returns false. An interface that comes back null is
        /// only traced, so RecMicList can receive null for settings, capabilities or firmware
        /// update. A null device returns false without touching the list.
        /// </summary>
        private bool AddRecMic(IOADevice device)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(traceData);
            if (null == device)
            {
                DebugLog.TraceErr(string.Format("{0}, Parameter error", traceData));
                return false;
            }

            // create RecMic object
            try
            {
                IOARmSettings2 rmSettings = null;
                IOARmCapabilities2 rmCapabilities = null;
                IOAFirmwareUpdate firmwareUpdate = null;
                IntPtr unknown = IntPtr.Zero;
                Guid iid;

                iid = IIDs.IID_IOARmSettings2;
                ((IOARmDevice2)device).QueryRmFunctionInterface(ref iid, out unknown);
                rmSettings = (IOARmSettings2)Marshal.GetObjectForIUnknown(unknown);
                if (null == rmSettings)
                {
                    DebugLog.TraceErr(string.Format("{0}, No RmSettings", traceData));
                }

                iid = IIDs.IID_IOARmCapabilities2;
                ((IOARmDevice2)device).QueryRmFunctionInterface(ref iid, out unknown);
                rmCapabilities = (IOARmCapabilities2)Marshal.GetObjectForIUnknown(unknown);
                if (null == rmCapabilities)
                {
                    DebugLog.TraceErr(string.Format("{0}, No RmCapabilities", traceData));
                }

                iid = IIDs.IID_IOAFirmwareUpdate;
                ((IOARmDevice2)device).QueryRmFunctionInterface(ref iid, out unknown);
                firmwareUpdate = (IOAFirmwareUpdate)Marshal.GetObjectForIUnknown(unknown);
                if (null == firmwareUpdate)
                {
                    DebugLog.TraceErr(string.Format("{0}, No FirmwareUpdate", traceData));
                }

                // The same device handle is what the event handlers later pass to GetRecMic.
                RecMicList.GetInstance().AddRecMic(device.Handle, (IOARmDevice2)device, rmSettings, rmCapabilities, firmwareUpdate);


            }
            catch (Exception ex)
            {
                Log.GetInstance().AddLogInfo("Failed to initialize RecMic", ex.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Puts the device's LED into command control mode. Returns false when the handle has no
        /// RecMic or the mode change fails; bSts only carries the result.
        /// </summary>
        private bool SetDefaultSettings(UInt32 hDevice)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(traceData);
            bool bSts = false;

            RecMic recMic = RecMicList.GetInstance().GetRecMic(hDevice);
            if (null == recMic)
            {
                DebugLog.TraceErr(string.Format("{0}, No RecMic", traceData));
                return bSts;
            }

            if (!recMic.SetLEDControlMode(oaLEDControlMode.OA_LEDCONTROL_COMMAND))
            {
                DebugLog.TraceErr(string.Format("{0}, SetLEDControlMode error", traceData));
                return bSts;
            }

            bSts = true;
            return bSts;
        }

        /// <summary>
        /// ResetDeviceList leaves selectedDeviceListIndex at -1, so setting SelectedIndex to 0
        /// counts as a change in ToolItemDeviceList_SelectedIndexChanged. That selects the first
        /// entry, or the no-device placeholder when the list is empty. The firmware check runs
        /// last, after the device list it inspects is rebuilt. Always returns true.
        /// </summary>
        private bool DoResetRecMicList()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            ResetDeviceList();
            this.toolItemDeviceList.SelectedIndex = 0;
            AdjustLayout();
            DoCheckFirmUpInfo();

            return true;
        }

        /// <summary>
        /// Drives the red record LED of the current RecMic: ledOn true turns it on, false turns it
        /// off. Both the DragonDll callback and WM_DNS_NOTIFY use it. Returns false when no RecMic
        /// is current or SetControlLED fails.
        /// </summary>
        private bool DoRecMicLedControl(bool ledOn)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(string.Format("{0} {1}", traceData, ledOn));

            RecMic currentRecMic = RecMicList.GetInstance().CurrentRecMic;
            if (currentRecMic == null)
            {
                DebugLog.TraceErr(string.Format("{0}, No currentRecMic", traceData));
                return false;
            }

            oaRmLEDColor ledColor = oaRmLEDColor.OA_RMLEDCOLOR_REC_RED;
            oaRmLEDMode ledMode = oaRmLEDMode.OA_RM_LEDMODE_OFF;
            if (ledOn)
            {
                ledMode = oaRmLEDMode.OA_RM_LEDMODE_ON;
            }

            if (!currentRecMic.SetControlLED(ledColor, ledMode))
            {
                DebugLog.TraceErr(string.Format("{0}, SetControlLED error", traceData));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Decides when the firmware index is next downloaded: at most once per 24 hours, and only
        /// outside setup mode, with at least one device listed and the downloader initialized.
        /// </summary>
        private void DoCheckFirmUpInfo()
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(traceData);

            if (ApplicationData.GetInstance().isSetupMode)
            {
                return;
            }

            if (deviceListInfos.Count <= 0)
            {
                DebugLog.TraceDbg(string.Format("{0} RecMic is not connected", traceData));
                return;
            }

            if (FirmwareDownloader.GetInstance().Initialized == false)
            {
                DebugLog.TraceDbg(string.Format("{0} FirmwareDownloader is not initialized", traceData));
                return;
            }

            // firmUpCheckDate holds the last download time as yyyyMMddHHmmss, written by
            // DoDownloadFirmwareIndexInfo. A string shorter than 14 characters, such as an empty
            // one, goes straight to a download.
            string strCheckDtDownload = ApplicationData.GetInstance().preference.firmUpCheckDate;
            DateTime sysDt = System.DateTime.Now;

            if (strCheckDtDownload.Length >= 14)
            {
                DateTime dtCheck = new DateTime(int.Parse(strCheckDtDownload.Substring(0, 4)),
                    int.Parse(strCheckDtDownload.Substring(4, 2)),
                    int.Parse(strCheckDtDownload.Substring(6, 2)),
                    int.Parse(strCheckDtDownload.Substring(8, 2)),
                    int.Parse(strCheckDtDownload.Substring(10, 2)),
                    int.Parse(strCheckDtDownload.Substring(12, 2)),
                    0);
                // The next check is due 24 hours after the last one. If the last download was 6
                // hours ago, dtCheck is 18 hours ahead and the timer is set to 64,800,000 ms. If
                // dtCheck has already passed, the download runs now.
                dtCheck = dtCheck.AddHours(24);

                DebugLog.TraceDbg(string.Format("{0} dtCheck: {1}", traceData, dtCheck));

                if (dtCheck >= sysDt)
                {
                    TimeSpan t = dtCheck - sysDt;
                    double interval = t.TotalMilliseconds;
                    DebugLog.TraceDbg(string.Format("{0} interval: {1}", traceData, interval));

                    // Any earlier wait timer is disabled and dropped before a new one is created,
                    // so only one check is pending at a time.
                    if (this.tmWaitFirmUpCheck != null)
                    {
                        if (this.tmWaitFirmUpCheck.Enabled)
                        {
                            this.tmWaitFirmUpCheck.Enabled = false;
                        }
                        this.tmWaitFirmUpCheck = null;
                    }
                    this.tmWaitFirmUpCheck = new System.Windows.Forms.Timer();
                    this.tmWaitFirmUpCheck.Enabled = true;
                    this.tmWaitFirmUpCheck.Interval = (int)interval;
                    this.tmWaitFirmUpCheck.Tick += new System.EventHandler(this.tmWaitFirmUpCheck_Tick);

                    return;
                }
            }

            // Reached when no usable date is stored or the 24 hours are over.
            DoDownloadFirmwareIndexInfo();
        }

        /// <summary>
        /// Starts a fresh index download, records now as the last check time and schedules the next
        /// check in 24 hours. WndProc's WM_FIRMWARE_DOWNLOAD branch stops the download and, on
        /// success, loads the index and clears bFwInfoChecked.
        /// </summary>
        private void DoDownloadFirmwareIndexInfo()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            DateTime dtNow = DateTime.Now;

            FirmwareDownloader.GetInstance().ReleaseFirmwareIndexInfo();
            FirmwareDownloader.GetInstance().StartDownload(this.Handle, FirmwareDownloader.DownloadType.IndexInfo);

            // D4 and D2 padding give each field a fixed width, so DoCheckFirmUpInfo can slice the
            // 14-character string by position.
            ApplicationData.GetInstance().preference.firmUpCheckDate = string.Format("{0:D4}{1:D2}{2:D2}{3:D2}{4:D2}{5:D2}",
                dtNow.Year, dtNow.Month, dtNow.Day, dtNow.Hour, dtNow.Minute, dtNow.Second);

            if (this.tmWaitFirmUpCheck != null)
            {
                if (this.tmWaitFirmUpCheck.Enabled)
                {
                    this.tmWaitFirmUpCheck.Enabled = false;
                }
                this.tmWaitFirmUpCheck = null;
            }
            this.tmWaitFirmUpCheck = new System.Windows.Forms.Timer();
            this.tmWaitFirmUpCheck.Enabled = true;
            // 86400 seconds times 1000 gives 86,400,000 ms, which fits in the int Interval. The
            // tick checks again for devices before downloading.
            this.tmWaitFirmUpCheck.Interval = 86400 * 1000; // next day
            this.tmWaitFirmUpCheck.Tick += new System.EventHandler(this.tmWaitFirmUpCheck_Tick);
        }

        /// <summary>
        /// One-shot: the timer is dropped on its first tick. With no device listed nothing is
        /// scheduled again; the next DoResetRecMicList, which each normal-mode connect runs, calls
        /// DoCheckFirmUpInfo and restarts the cycle.
        /// </summary>
        private void tmWaitFirmUpCheck_Tick(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            if (this.tmWaitFirmUpCheck != null)
            {
                if (this.tmWaitFirmUpCheck.Enabled)
                {
                    this.tmWaitFirmUpCheck.Enabled = false;
                }
                this.tmWaitFirmUpCheck = null;
            }

            if (deviceListInfos.Count <= 0)
            {
                return;
            }

            DoDownloadFirmwareIndexInfo();
        }

        /// <summary>
        /// One-shot 5 second timer from SetShowProgressTimer. It closes whatever progress form is
        /// open at that moment, which for a custom-configuration push ends the marquee.
        /// </summary>
        private void tmShowProgress_Tick(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            if (this.tmShowProgress != null)
            {
                if (this.tmShowProgress.Enabled)
                {
                    this.tmShowProgress.Enabled = false;
                }
                this.tmShowProgress = null;
            }
            if (this.progressFormController != null)
            {
                this.progressFormController.Close();
                this.progressFormController = null;
            }
        }

        /// <summary>
        /// Fires once, 2 seconds after SetDeviceSettingChangedEventTimer. Posting
        /// WM_DEVICE_SETTING_CHANGED makes DeviceSettingChanged run later from the message loop
        /// instead of inside this tick.
        /// </summary>
        private void tmSendDeviceSettingChanged_Tick(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            if (this.tmSendDeviceSettingChanged != null)
            {
                if (this.tmSendDeviceSettingChanged.Enabled)
                {
                    this.tmSendDeviceSettingChanged.Enabled = false;
                }
                this.tmSendDeviceSettingChanged = null;
            }

            Win32API.PostMessage(Handle, (uint)WM_DEVICE_SETTING_CHANGED, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Decides whether device events are queued for application control. A hidden window gives
        /// true. A foreground window that is this form, or has this form anywhere up its GetParent
        /// chain, gives false. Any other foreground window gives true. The loop ends when GetParent
        /// returns zero.
        /// </summary>
        private bool IsAddEventToApplicationControl()
        {
            if (false == this.Visible)
            {
                return true;
            }

            IntPtr hWnd = IntPtr.Zero;
            hWnd = Win32API.GetForegroundWindow();
            if (hWnd == Handle)
            {
                return false;
            }

            for (IntPtr hWndParent = Win32API.GetParent(hWnd); hWndParent != IntPtr.Zero; hWndParent = Win32API.GetParent(hWndParent))
            {
                if (hWndParent == Handle)
                {
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region - Private
        /// <summary>
        /// Replaces any pending show-progress timer with a new 5000 ms one, so calling it again
        /// restarts the 5 seconds. The old timer is disabled before it is dropped, so it does not
        /// tick and close the new progress form.
        /// </summary>
        private void SetShowProgressTimer()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            if (this.tmShowProgress != null)
            {
                if (this.tmShowProgress.Enabled)
                {
                    this.tmShowProgress.Enabled = false;
                }
                this.tmShowProgress = null;
            }
            this.tmShowProgress = new Timer();
            this.tmShowProgress.Enabled = true;
            this.tmShowProgress.Interval = 5000;
            this.tmShowProgress.Tick += new System.EventHandler(this.tmShowProgress_Tick);
        }

        /// <summary>
        /// Replaces any pending timer with a new 2000 ms one, so several calls within 2 seconds
        /// lead to a single WM_DEVICE_SETTING_CHANGED post.
        /// </summary>
        private void SetDeviceSettingChangedEventTimer()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            if (this.tmSendDeviceSettingChanged != null)
            {
                if (this.tmSendDeviceSettingChanged.Enabled)
                {
                    this.tmSendDeviceSettingChanged.Enabled = false;
                }
                this.tmSendDeviceSettingChanged = null;
            }
            this.tmSendDeviceSettingChanged = new Timer();
            this.tmSendDeviceSettingChanged.Enabled = true;
            this.tmSendDeviceSettingChanged.Interval = 2000;
            this.tmSendDeviceSettingChanged.Tick += new System.EventHandler(this.tmSendDeviceSettingChanged_Tick);
        }

        /// <summary>
        /// Handles the posted WM_DEVICE_SETTING_CHANGED. It acts only when the current RecMic still
        /// waits on a Save or Reset, and then passes its handle through DoDeviceSettingChangedEvent
        /// as a device event would, which lowers the wait count. If the device's own events have
        /// already ended the wait, nothing happens.
        /// </summary>
        private void DeviceSettingChanged()
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(traceData);

            RecMic recMic = RecMicList.GetInstance().CurrentRecMic;
            if (recMic == null)
            {
                DebugLog.TraceErr(string.Format("{0}, no currentRecMic", traceData));
                return;
            }
            if (recMic.WaitEventState != RecMic.WaitEventType.Save && recMic.WaitEventState != RecMic.WaitEventType.Reset)
            {
                DebugLog.TraceErr(string.Format("{0}, Already setting changed", traceData));
                return;
            }

            DoDeviceSettingChangedEvent(recMic.DeviceHandle);
        }
        #endregion
    }
}
