// Stand-in for the device COM library (SoltaRel): what a simulated microphone holds for one
// button (event-mode function and keyboard-mode values).
using interop.SoltaRel;

namespace stubs.SoltaRel
{
    internal class SimButtonSettings
    {
        public oaFunctionID function = oaFunctionID.OA_FUNCTIONID_DISABLE;
        public oaRmKeyboardFunctionType keyboardType = oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_DISABLE;
        public oaMouseEvent mouseEvent = 0;
        public oaSignalOutputMethod shortcutSignal = oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG;
        public oaModifierKey shortcutModifier = oaModifierKey.OA_MODIFIER_KEY_NONE;
        public uint[] shortcutKeys = new uint[SimSettings.SHORTCUT_KEY_COUNT];
        public OA_KEYBOARD_MULTIMEDIA_FUNCTION multimedia;
        public oaMicFunctionEvent micEvent = oaMicFunctionEvent.OA_MIC_EVENT_TOGGLE;
    }
}
