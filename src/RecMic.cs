using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using interop.SoltaRel;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// One microphone as the program sees it: the device's interfaces, its model description
    /// (RecMicInfo) and its settings as a Profile. Load reads the device into Profile, Save writes
    /// a profile to the device. In setup mode a RecMic may also stand for a profile alone, without
    /// a device; it then only shows and holds that profile.
    /// </summary>
    internal class RecMic
    {
        private static readonly string className = "RecMic";

        #region - Nested types
        /// <summary>
        /// ProfileDeviceButtons.buttonMode values, the ones the device stores (oaRmButtonMode).
        /// </summary>
        public enum ButtonOperationMode
        {
            Event = (int)oaRmButtonMode.OA_BUTTONMODE_EVENT,
            Keyboard = (int)oaRmButtonMode.OA_BUTTONMODE_KEYBOARD
        }

        /// <summary>
        /// ProfileDeviceButtons.keyboardOperationType values in keyboard mode. They equal the
        /// keyboard entries of ButtonSettingsPage.ButtonModeType; custom is 2, the value
        /// PointingDevicePage tests for.
        /// </summary>
        public enum KeyboardOperationType
        {
            CustomMode = 2,
            DragonSpeechRecognition = 3,
            WindowsSpeechRecognition = 4
        }

        /// <summary>
        /// What the device's next setting-changed events answer: a Save, a Reset, the LED control
        /// mode set by this program, or nothing (a change made by another application).
        /// </summary>
        public enum WaitEventType
        {
            None = 0,
            Save = 1,
            Reset = 2,
            LEDControlMode = 3
        }

        /// <summary>
        /// Directivity, noise cancel and auto gain the device holds for one microphone setting
        /// profile type.
        /// </summary>
        public class MicSettingProfile
        {
            public oaMicSettingProfileType profileType;
            public OA_MICSETTINGPROFILE profile;
        }

        /// <summary>
        /// The firmware-update progress sink. It posts WM_FIRMUP_BEGIN/PROGRESS/END/ERROR
        /// (1131-1134) to the window given to StartFirmwareUpdate; PROGRESS carries the total
        /// percentage in WParam. The library calls it on its own thread.
        /// </summary>
        private class FirmwareUpdateProgress : OAProgressEvent
        {
            private const uint WM_FIRMUP_BEGIN = 1131;
            private const uint WM_FIRMUP_PROGRESS = 1132;
            private const uint WM_FIRMUP_END = 1133;
            private const uint WM_FIRMUP_ERROR = 1134;

            private IntPtr hWnd;

            public FirmwareUpdateProgress(IntPtr hWnd)
            {
                this.hWnd = hWnd;
            }

            public void Begin()
            {
                DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
                Win32API.PostMessage(hWnd, WM_FIRMUP_BEGIN, IntPtr.Zero, IntPtr.Zero);
            }

            public void End()
            {
                DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
                Win32API.PostMessage(hWnd, WM_FIRMUP_END, IntPtr.Zero, IntPtr.Zero);
            }

            public void Progress(OAFile pOAFile, uint percentSingle, uint percentTotal)
            {
                DebugLog.TraceDbg(string.Format("({0}:{1}) {2} {3}", className, MethodBase.GetCurrentMethod().Name, percentSingle, percentTotal));
                Win32API.PostMessage(hWnd, WM_FIRMUP_PROGRESS, (IntPtr)(int)percentTotal, IntPtr.Zero);
            }

            public void FileControlError(OAFile pOAFile, oaOperationCode opCode, int result)
            {
                DebugLog.TraceErr(string.Format("({0}:{1}) {2} 0x{3:X8}", className, MethodBase.GetCurrentMethod().Name, opCode, result));
                Win32API.PostMessage(hWnd, WM_FIRMUP_ERROR, (IntPtr)result, IntPtr.Zero);
            }
        }
        #endregion

        #region - Member variables
        private uint deviceHandle = 0;
        private IOARmDevice2 device = null;
        private IOARmSettings2 rmSettings = null;
        private IOARmCapabilities2 rmCapabilities = null;
        private IOAFirmwareUpdate firmwareUpdate = null;
        private RecMicInfo recMicInfo = null;
        private Profile profile = new Profile();

        private WaitEventType waitEventState = WaitEventType.None;
        private int waitEventCount = 0;

        /// <summary>
        /// The LED control mode the device was last read or set to; SetLEDControlMode writes only
        /// a different one.
        /// </summary>
        private oaLEDControlMode ledControlMode = oaLEDControlMode.OA_LEDCONTROL_DEVICE;

        /// <summary>
        /// Kept while an update runs: the library calls it until the update ends.
        /// </summary>
        private FirmwareUpdateProgress firmwareUpdateProgress = null;

        public string modelName = string.Empty;
        public string serialNumber = string.Empty;
        public oaButtonType buttonType = oaButtonType.OA_BUTTONTYPE_PUSH;
        public bool mouseAvailable = false;
        public oaBeepSounds beepSoundsSupported = 0;
        public oaMicSettingProfileType supportedProfileType = 0;
        public List<MicSettingProfile> micSettingProfileList = new List<MicSettingProfile>();
        #endregion

        #region - Constructors
        /// <summary>
        /// A connected device. The settings start as a copy of the program's profile (login id,
        /// application control, the other generation's block); Load replaces the device's part.
        /// </summary>
        public RecMic(uint deviceHandle, IOARmDevice2 device, IOARmSettings2 rmSettings, IOARmCapabilities2 rmCapabilities, IOAFirmwareUpdate firmwareUpdate)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1}) deviceHandle: {2}", className, MethodBase.GetCurrentMethod().Name, deviceHandle));

            this.deviceHandle = deviceHandle;
            this.profile.Copy(ApplicationData.GetInstance().profile);
            ResetParams(device, rmSettings, rmCapabilities, firmwareUpdate);
        }

        /// <summary>
        /// Setup mode: the mic the profile describes, without a device. The model comes from the
        /// profile's active device; a model this program does not know is shown as RM4110.
        /// </summary>
        public RecMic(Profile profile)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            this.modelName = profile.idInformation.activeDevice.modelName;
            this.serialNumber = profile.idInformation.activeDevice.serialNumber;
            this.recMicInfo = CreateRecMicInfo(this.modelName);
            if (this.recMicInfo == null)
            {
                this.recMicInfo = new RecMicInfoRM4110();
            }
            Load(profile);
        }
        #endregion

        #region - Properties
        public uint DeviceHandle
        {
            get { return deviceHandle; }
        }

        /// <summary>
        /// False for the setup-mode mic that stands for a profile only.
        /// </summary>
        public bool HasDevice
        {
            get { return device != null; }
        }

        public int Generation
        {
            get { return recMicInfo.Generation; }
        }

        public RecMicInfo RecMicInfo
        {
            get { return recMicInfo; }
        }

        /// <summary>
        /// The settings last read from or written to the device.
        /// </summary>
        public Profile Profile
        {
            get { return profile; }
        }

        /// <summary>
        /// The device's firmware version, (major &lt;&lt; 16) | minor; 0 without a device.
        /// </summary>
        public uint FirmwareVersion
        {
            get
            {
                if (firmwareUpdate == null)
                {
                    return 0;
                }
                return firmwareUpdate.CurrentFirmwareVersion;
            }
        }

        /// <summary>
        /// "major.minor" with two minor digits, as the imported firmware is shown.
        /// </summary>
        public string FirmwareVersionString
        {
            get
            {
                uint version = FirmwareVersion;
                return string.Format("{0}.{1:D2}", (version >> 16), (version & 0xFFFF));
            }
        }

        public WaitEventType WaitEventState
        {
            get { return waitEventState; }
        }

        /// <summary>
        /// Setting-changed notices still expected for the Save or Reset under way.
        /// </summary>
        public int WaitEventCount
        {
            get { return waitEventCount; }
        }
        #endregion

        #region - Wait event
        public void DecrementWaitEventCount()
        {
            if (waitEventCount > 0)
            {
                waitEventCount--;
            }
        }

        public void ResetWaitEventState()
        {
            waitEventState = WaitEventType.None;
            waitEventCount = 0;
        }

        /// <summary>
        /// A Save or Reset is finished by two notices: the one setting-changed event the device
        /// raises for the Write or Reset, and the WM_DEVICE_SETTING_CHANGED the window posts to
        /// itself 2 s later. Both reach DoDeviceSettingChangedEvent in either order, and the
        /// second one finishes the job, so neither is left over to look like another
        /// application's change.
        /// </summary>
        private void SetWaitEventState(WaitEventType state)
        {
            waitEventState = state;
            waitEventCount = (state == WaitEventType.Save || state == WaitEventType.Reset) ? 2 : 1;
        }
        #endregion

        #region - Device
        /// <summary>
        /// Takes the device's interfaces again, as after a change by another application: model,
        /// serial number and capabilities are read anew, and the button and motion events are
        /// moved to the new device object.
        /// </summary>
        public void ResetParams(IOARmDevice2 device, IOARmSettings2 rmSettings, IOARmCapabilities2 rmCapabilities, IOAFirmwareUpdate firmwareUpdate)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            DetachDeviceEvents();
            this.device = device;
            this.rmSettings = rmSettings;
            this.rmCapabilities = rmCapabilities;
            this.firmwareUpdate = firmwareUpdate;
            AttachDeviceEvents();

            this.modelName = device.DeviceName;
            this.serialNumber = device.SerialNumber;
            if (this.recMicInfo == null)
            {
                this.recMicInfo = CreateRecMicInfo(this.modelName);
            }

            if (rmCapabilities != null)
            {
                this.buttonType = rmCapabilities.Basic_General_ButtonType;
                this.mouseAvailable = rmCapabilities.Basic_General_Mouse_Available;
                this.beepSoundsSupported = rmCapabilities.Basic_General_BeepSounds_Supported;
                this.supportedProfileType = rmCapabilities.Basic_MicSetting_ProfileType_Supported;
            }
        }

        /// <summary>
        /// Drops the device: its events are detached and the mic can no longer read or write.
        /// </summary>
        public void Release()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            DetachDeviceEvents();
            this.device = null;
            this.rmSettings = null;
            this.rmCapabilities = null;
            this.firmwareUpdate = null;
        }

        private void AttachDeviceEvents()
        {
            IOAButtonEvent_Event buttonEvent = this.device as IOAButtonEvent_Event;
            if (buttonEvent == null)
            {
                return;
            }
            if (RecMicList.GetInstance().ButtonNotifyHandler != null)
            {
                buttonEvent.OnButtonNotify += RecMicList.GetInstance().ButtonNotifyHandler;
            }
            if (RecMicList.GetInstance().MotionNotifyHandler != null)
            {
                buttonEvent.OnMotionNotify += RecMicList.GetInstance().MotionNotifyHandler;
            }
        }

        private void DetachDeviceEvents()
        {
            IOAButtonEvent_Event buttonEvent = this.device as IOAButtonEvent_Event;
            if (buttonEvent == null)
            {
                return;
            }
            if (RecMicList.GetInstance().ButtonNotifyHandler != null)
            {
                buttonEvent.OnButtonNotify -= RecMicList.GetInstance().ButtonNotifyHandler;
            }
            if (RecMicList.GetInstance().MotionNotifyHandler != null)
            {
                buttonEvent.OnMotionNotify -= RecMicList.GetInstance().MotionNotifyHandler;
            }
        }

        /// <summary>
        /// The model description for a model name such as "DR-2200" or "RM-4010N": letters and
        /// digits are compared, the longest known model the name starts with wins. Null for a
        /// model this program does not know.
        /// </summary>
        private static RecMicInfo CreateRecMicInfo(string modelName)
        {
            string name = string.Empty;
            foreach (char c in modelName.ToUpperInvariant())
            {
                if (char.IsLetterOrDigit(c))
                {
                    name += c;
                }
            }

            // Variants come before the model whose name they extend.
            if (name.StartsWith("RM4010N")) return new RecMicInfoRM4010N();
            if (name.StartsWith("RM4110N")) return new RecMicInfoRM4110N();
            if (name.StartsWith("RM4015")) return new RecMicInfoRM4015();
            if (name.StartsWith("RM4010")) return new RecMicInfoRM4010();
            if (name.StartsWith("RM4110")) return new RecMicInfoRM4110();
            if (name.StartsWith("RM4100")) return new RecMicInfoRM4100();
            if (name.StartsWith("RM4000")) return new RecMicInfoRM4000();
            if (name.StartsWith("DR1200")) return new RecMicInfoDR1200();
            if (name.StartsWith("DR2100")) return new RecMicInfoDR2100();
            if (name.StartsWith("DR2200")) return new RecMicInfoDR2200();
            if (name.StartsWith("DR2300")) return new RecMicInfoDR2300();

            DebugLog.TraceErr(string.Format("({0}:{1}) Unknown model: {2}", className, MethodBase.GetCurrentMethod().Name, modelName));
            return null;
        }

        /// <summary>
        /// The button ids the device lets the program assign.
        /// </summary>
        private List<oaButtonID> GetCustomizableButtonIds()
        {
            List<oaButtonID> buttonIds = new List<oaButtonID>();
            uint count = rmCapabilities.Basic_CustomButton_CustomizableButtons_Count;
            if (count == 0)
            {
                return buttonIds;
            }
            oaButtonID[] ids = new oaButtonID[count];
            rmCapabilities.Basic_CustomButton_CustomizableButtons_List(count, ref ids[0]);
            buttonIds.AddRange(ids);
            return buttonIds;
        }

        private ProfileGeneral GetGeneral(Profile target)
        {
            if (Generation >= 2)
            {
                return target.deviceConfigurations.recMic2Configuraton.general;
            }
            return target.deviceConfigurations.recMic1Configuraton.general;
        }

        private ProfilePointingDevice GetPointingDevice(Profile target)
        {
            if (Generation >= 2)
            {
                return target.deviceConfigurations.recMic2Configuraton.pointingDevice;
            }
            return target.deviceConfigurations.recMic1Configuraton.pointingDevice;
        }

        private ProfileDeviceButtons GetDeviceButtons(Profile target)
        {
            if (Generation >= 2)
            {
                return target.deviceConfigurations.recMic2Configuraton.deviceButtons;
            }
            return target.deviceConfigurations.recMic1Configuraton.deviceButtons;
        }
        #endregion

        #region - Load / Save / Reset
        /// <summary>
        /// Reads the device into Profile: the active device (model, serial number, firmware
        /// version, user id) and the block of the mic's generation. Buttons are listed as the
        /// device's customizable buttons, one button-type entry each; button mode and keyboard
        /// assignments are read on generation 2 and up only. False without a device or when a
        /// read fails.
        /// </summary>
        public bool Load()
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(traceData);

            if (rmSettings == null || rmCapabilities == null || recMicInfo == null)
            {
                DebugLog.TraceErr(string.Format("{0}, No device", traceData));
                return false;
            }

            try
            {
                ProfileActiveDevice activeDevice = profile.idInformation.activeDevice;
                activeDevice.modelName = this.modelName;
                activeDevice.serialNumber = this.serialNumber;
                activeDevice.firmwareVersion = this.FirmwareVersionString;
                activeDevice.userId = rmSettings.ActiveDevice_UserId;

                ProfileGeneral general = GetGeneral(profile);
                general.buttonClickSuppression = (int)rmSettings.General_ButtonClickSuppression;
                general.beepSound = (int)rmSettings.General_BeepSound;
                general.powerMode = (int)rmSettings.General_PowerMode;
                general.volumeControl = (int)rmSettings.General_VolumeControl;

                if (mouseAvailable)
                {
                    ProfilePointingDevice pointingDevice = GetPointingDevice(profile);
                    pointingDevice.clickLock = (int)rmSettings.PointingDevice_ClickLock;
                    pointingDevice.trackballEnable = (int)rmSettings.PointingDevice_TrackballEnable;
                    pointingDevice.trackballSpeed = (int)rmSettings.PointingDevice_TrackballSpeed;
                }

                if (Generation >= 2)
                {
                    ProfileMicrophone microphone = profile.deviceConfigurations.recMic2Configuraton.microphone;
                    oaMicSettingProfileType activeMode = rmSettings.Microphone_ActiveMode;
                    OA_MICSETTINGPROFILE activeProfile;
                    rmSettings.Microphone_GetProfile(activeMode, out activeProfile);
                    microphone.activeMode = (int)activeMode;
                    microphone.directivity = (int)activeProfile.directivity;
                    microphone.noiseCancel = (int)activeProfile.noiseCancel;
                    microphone.autoGain = activeProfile.autoGain;
                    microphone.autoMuteMode = (rmSettings.Microphone_MotionControl == oaMicMotionControl.OA_MICMOTION_AUTO_MUTE);
                    microphone.handsFreeMode = (rmSettings.Microphone_StandDetection == oaMicStandDetection.OA_MICSTAND_DETECT_AUTO);

                    micSettingProfileList.Clear();
                    foreach (oaMicSettingProfileType profileType in Enum.GetValues(typeof(oaMicSettingProfileType)))
                    {
                        if ((supportedProfileType & profileType) != profileType)
                        {
                            continue;
                        }
                        MicSettingProfile micSettingProfile = new MicSettingProfile();
                        micSettingProfile.profileType = profileType;
                        rmSettings.Microphone_GetProfile(profileType, out micSettingProfile.profile);
                        micSettingProfileList.Add(micSettingProfile);
                    }
                }

                // Generation 1 has event mode only, as ButtonSettingsPage and ApplicationControlTab
                // treat it; the device has no button mode for it.
                ProfileDeviceButtons deviceButtons = GetDeviceButtons(profile);
                if (Generation >= 2)
                {
                    deviceButtons.buttonMode = (int)rmSettings.Button_Mode;
                    deviceButtons.keyboardOperationType = rmSettings.Button_KeyboardOperationType;
                }
                else
                {
                    deviceButtons.buttonMode = (int)ButtonOperationMode.Event;
                }
                deviceButtons.deviceButtons.Clear();
                foreach (oaButtonID buttonId in GetCustomizableButtonIds())
                {
                    deviceButtons.deviceButtons.Add(LoadDeviceButton(buttonId, oaButtonWheelType.OA_BUTTONWHEEL_TYPE_BUTTON));
                    // Generation 2 keeps a second, wheel entry for the slider buttons and INDEX,
                    // as the default profile does.
                    if (Generation >= 2 && (RecMicConstant.GetInstance().IsSliderButton(buttonId) || buttonId == oaButtonID.OA_BUTTONID_INDEX))
                    {
                        deviceButtons.deviceButtons.Add(LoadDeviceButton(buttonId, oaButtonWheelType.OA_BUTTONWHEEL_TYPE_WHEEL));
                    }
                }
                PutWheelEntriesFirst(deviceButtons);
            }
            catch (Exception ex)
            {
                DebugLog.TraceErr(string.Format("{0}, {1}", traceData, ex.Message));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Takes the given profile as this mic's settings. Used for the setup-mode mic, which has
        /// no device to read; its supported beep sounds and microphone setting are the ones the
        /// profile holds.
        /// </summary>
        public bool Load(Profile profile)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            this.profile.Copy(profile);
            if (!HasDevice)
            {
                this.buttonType = recMicInfo.ButtonType;
                this.mouseAvailable = recMicInfo.MouseAvailable;
                this.beepSoundsSupported = oaBeepSounds.OA_BEEPSOUND_OFF | oaBeepSounds.OA_BEEPSOUND_ON | (oaBeepSounds)GetGeneral(this.profile).beepSound;
                this.supportedProfileType = (oaMicSettingProfileType)this.profile.deviceConfigurations.recMic2Configuraton.microphone.activeMode;
            }
            PutWheelEntriesFirst(GetDeviceButtons(this.profile));
            return true;
        }

        /// <summary>
        /// A generation-2 slide-switch model sends a button's wheel entry, so there it comes
        /// before the button's other entry: the Buttons page shows and edits a button's first
        /// entry.
        /// </summary>
        private void PutWheelEntriesFirst(ProfileDeviceButtons deviceButtons)
        {
            if (Generation < 2 || buttonType != oaButtonType.OA_BUTTONTYPE_SLIDE)
            {
                return;
            }
            List<ProfileDeviceButton> buttons = deviceButtons.deviceButtons;
            for (int i = 0; i < buttons.Count; i++)
            {
                int first = buttons.FindIndex(button => button.id == buttons[i].id);
                if (buttons[i].type == (int)oaButtonWheelType.OA_BUTTONWHEEL_TYPE_WHEEL && first < i)
                {
                    ProfileDeviceButton wheel = buttons[i];
                    buttons.RemoveAt(i);
                    buttons.Insert(first, wheel);
                }
            }
        }

        private ProfileDeviceButton LoadDeviceButton(oaButtonID buttonId, oaButtonWheelType wheelType)
        {
            ProfileDeviceButton deviceButton = new ProfileDeviceButton();
            deviceButton.type = (int)wheelType;
            deviceButton.id = (int)buttonId;
            deviceButton.function = (int)rmSettings.Button_GetFunction(buttonId);
            if (Generation >= 2)
            {
                LoadKeyboard(buttonId, wheelType, deviceButton.keyboard);
            }
            return deviceButton;
        }

        private void LoadKeyboard(oaButtonID buttonId, oaButtonWheelType wheelType, ProfileKeyboard keyboard)
        {
            oaRmKeyboardFunctionType functionType = rmSettings.Keyboard_GetFunctionType(buttonId, wheelType);
            keyboard.type = (int)functionType;
            switch (functionType)
            {
                case oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_MOUSE:
                    {
                        ProfileKeyboardFunctionMouse mouse = new ProfileKeyboardFunctionMouse();
                        mouse.mouseEvent = (int)rmSettings.Keyboard_GetMouseEvent(buttonId, wheelType);
                        keyboard.function = mouse;
                    }
                    break;
                case oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_SHORTCUT:
                    {
                        OA_KEYBOARD_SHORTCUT_FUNCTION value;
                        rmSettings.Keyboard_GetShortcut(buttonId, wheelType, out value);
                        ProfileKeyboardFunctionShortcut shortcut = new ProfileKeyboardFunctionShortcut();
                        shortcut.modifierKeys = (byte)value.modifier;
                        shortcut.outputType = (int)value.signal;
                        if (value.vKey != null)
                        {
                            foreach (uint vKey in value.vKey)
                            {
                                if (vKey != 0)
                                {
                                    shortcut.keyCodeList.Add((int)vKey);
                                }
                            }
                        }
                        keyboard.function = shortcut;
                    }
                    break;
                case oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_MULTIMEDIA:
                    {
                        OA_KEYBOARD_MULTIMEDIA_FUNCTION value;
                        rmSettings.Keyboard_GetMultimedia(buttonId, wheelType, out value);
                        ProfileKeyboardFunctionMultimedia multimedia = new ProfileKeyboardFunctionMultimedia();
                        multimedia.multimediaKey = (int)value.multimediaKey;
                        multimedia.outputType = (int)value.signal;
                        keyboard.function = multimedia;
                    }
                    break;
                case oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_MICROPHONE:
                    {
                        ProfileKeyboardFunctionMicrophone microphone = new ProfileKeyboardFunctionMicrophone();
                        microphone.micEvent = (int)rmSettings.Keyboard_GetMicrophoneEvent(buttonId, wheelType);
                        keyboard.function = microphone;
                    }
                    break;
                default:
                    keyboard.function = new ProfileKeyboardFunctionDisable();
                    break;
            }
        }

        private void SaveKeyboard(oaButtonID buttonId, oaButtonWheelType wheelType, ProfileKeyboard keyboard)
        {
            rmSettings.Keyboard_SetFunctionType(buttonId, wheelType, (oaRmKeyboardFunctionType)keyboard.type);
            switch (keyboard.function.functionType)
            {
                case ProfileKeyboardFunction.FunctionType.Mouse:
                    rmSettings.Keyboard_SetMouseEvent(buttonId, wheelType, (oaMouseEvent)((ProfileKeyboardFunctionMouse)keyboard.function).mouseEvent);
                    break;
                case ProfileKeyboardFunction.FunctionType.Shortcut:
                    {
                        ProfileKeyboardFunctionShortcut shortcut = (ProfileKeyboardFunctionShortcut)keyboard.function;
                        OA_KEYBOARD_SHORTCUT_FUNCTION value = new OA_KEYBOARD_SHORTCUT_FUNCTION();
                        value.signal = (oaSignalOutputMethod)shortcut.outputType;
                        value.modifier = (oaModifierKey)shortcut.modifierKeys;
                        value.vKey = new uint[6];
                        for (int i = 0; i < shortcut.keyCodeList.Count && i < value.vKey.Length; i++)
                        {
                            value.vKey[i] = (uint)shortcut.keyCodeList[i];
                        }
                        rmSettings.Keyboard_SetShortcut(buttonId, wheelType, ref value);
                    }
                    break;
                case ProfileKeyboardFunction.FunctionType.Multimedia:
                    {
                        ProfileKeyboardFunctionMultimedia multimedia = (ProfileKeyboardFunctionMultimedia)keyboard.function;
                        OA_KEYBOARD_MULTIMEDIA_FUNCTION value = new OA_KEYBOARD_MULTIMEDIA_FUNCTION();
                        value.signal = (oaSignalOutputMethod)multimedia.outputType;
                        value.modifier = oaModifierKey.OA_MODIFIER_KEY_NONE;
                        value.multimediaKey = (uint)multimedia.multimediaKey;
                        rmSettings.Keyboard_SetMultimedia(buttonId, wheelType, ref value);
                    }
                    break;
                case ProfileKeyboardFunction.FunctionType.Microphone:
                    rmSettings.Keyboard_SetMicrophoneEvent(buttonId, wheelType, (oaMicFunctionEvent)((ProfileKeyboardFunctionMicrophone)keyboard.function).micEvent);
                    break;
            }
        }

        /// <summary>
        /// Writes the block of the mic's generation and a non-empty user id to the device and
        /// commits it; an empty user id leaves the device's one (setup mode blanks it for this).
        /// Of the buttons, those of customizable buttons are written (the event function from a
        /// button's first entry); button mode and keyboard assignments on generation 2 and up, a
        /// keyboard assignment only where one is set (keyboard type 0 or more). Profile is then
        /// read back from the device. The Save is finished by DoDeviceSettingChangedEvent (see
        /// SetWaitEventState).
        /// </summary>
        public bool Save(Profile profile)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(traceData);

            if (rmSettings == null || rmCapabilities == null)
            {
                DebugLog.TraceErr(string.Format("{0}, No device", traceData));
                return false;
            }

            try
            {
                ProfileGeneral general = GetGeneral(profile);
                rmSettings.General_ButtonClickSuppression = (oaButtonClickSuppression)general.buttonClickSuppression;
                rmSettings.General_BeepSound = (oaBeepSounds)general.beepSound;
                rmSettings.General_PowerMode = (oaPowerMode)general.powerMode;
                rmSettings.General_VolumeControl = (oaVolumeControl)general.volumeControl;

                if (mouseAvailable)
                {
                    ProfilePointingDevice pointingDevice = GetPointingDevice(profile);
                    rmSettings.PointingDevice_ClickLock = (uint)pointingDevice.clickLock;
                    rmSettings.PointingDevice_TrackballEnable = (oaFunctionState)pointingDevice.trackballEnable;
                    rmSettings.PointingDevice_TrackballSpeed = (oaTrackBallSensitivity)pointingDevice.trackballSpeed;
                }

                if (Generation >= 2)
                {
                    ProfileMicrophone microphone = profile.deviceConfigurations.recMic2Configuraton.microphone;
                    // 0 is no profile type: the profile has no microphone setting.
                    if (microphone.activeMode != 0)
                    {
                        oaMicSettingProfileType activeMode = (oaMicSettingProfileType)microphone.activeMode;
                        rmSettings.Microphone_ActiveMode = activeMode;
                        // The presets are fixed; a customized profile takes the profile's values.
                        if (activeMode >= oaMicSettingProfileType.OA_MICSETTING_CUSTOMIZED_1)
                        {
                            OA_MICSETTINGPROFILE value = new OA_MICSETTINGPROFILE();
                            value.directivity = (oaMicSettingDirectivity)microphone.directivity;
                            value.noiseCancel = (oaMicSettingNoiseCancel)microphone.noiseCancel;
                            value.autoGain = (short)microphone.autoGain;
                            rmSettings.Microphone_SetProfile(activeMode, ref value);
                        }
                    }
                    rmSettings.Microphone_MotionControl = microphone.autoMuteMode ? oaMicMotionControl.OA_MICMOTION_AUTO_MUTE : oaMicMotionControl.OA_MICMOTION_OFF;
                    rmSettings.Microphone_StandDetection = microphone.handsFreeMode ? oaMicStandDetection.OA_MICSTAND_DETECT_AUTO : oaMicStandDetection.OA_MICSTAND_DETECT_OFF;
                }

                ProfileDeviceButtons deviceButtons = GetDeviceButtons(profile);
                if (Generation >= 2)
                {
                    rmSettings.Button_Mode = (oaRmButtonMode)deviceButtons.buttonMode;
                    rmSettings.Button_KeyboardOperationType = deviceButtons.keyboardOperationType;
                }
                List<oaButtonID> buttonIds = GetCustomizableButtonIds();
                List<oaButtonID> functionsToWrite = new List<oaButtonID>(buttonIds);
                foreach (ProfileDeviceButton deviceButton in deviceButtons.deviceButtons)
                {
                    oaButtonID buttonId = (oaButtonID)deviceButton.id;
                    if (!buttonIds.Contains(buttonId))
                    {
                        continue;
                    }
                    // The device has one event function a button: the first entry's.
                    if (functionsToWrite.Remove(buttonId))
                    {
                        rmSettings.Button_SetFunction(buttonId, (oaFunctionID)deviceButton.function);
                    }
                    if (Generation >= 2 && deviceButton.keyboard.type >= 0)
                    {
                        SaveKeyboard(buttonId, (oaButtonWheelType)deviceButton.type, deviceButton.keyboard);
                    }
                }

                if (profile.idInformation.activeDevice.userId.Length > 0)
                {
                    rmSettings.ActiveDevice_UserId = profile.idInformation.activeDevice.userId;
                }

                SetWaitEventState(WaitEventType.Save);
                rmSettings.Write();
            }
            catch (Exception ex)
            {
                DebugLog.TraceErr(string.Format("{0}, {1}", traceData, ex.Message));
                ResetWaitEventState();
                return false;
            }

            if (!Load())
            {
                DebugLog.TraceErr(string.Format("{0}, Failed to read back", traceData));
            }
            return true;
        }

        /// <summary>
        /// Returns the device to its factory settings. DoDeviceSettingChangedEvent finishes the
        /// Reset and reads the device again.
        /// </summary>
        public bool Reset()
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(traceData);

            if (rmSettings == null)
            {
                DebugLog.TraceErr(string.Format("{0}, No device", traceData));
                return false;
            }

            try
            {
                SetWaitEventState(WaitEventType.Reset);
                rmSettings.Reset();
            }
            catch (Exception ex)
            {
                DebugLog.TraceErr(string.Format("{0}, {1}", traceData, ex.Message));
                ResetWaitEventState();
                return false;
            }

            return true;
        }
        #endregion

        #region - LED
        /// <summary>
        /// Reads the LED control mode the device holds now; SetLEDControlMode then writes only a
        /// different mode. With bSetCommandMode a device not in command mode is also put into it.
        /// </summary>
        public bool LoadLEDControlMode(bool bSetCommandMode)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(traceData);

            if (rmSettings == null)
            {
                DebugLog.TraceErr(string.Format("{0}, No device", traceData));
                return false;
            }

            try
            {
                ledControlMode = rmSettings.LEDControlMode;
            }
            catch (Exception ex)
            {
                DebugLog.TraceErr(string.Format("{0}, {1}", traceData, ex.Message));
                return false;
            }

            if (bSetCommandMode)
            {
                return SetLEDControlMode(oaLEDControlMode.OA_LEDCONTROL_COMMAND);
            }
            return true;
        }

        /// <summary>
        /// Sets who drives the LEDs. The device raises a setting-changed event for it, which
        /// DoDeviceSettingChangedEvent takes as this program's own (WaitEventType.LEDControlMode).
        /// A mode the device already has is not written again.
        /// </summary>
        public bool SetLEDControlMode(oaLEDControlMode mode)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(string.Format("{0} {1}", traceData, mode));

            if (rmSettings == null)
            {
                DebugLog.TraceErr(string.Format("{0}, No device", traceData));
                return false;
            }
            if (ledControlMode == mode)
            {
                return true;
            }

            try
            {
                SetWaitEventState(WaitEventType.LEDControlMode);
                rmSettings.LEDControlMode = mode;
                ledControlMode = mode;
            }
            catch (Exception ex)
            {
                DebugLog.TraceErr(string.Format("{0}, {1}", traceData, ex.Message));
                ResetWaitEventState();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lights an LED; the device must be in command mode.
        /// </summary>
        public bool SetControlLED(oaRmLEDColor color, oaRmLEDMode mode)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(string.Format("{0} {1} {2}", traceData, color, mode));

            if (rmSettings == null)
            {
                DebugLog.TraceErr(string.Format("{0}, No device", traceData));
                return false;
            }

            try
            {
                rmSettings.SetControlLED(color, mode);
            }
            catch (Exception ex)
            {
                DebugLog.TraceErr(string.Format("{0}, {1}", traceData, ex.Message));
                return false;
            }
            return true;
        }
        #endregion

        #region - Firmware
        /// <summary>
        /// Starts writing a firmware file to the device. Progress reaches the owner window as
        /// messages 1131-1134. False when the device has no firmware update or refuses the file.
        /// </summary>
        public bool StartFirmwareUpdate(Form owner, string firmwareFile)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(string.Format("{0} {1}", traceData, firmwareFile));

            if (firmwareUpdate == null)
            {
                DebugLog.TraceErr(string.Format("{0}, No firmware update", traceData));
                return false;
            }

            try
            {
                firmwareUpdate.PrepareFirmware(firmwareFile);
                firmwareUpdateProgress = new FirmwareUpdateProgress(owner.Handle);
                firmwareUpdate.StartUpdate(firmwareUpdateProgress);
            }
            catch (Exception ex)
            {
                DebugLog.TraceErr(string.Format("{0}, {1}", traceData, ex.Message));
                firmwareUpdateProgress = null;
                return false;
            }
            return true;
        }
        #endregion
    }
}
