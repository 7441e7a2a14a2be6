#pragma warning disable 1591

namespace interop.SoltaRel
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// IOARmSettings2 Interface: the settings a microphone holds.
    /// </summary>
    /// <remarks>
    /// Write/event contract:
    /// - Every getter returns the value the device holds now, including values set since the
    ///   last Write().
    /// - Setters change the device's values at once but raise no event. They do not check a
    ///   value against IOARmCapabilities2; the caller keeps to what the capabilities list.
    /// - Write() commits everything set since the last Write() and makes the device raise ONE
    ///   OA_EVENT_DEVICE_SETTING_CHANGED (IOADeviceEvent_Event.OnDeviceNotify of the device
    ///   manager, from another thread, with the device's Handle), also when nothing was set.
    /// - Reset() puts every value of this interface except LEDControlMode back to the factory
    ///   defaults of the model and raises ONE OA_EVENT_DEVICE_SETTING_CHANGED; no Write() is
    ///   needed after it.
    /// - LEDControlMode's setter takes effect at once and raises ONE
    ///   OA_EVENT_DEVICE_SETTING_CHANGED of its own. SetControlLED raises none.
    /// - Profile value types: ProfileGeneral.buttonClickSuppression = oaButtonClickSuppression,
    ///   beepSound = oaBeepSounds, powerMode = oaPowerMode, volumeControl = oaVolumeControl;
    ///   ProfilePointingDevice.clickLock = delay in ms (0 = off), trackballEnable = oaFunctionState,
    ///   trackballSpeed = oaTrackBallSensitivity; ProfileMicrophone.activeMode =
    ///   oaMicSettingProfileType, directivity/noiseCancel/autoGain = OA_MICSETTINGPROFILE fields,
    ///   autoMuteMode = oaMicMotionControl (OFF/AUTO_MUTE), handsFreeMode = oaMicStandDetection
    ///   (OFF/AUTO); ProfileDeviceButtons.buttonMode = oaRmButtonMode; ProfileDeviceButton.function =
    ///   oaFunctionID; ProfileKeyboard.type = oaRmKeyboardFunctionType; mouseEvent = oaMouseEvent;
    ///   shortcut/multimedia outputType = oaSignalOutputMethod, modifierKeys = oaModifierKey;
    ///   micEvent = oaMicFunctionEvent.
    /// </remarks>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("4067CA99-F20A-4115-A2ED-BDC4972420FE")]
    [TypeIdentifier]
    public interface IOARmSettings2
    {
        // ---- General
        oaButtonClickSuppression General_ButtonClickSuppression { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
        /// <summary>
        /// One beep value (OFF, ON or one VOLUMEn) out of IOARmCapabilities2.Basic_General_BeepSounds_Supported.
        /// </summary>
        oaBeepSounds General_BeepSound { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
        oaPowerMode General_PowerMode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
        oaVolumeControl General_VolumeControl { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        // ---- Pointing device
        /// <summary>
        /// Click-lock delay in milliseconds; 0 means click lock is off.
        /// </summary>
        uint PointingDevice_ClickLock { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
        oaFunctionState PointingDevice_TrackballEnable { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
        oaTrackBallSensitivity PointingDevice_TrackballSpeed { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        // ---- Microphone
        /// <summary>
        /// The active microphone setting profile: one bit of
        /// IOARmCapabilities2.Basic_MicSetting_ProfileType_Supported.
        /// </summary>
        oaMicSettingProfileType Microphone_ActiveMode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
        /// <summary>
        /// Directivity, noise cancel and auto gain of one supported profile type (one bit).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Microphone_GetProfile([In] oaMicSettingProfileType profileType, [Out] out OA_MICSETTINGPROFILE profile);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Microphone_SetProfile([In] oaMicSettingProfileType profileType, [In] ref OA_MICSETTINGPROFILE profile);
        /// <summary>
        /// Auto mute when the microphone is laid down (ProfileMicrophone.autoMuteMode).
        /// </summary>
        oaMicMotionControl Microphone_MotionControl { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
        /// <summary>
        /// Hands-free use in the stand (ProfileMicrophone.handsFreeMode).
        /// </summary>
        oaMicStandDetection Microphone_StandDetection { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        // ---- Device buttons
        oaRmButtonMode Button_Mode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
        /// <summary>
        /// ProfileDeviceButtons.keyboardOperationType, stored by the device as given.
        /// </summary>
        int Button_KeyboardOperationType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
        /// <summary>
        /// Function of a customizable button in event mode (OA_BUTTONMODE_EVENT).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        oaFunctionID Button_GetFunction([In] oaButtonID buttonID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Button_SetFunction([In] oaButtonID buttonID, [In] oaFunctionID functionID);

        // ---- Keyboard functions of a button (keyboard mode, OA_BUTTONMODE_KEYBOARD)
        /// <summary>
        /// Which of the keyboard values below the button sends (DISABLE sends nothing). A button
        /// has one set for each oaButtonWheelType (the slide switch's positions are WHEEL). Each
        /// value is kept on its own: setting the type or one value leaves the others as they are.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        oaRmKeyboardFunctionType Keyboard_GetFunctionType([In] oaButtonID buttonID, [In] oaButtonWheelType buttonType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Keyboard_SetFunctionType([In] oaButtonID buttonID, [In] oaButtonWheelType buttonType, [In] oaRmKeyboardFunctionType functionType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        oaMouseEvent Keyboard_GetMouseEvent([In] oaButtonID buttonID, [In] oaButtonWheelType buttonType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Keyboard_SetMouseEvent([In] oaButtonID buttonID, [In] oaButtonWheelType buttonType, [In] oaMouseEvent mouseEvent);
        /// <summary>
        /// vKey always has 6 slots; unused slots are 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Keyboard_GetShortcut([In] oaButtonID buttonID, [In] oaButtonWheelType buttonType, [Out] out OA_KEYBOARD_SHORTCUT_FUNCTION shortcut);
        /// <summary>
        /// vKey may be null or shorter than 6 slots; missing slots are stored as 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Keyboard_SetShortcut([In] oaButtonID buttonID, [In] oaButtonWheelType buttonType, [In] ref OA_KEYBOARD_SHORTCUT_FUNCTION shortcut);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Keyboard_GetMultimedia([In] oaButtonID buttonID, [In] oaButtonWheelType buttonType, [Out] out OA_KEYBOARD_MULTIMEDIA_FUNCTION multimedia);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Keyboard_SetMultimedia([In] oaButtonID buttonID, [In] oaButtonWheelType buttonType, [In] ref OA_KEYBOARD_MULTIMEDIA_FUNCTION multimedia);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        oaMicFunctionEvent Keyboard_GetMicrophoneEvent([In] oaButtonID buttonID, [In] oaButtonWheelType buttonType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Keyboard_SetMicrophoneEvent([In] oaButtonID buttonID, [In] oaButtonWheelType buttonType, [In] oaMicFunctionEvent micEvent);

        // ---- Active device
        /// <summary>
        /// User identifier stored in the device (ProfileActiveDevice.userId).
        /// </summary>
        string ActiveDevice_UserId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        // ---- LED
        /// <summary>
        /// Who drives the LED. The setter takes effect at once and raises one
        /// OA_EVENT_DEVICE_SETTING_CHANGED (no Write()).
        /// </summary>
        oaLEDControlMode LEDControlMode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
        /// <summary>
        /// Lights an LED at once (meant for OA_LEDCONTROL_COMMAND mode). Raises no event.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetControlLED([In] oaRmLEDColor ledColor, [In] oaRmLEDMode ledMode);

        // ---- Commit / reset
        /// <summary>
        /// Commits every value set since the last Write() and raises ONE
        /// OA_EVENT_DEVICE_SETTING_CHANGED for this device.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Write();
        /// <summary>
        /// Restores the model's factory defaults of every value of this interface except
        /// LEDControlMode, and raises ONE OA_EVENT_DEVICE_SETTING_CHANGED.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Reset();
    }

#pragma warning restore 1591
}
