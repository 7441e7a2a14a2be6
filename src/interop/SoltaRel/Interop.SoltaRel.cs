/*
 * Declares enumerations from a COM type library, embedded here as local interop types. Each one
 * carries TypeIdentifierAttribute with one shared scope GUID and its full type name. That lets the
 * runtime treat it as equivalent to the same-named type embedded in any other assembly with that
 * scope. Members without explicit values are numbered from 0 in declaration order, so that order
 * is the numeric contract with the native side and must not be rearranged.
 */
using System.Runtime.InteropServices;
namespace interop.SoltaRel
{
    /// <summary>
    /// The scope GUID and the name string must match the library's type exactly; renaming this enum
    /// or its namespace breaks type equivalence.
    /// </summary>
    [TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaMicMotionControl")]
    public enum oaMicMotionControl
    {
        /// <summary>
        /// Implicit values make UNSUPPORTED 0, OFF 1 and AUTO_MUTE 2, so a zero or default value
        /// means unsupported, not off.
        /// </summary>
        OA_MICMOTION_UNSUPPORTED,
        OA_MICMOTION_OFF,
        OA_MICMOTION_AUTO_MUTE
    }

    [TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaMicSettingDirectivity")]
    public enum oaMicSettingDirectivity
    {
        /// <summary>
        /// OFF is 0 and HIGH is 3, so the levels compare in ascending strength.
        /// </summary>
        OA_MICSETTING_DIRECTIVITY_OFF,
        OA_MICSETTING_DIRECTIVITY_LOW,
        OA_MICSETTING_DIRECTIVITY_MIDDLE,
        OA_MICSETTING_DIRECTIVITY_HIGH
    }

    [TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaMicSettingNoiseCancel")]
    public enum oaMicSettingNoiseCancel
    {
        OA_MICSETTING_NOISECANCEL_OFF,
        OA_MICSETTING_NOISECANCEL_LOW,
        OA_MICSETTING_NOISECANCEL_MIDDLE,
        OA_MICSETTING_NOISECANCEL_HIGH
    }

    [TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaMicSettingProfileType")]
    public enum oaMicSettingProfileType
    {
        /// <summary>
        /// Each value is a single bit: the presets use bits 0 to 2, and the customized slots use
        /// bits 16 to 20, where 65536 is 1 &lt;&lt; 16. OR-ing SPEECHRECO with CUSTOMIZED_1 gives
        /// 65537. Without a Flags attribute, ToString prints such a combination as that number.
        /// </summary>
        OA_MICSETTING_PRESET_SPEECHRECO = 1,
        OA_MICSETTING_PRESET_NOISYENV_FOR_SPEECHRECO = 2,
        OA_MICSETTING_PRESET_NOISYENV_FOR_CLASSICDICT = 4,
        OA_MICSETTING_CUSTOMIZED_1 = 65536,
        OA_MICSETTING_CUSTOMIZED_2 = 131072,
        OA_MICSETTING_CUSTOMIZED_3 = 262144,
        OA_MICSETTING_CUSTOMIZED_4 = 524288,
        OA_MICSETTING_CUSTOMIZED_5 = 1048576
    }

    [TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaMicStandDetection")]
    public enum oaMicStandDetection
    {
        /// <summary>
        /// OFF is 0, so default(oaMicStandDetection) leaves detection off.
        /// </summary>
        OA_MICSTAND_DETECT_OFF,
        OA_MICSTAND_DETECT_AUTO
    }

    [TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaModifierKey")]
    public enum oaModifierKey
    {
        /// <summary>
        /// Each key has one bit, with the left keys in the low nibble and the right keys in the
        /// high nibble, matching the USB HID keyboard modifier byte. LEFT_CTRL | RIGHT_SHIFT is
        /// 0x21.
        /// </summary>
        OA_MODIFIER_KEY_NONE = 0,
        OA_MODIFIER_KEY_LEFT_CTRL = 1,
        OA_MODIFIER_KEY_LEFT_SHIFT = 2,
        OA_MODIFIER_KEY_LEFT_ALT = 4,
        OA_MODIFIER_KEY_LEFT_GUI = 8,
        OA_MODIFIER_KEY_RIGHT_CTRL = 0x10,
        OA_MODIFIER_KEY_RIGHT_SHIFT = 0x20,
        OA_MODIFIER_KEY_RIGHT_ALT = 0x40,
        OA_MODIFIER_KEY_RIGHT_GUI = 0x80
    }

    [TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaMotionEvent")]
    public enum oaMotionEvent
    {
        /// <summary>
        /// NONE is 0, so an unset motion event reads as no event.
        /// </summary>
        OA_EVENT_MOTION_NONE,
        OA_EVENT_MOTION_LAIDDOWN,
        OA_EVENT_MOTION_PICKEDUP
    }

    [TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaMouseEvent")]
    public enum oaMouseEvent
    {
        /// <summary>
        /// These are bit flags with no zero member, so default(oaMouseEvent) has no name. LEFT |
        /// SCROLLUP is 9.
        /// </summary>
        OA_MOUSE_EVENT_LEFT = 1,
        OA_MOUSE_EVENT_RIGHT = 2,
        OA_MOUSE_EVENT_MIDDLE = 4,
        OA_MOUSE_EVENT_SCROLLUP = 8,
        OA_MOUSE_EVENT_SCROLLDOWN = 0x10
    }

    [TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaOperationCode")]
    public enum oaOperationCode
    {
        /// <summary>
        /// The operations run 1 to 7, and 0 has no name. DELETELOCKEDFILE is 0x100 (256), a bit
        /// above that whole range.
        /// </summary>
        OA_OPERATION_CONVERT = 1,
        OA_OPERATION_CONVERTANDSEPARATEVERBALCOMMENT = 2,
        OA_OPERATION_COPY = 3,
        OA_OPERATION_MOVE = 4,
        OA_OPERATION_RENAME = 5,
        OA_OPERATION_DELETE = 6,
        OA_OPERATION_DOWNLOAD = 7,
        OA_OPERATION_DELETELOCKEDFILE = 0x100
    }

    [TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaPowerMode")]
    public enum oaPowerMode
    {
        OA_POWERMODE_STANDARD,
        OA_POWERMODE_LOWPOWER
    }

    [TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaRmButtonMode")]
    public enum oaRmButtonMode
    {
        /// <summary>
        /// UNSUPPORTED takes 0 here too, so a zero value means the device lacks the setting.
        /// </summary>
        OA_BUTTONMODE_UNSUPPORTED,
        OA_BUTTONMODE_EVENT,
        OA_BUTTONMODE_KEYBOARD
    }

    [TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaRmKeyboardFunctionType")]
    public enum oaRmKeyboardFunctionType
    {
        /// <summary>
        /// The values are sparse: 0, 1, 7, 12 and 0xFF00 (65280). Any other integer cast to this
        /// type is an unnamed value.
        /// </summary>
        OA_RM_KBD_FUNC_DISABLE = 0,
        OA_RM_KBD_FUNC_MOUSE = 1,
        OA_RM_KBD_FUNC_SHORTCUT = 7,
        OA_RM_KBD_FUNC_MULTIMEDIA = 12,
        OA_RM_KBD_FUNC_MICROPHONE = 0xFF00
    }

    [TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaRmLEDColor")]
    public enum oaRmLEDColor
    {
        /// <summary>
        /// Values run 0 to 6. REC is ordered red, green, blue (0 to 2), INSERT is ordered green,
        /// red, blue (3 to 5), and INDEX has only blue, at 6.
        /// </summary>
        OA_RMLEDCOLOR_REC_RED,
        OA_RMLEDCOLOR_REC_GREEN,
        OA_RMLEDCOLOR_REC_BLUE,
        OA_RMLEDCOLOR_INSERT_GREEN,
        OA_RMLEDCOLOR_INSERT_RED,
        OA_RMLEDCOLOR_INSERT_BLUE,
        OA_RMLEDCOLOR_INDEX_BLUE
    }

    [TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaRmLEDMode")]
    public enum oaRmLEDMode
    {
        OA_RM_LEDMODE_OFF,
        OA_RM_LEDMODE_BLINK_SLOWLY,
        OA_RM_LEDMODE_BLINK_QUICKLY,
        OA_RM_LEDMODE_ON
    }

    [TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaSignalOutputMethod")]
    public enum oaSignalOutputMethod
    {
        OA_SIGNAL_OUTPUT_METHOD_LONG,
        OA_SIGNAL_OUTPUT_METHOD_SINGLE,
        OA_SIGNAL_OUTPUT_METHOD_DOUBLE
    }

    [TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaTrackBallSensitivity")]
    public enum oaTrackBallSensitivity
    {
        /// <summary>
        /// STANDARD is 2, the middle of the 0 to 4 range.
        /// </summary>
        OA_TRACKBALLSENS_SLOWEST,
        OA_TRACKBALLSENS_SLOW,
        OA_TRACKBALLSENS_STANDARD,
        OA_TRACKBALLSENS_FAST,
        OA_TRACKBALLSENS_FASTEST
    }

    [TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaButtonClickSuppression")]
    public enum oaButtonClickSuppression
    {
        OA_BUTTONCLICKSUPPRESSION_OFF = 0,
        OA_BUTTONCLICKSUPPRESSION_ON = 1
    }

    [TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaVolumeControl")]
    public enum oaVolumeControl
    {
        OA_VOLUMECONTROL_RECMIC = 0,
        OA_VOLUMECONTROL_HOST = 1
    }

    /// <summary>
    /// ProfileDeviceButton.type: a push button, or the slide (wheel) positions of a slider button.
    /// </summary>
    [TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaButtonWheelType")]
    public enum oaButtonWheelType
    {
        OA_BUTTONWHEEL_TYPE_BUTTON = 0,
        OA_BUTTONWHEEL_TYPE_WHEEL = 1
    }

    /// <summary>
    /// ProfilePointingDevice.clickLock holds the click-lock delay in ms; 0 is off.
    /// </summary>
    [TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaPointingDeviceClickLock")]
    public enum oaPointingDeviceClickLock
    {
        /// <summary>
        /// This is the only named member. Any nonzero delay is stored as a cast integer, such as
        /// (oaPointingDeviceClickLock)500.
        /// </summary>
        OA_POINTINGDEVICECLICKLOCK_OFF = 0
    }

    [TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaFunctionState")]
    public enum oaFunctionState
    {
        OA_FUNCTIONSTATE_DISABLE = 0,
        OA_FUNCTIONSTATE_ENABLE = 1
    }

}
