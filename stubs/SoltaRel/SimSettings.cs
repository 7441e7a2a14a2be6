// Stand-in for the device COM library (SoltaRel): IOARmSettings2 of a simulated microphone.
// It holds what was set and reads it back; Write(), Reset() and a change of LEDControlMode make
// the device raise one OA_EVENT_DEVICE_SETTING_CHANGED (through the library's event thread).
// Values are not checked against the capabilities: the simulated device stores what it is given.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using interop.SoltaRel;

namespace stubs.SoltaRel
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    internal class SimSettings : IOARmSettings2
    {
        public const int SHORTCUT_KEY_COUNT = 6;

        private readonly SimDevice device;
        private readonly object sync = new object();

        private oaButtonClickSuppression buttonClickSuppression;
        private oaBeepSounds beepSound;
        private oaPowerMode powerMode;
        private oaVolumeControl volumeControl;
        private uint clickLock;
        private oaFunctionState trackballEnable;
        private oaTrackBallSensitivity trackballSpeed;
        private oaMicSettingProfileType activeMode;
        private Dictionary<oaMicSettingProfileType, OA_MICSETTINGPROFILE> micProfiles = new Dictionary<oaMicSettingProfileType, OA_MICSETTINGPROFILE>();
        private oaMicMotionControl motionControl;
        private oaMicStandDetection standDetection;
        private oaRmButtonMode buttonMode;
        private int keyboardOperationType;
        private Dictionary<oaButtonID, SimButtonSettings> buttons = new Dictionary<oaButtonID, SimButtonSettings>();
        // The keyboard values of the slide switch's positions (OA_BUTTONWHEEL_TYPE_WHEEL); the
        // event function is the button's.
        private Dictionary<oaButtonID, SimButtonSettings> wheels = new Dictionary<oaButtonID, SimButtonSettings>();
        private string userId;
        private oaLEDControlMode ledControlMode = oaLEDControlMode.OA_LEDCONTROL_DEVICE;
        private Dictionary<oaRmLEDColor, oaRmLEDMode> leds = new Dictionary<oaRmLEDColor, oaRmLEDMode>();
        private int writeCount = 0;

        public SimSettings(SimDevice device)
        {
            this.device = device;
            SetFactoryDefaults();
        }

        /// <summary>
        /// Number of Write() calls so far (for runs that check the device was written).
        /// </summary>
        public int WriteCount
        {
            get { lock (sync) { return writeCount; } }
        }

        private void SetFactoryDefaults()
        {
            SimModel model = device.Model;
            bool generation2 = model.generation >= 2;

            buttonClickSuppression = oaButtonClickSuppression.OA_BUTTONCLICKSUPPRESSION_ON;
            // A model with beep volumes beeps at the lowest one (a beep "on" without a volume is
            // what the program's General page gives only a model without volumes).
            beepSound = generation2 ? oaBeepSounds.OA_BEEPSOUND_VOLUME1 : oaBeepSounds.OA_BEEPSOUND_ON;
            powerMode = oaPowerMode.OA_POWERMODE_STANDARD;
            volumeControl = generation2 ? oaVolumeControl.OA_VOLUMECONTROL_HOST : oaVolumeControl.OA_VOLUMECONTROL_RECMIC;
            clickLock = 0;
            trackballEnable = oaFunctionState.OA_FUNCTIONSTATE_ENABLE;
            trackballSpeed = oaTrackBallSensitivity.OA_TRACKBALLSENS_STANDARD;

            micProfiles.Clear();
            activeMode = 0;
            if (generation2)
            {
                activeMode = oaMicSettingProfileType.OA_MICSETTING_PRESET_SPEECHRECO;
                AddMicProfile(oaMicSettingProfileType.OA_MICSETTING_PRESET_SPEECHRECO, oaMicSettingDirectivity.OA_MICSETTING_DIRECTIVITY_MIDDLE, oaMicSettingNoiseCancel.OA_MICSETTING_NOISECANCEL_LOW, 1);
                AddMicProfile(oaMicSettingProfileType.OA_MICSETTING_PRESET_NOISYENV_FOR_SPEECHRECO, oaMicSettingDirectivity.OA_MICSETTING_DIRECTIVITY_HIGH, oaMicSettingNoiseCancel.OA_MICSETTING_NOISECANCEL_HIGH, 1);
                AddMicProfile(oaMicSettingProfileType.OA_MICSETTING_PRESET_NOISYENV_FOR_CLASSICDICT, oaMicSettingDirectivity.OA_MICSETTING_DIRECTIVITY_HIGH, oaMicSettingNoiseCancel.OA_MICSETTING_NOISECANCEL_MIDDLE, 0);
                AddMicProfile(oaMicSettingProfileType.OA_MICSETTING_CUSTOMIZED_1, oaMicSettingDirectivity.OA_MICSETTING_DIRECTIVITY_MIDDLE, oaMicSettingNoiseCancel.OA_MICSETTING_NOISECANCEL_MIDDLE, 1);
            }
            motionControl = generation2 ? oaMicMotionControl.OA_MICMOTION_OFF : oaMicMotionControl.OA_MICMOTION_UNSUPPORTED;
            standDetection = generation2 ? oaMicStandDetection.OA_MICSTAND_DETECT_AUTO : oaMicStandDetection.OA_MICSTAND_DETECT_OFF;

            buttonMode = generation2 ? oaRmButtonMode.OA_BUTTONMODE_EVENT : oaRmButtonMode.OA_BUTTONMODE_UNSUPPORTED;
            keyboardOperationType = 0;
            buttons.Clear();
            wheels.Clear();
            foreach (oaButtonID button in model.buttons)
            {
                SimButtonSettings settings = new SimButtonSettings();
                settings.function = model.DefaultFunction(button);
                buttons[button] = settings;
            }
            userId = string.Empty;
        }

        private void AddMicProfile(oaMicSettingProfileType type, oaMicSettingDirectivity directivity, oaMicSettingNoiseCancel noiseCancel, short autoGain)
        {
            OA_MICSETTINGPROFILE profile;
            profile.directivity = directivity;
            profile.noiseCancel = noiseCancel;
            profile.autoGain = autoGain;
            micProfiles[type] = profile;
        }

        private SimButtonSettings Button(oaButtonID buttonID, oaButtonWheelType buttonType)
        {
            Dictionary<oaButtonID, SimButtonSettings> settingsOfType = (buttonType == oaButtonWheelType.OA_BUTTONWHEEL_TYPE_WHEEL) ? wheels : buttons;
            SimButtonSettings settings;
            if (!settingsOfType.TryGetValue(buttonID, out settings))
            {
                settings = new SimButtonSettings();
                settingsOfType[buttonID] = settings;
            }
            return settings;
        }

        // ---- General
        public oaButtonClickSuppression General_ButtonClickSuppression
        {
            get { lock (sync) { return buttonClickSuppression; } }
            set { lock (sync) { buttonClickSuppression = value; } }
        }

        public oaBeepSounds General_BeepSound
        {
            get { lock (sync) { return beepSound; } }
            set { lock (sync) { beepSound = value; } }
        }

        public oaPowerMode General_PowerMode
        {
            get { lock (sync) { return powerMode; } }
            set { lock (sync) { powerMode = value; } }
        }

        public oaVolumeControl General_VolumeControl
        {
            get { lock (sync) { return volumeControl; } }
            set { lock (sync) { volumeControl = value; } }
        }

        // ---- Pointing device
        public uint PointingDevice_ClickLock
        {
            get { lock (sync) { return clickLock; } }
            set { lock (sync) { clickLock = value; } }
        }

        public oaFunctionState PointingDevice_TrackballEnable
        {
            get { lock (sync) { return trackballEnable; } }
            set { lock (sync) { trackballEnable = value; } }
        }

        public oaTrackBallSensitivity PointingDevice_TrackballSpeed
        {
            get { lock (sync) { return trackballSpeed; } }
            set { lock (sync) { trackballSpeed = value; } }
        }

        // ---- Microphone
        public oaMicSettingProfileType Microphone_ActiveMode
        {
            get { lock (sync) { return activeMode; } }
            set { lock (sync) { activeMode = value; } }
        }

        public void Microphone_GetProfile(oaMicSettingProfileType profileType, out OA_MICSETTINGPROFILE profile)
        {
            lock (sync)
            {
                if (!micProfiles.TryGetValue(profileType, out profile))
                {
                    profile = new OA_MICSETTINGPROFILE();
                }
            }
        }

        public void Microphone_SetProfile(oaMicSettingProfileType profileType, ref OA_MICSETTINGPROFILE profile)
        {
            lock (sync)
            {
                micProfiles[profileType] = profile;
            }
        }

        public oaMicMotionControl Microphone_MotionControl
        {
            get { lock (sync) { return motionControl; } }
            set { lock (sync) { motionControl = value; } }
        }

        public oaMicStandDetection Microphone_StandDetection
        {
            get { lock (sync) { return standDetection; } }
            set { lock (sync) { standDetection = value; } }
        }

        // ---- Device buttons
        public oaRmButtonMode Button_Mode
        {
            get { lock (sync) { return buttonMode; } }
            set { lock (sync) { buttonMode = value; } }
        }

        public int Button_KeyboardOperationType
        {
            get { lock (sync) { return keyboardOperationType; } }
            set { lock (sync) { keyboardOperationType = value; } }
        }

        public oaFunctionID Button_GetFunction(oaButtonID buttonID)
        {
            lock (sync) { return Button(buttonID, oaButtonWheelType.OA_BUTTONWHEEL_TYPE_BUTTON).function; }
        }

        public void Button_SetFunction(oaButtonID buttonID, oaFunctionID functionID)
        {
            lock (sync) { Button(buttonID, oaButtonWheelType.OA_BUTTONWHEEL_TYPE_BUTTON).function = functionID; }
        }

        // ---- Keyboard functions
        public oaRmKeyboardFunctionType Keyboard_GetFunctionType(oaButtonID buttonID, oaButtonWheelType buttonType)
        {
            lock (sync) { return Button(buttonID, buttonType).keyboardType; }
        }

        public void Keyboard_SetFunctionType(oaButtonID buttonID, oaButtonWheelType buttonType, oaRmKeyboardFunctionType functionType)
        {
            lock (sync) { Button(buttonID, buttonType).keyboardType = functionType; }
        }

        public oaMouseEvent Keyboard_GetMouseEvent(oaButtonID buttonID, oaButtonWheelType buttonType)
        {
            lock (sync) { return Button(buttonID, buttonType).mouseEvent; }
        }

        public void Keyboard_SetMouseEvent(oaButtonID buttonID, oaButtonWheelType buttonType, oaMouseEvent mouseEvent)
        {
            lock (sync) { Button(buttonID, buttonType).mouseEvent = mouseEvent; }
        }

        public void Keyboard_GetShortcut(oaButtonID buttonID, oaButtonWheelType buttonType, out OA_KEYBOARD_SHORTCUT_FUNCTION shortcut)
        {
            lock (sync)
            {
                SimButtonSettings settings = Button(buttonID, buttonType);
                shortcut.signal = settings.shortcutSignal;
                shortcut.modifier = settings.shortcutModifier;
                shortcut.vKey = (uint[])settings.shortcutKeys.Clone();
            }
        }

        public void Keyboard_SetShortcut(oaButtonID buttonID, oaButtonWheelType buttonType, ref OA_KEYBOARD_SHORTCUT_FUNCTION shortcut)
        {
            lock (sync)
            {
                SimButtonSettings settings = Button(buttonID, buttonType);
                settings.shortcutSignal = shortcut.signal;
                settings.shortcutModifier = shortcut.modifier;
                settings.shortcutKeys = new uint[SHORTCUT_KEY_COUNT];
                if (null != shortcut.vKey)
                {
                    Array.Copy(shortcut.vKey, settings.shortcutKeys, Math.Min(shortcut.vKey.Length, SHORTCUT_KEY_COUNT));
                }
            }
        }

        public void Keyboard_GetMultimedia(oaButtonID buttonID, oaButtonWheelType buttonType, out OA_KEYBOARD_MULTIMEDIA_FUNCTION multimedia)
        {
            lock (sync) { multimedia = Button(buttonID, buttonType).multimedia; }
        }

        public void Keyboard_SetMultimedia(oaButtonID buttonID, oaButtonWheelType buttonType, ref OA_KEYBOARD_MULTIMEDIA_FUNCTION multimedia)
        {
            lock (sync) { Button(buttonID, buttonType).multimedia = multimedia; }
        }

        public oaMicFunctionEvent Keyboard_GetMicrophoneEvent(oaButtonID buttonID, oaButtonWheelType buttonType)
        {
            lock (sync) { return Button(buttonID, buttonType).micEvent; }
        }

        public void Keyboard_SetMicrophoneEvent(oaButtonID buttonID, oaButtonWheelType buttonType, oaMicFunctionEvent micEvent)
        {
            lock (sync) { Button(buttonID, buttonType).micEvent = micEvent; }
        }

        // ---- Active device
        public string ActiveDevice_UserId
        {
            get { lock (sync) { return userId; } }
            set { lock (sync) { userId = (null == value) ? string.Empty : value; } }
        }

        // ---- LED
        public oaLEDControlMode LEDControlMode
        {
            get { lock (sync) { return ledControlMode; } }
            set
            {
                lock (sync) { ledControlMode = value; }
                device.RaiseSettingChanged();
            }
        }

        public void SetControlLED(oaRmLEDColor ledColor, oaRmLEDMode ledMode)
        {
            lock (sync) { leds[ledColor] = ledMode; }
        }

        // ---- Commit / reset
        public void Write()
        {
            lock (sync) { writeCount++; }
            device.RaiseSettingChanged();
        }

        public void Reset()
        {
            lock (sync) { SetFactoryDefaults(); }
            device.RaiseSettingChanged();
        }

        /// <summary>
        /// Every value, one "name value" per line (the control channel's dump command).
        /// </summary>
        public string Dump()
        {
            StringBuilder text = new StringBuilder();
            lock (sync)
            {
                text.AppendFormat("buttonClickSuppression {0}\nbeepSound {1}\npowerMode {2}\nvolumeControl {3}\n", buttonClickSuppression, beepSound, powerMode, volumeControl);
                text.AppendFormat("clickLock {0}\ntrackballEnable {1}\ntrackballSpeed {2}\n", clickLock, trackballEnable, trackballSpeed);
                text.AppendFormat("activeMode {0}\nmotionControl {1}\nstandDetection {2}\n", activeMode, motionControl, standDetection);
                foreach (KeyValuePair<oaMicSettingProfileType, OA_MICSETTINGPROFILE> pair in micProfiles)
                {
                    text.AppendFormat("micProfile {0} {1} {2} {3}\n", pair.Key, pair.Value.directivity, pair.Value.noiseCancel, pair.Value.autoGain);
                }
                text.AppendFormat("buttonMode {0}\nkeyboardOperationType {1}\n", buttonMode, keyboardOperationType);
                AppendButtons(text, "button", buttons);
                AppendButtons(text, "wheel", wheels);
                text.AppendFormat("userId {0}\nledControlMode {1}\n", userId, ledControlMode);
                foreach (KeyValuePair<oaRmLEDColor, oaRmLEDMode> pair in leds)
                {
                    text.AppendFormat("led {0} {1}\n", pair.Key, pair.Value);
                }
                text.AppendFormat("writes {0}\n", writeCount);
            }
            return text.ToString();
        }

        private static void AppendButtons(StringBuilder text, string kind, Dictionary<oaButtonID, SimButtonSettings> settings)
        {
            foreach (KeyValuePair<oaButtonID, SimButtonSettings> pair in settings)
            {
                SimButtonSettings b = pair.Value;
                text.AppendFormat("{0} {1} function {2} keyboard {3} mouse {4} shortcut {5} {6} {7} multimedia {8} {9} {10} mic {11}\n",
                    kind, pair.Key, b.function, b.keyboardType, (int)b.mouseEvent, b.shortcutSignal, (int)b.shortcutModifier, string.Join(",", Array.ConvertAll(b.shortcutKeys, k => k.ToString())),
                    b.multimedia.signal, (int)b.multimedia.modifier, b.multimedia.multimediaKey, b.micEvent);
            }
        }
    }
}
