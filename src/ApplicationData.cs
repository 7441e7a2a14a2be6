/*
 * Holds the process-wide application state as one static instance: the OS and product version
 * info, the per-user working and temporary directories, the preference and the profile. Initialize
 * must run first, because it fills in the version info and the working directory that InitProfile,
 * the properties and the save paths rely on. InitProfile then keeps the saved profile if it is
 * current, or replaces it from a file shipped beside the executable. CheckProfile, AddNewTemplate
 * and DeleteTemplate edit the per-application templates held for both recorder generations, and
 * the last two save the profile at once. Release writes the profile, unless in setup mode, and
 * then the preference back to disk.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// Singleton holder of paths, version info, preference and profile. It is reached only through
    /// GetInstance, because the constructor is private.
    /// </summary>
    class ApplicationData
    {
        /// <summary>
        /// Prefix put into the debug trace text of each method, as in
        /// "(ApplicationData:Initialize)".
        /// </summary>
        private static readonly string className = "ApplicationData";
        /// <summary>
        /// Created eagerly when the class is first used. Every GetInstance call returns this same
        /// object, including the calls this class makes to itself.
        /// </summary>
        private static ApplicationData instance = new ApplicationData();

        /// <summary>
        /// Folder name placed between the base folder and the product name, both under the roaming
        /// application data folder and under the temp folder.
        /// </summary>
        readonly string DIRNAME_APPDATA_COMPANY = "Minoza";
        /// <summary>
        /// Subfolder of the executable's startup folder that holds the shipped profile files used
        /// by InitProfile.
        /// </summary>
        readonly string DIRNAME_PROFILE = "Profile";

        /// <summary>
        /// Name of the user's working profile inside applicationDir. InitProfile loads it and also
        /// copies shipped files over it.
        /// </summary>
        readonly string FILENAME_PROFILE = "Profile.xml";
        readonly string FILENAME_PREFERENCE = "Preference.xml";
        /// <summary>
        /// Shipped fallback profile. It is copied only when FILENAME_CUSTOMCONFIG is absent from
        /// the shipped folder.
        /// </summary>
        readonly string FILENAME_DEFAULTPROFILE = "DefaultProfile.xml";
        /// <summary>
        /// Shipped profile that takes priority over the default one. Loading it sets
        /// profile.customConfig.
        /// </summary>
        readonly string FILENAME_CUSTOMCONFIG = "CustomConfig.xml";

        /// <summary>
        /// Target name used by CheckProfile to look up the template for both device generations.
        /// </summary>
        readonly string DEFAULTTARGET_POWERPNT = "POWERPNT.EXE";


        /// <summary>
        /// Set to true only in Initialize, when no preference file exists yet. Nothing in this
        /// class resets it.
        /// </summary>
        private bool bFirstLaunch;

        private System.Diagnostics.FileVersionInfo fileVersionInfo;
        /// <summary>
        /// Null until Initialize runs. OSMajorVersion and OSMinorVersion throw if they are read
        /// before that.
        /// </summary>
        private OperatingSystem osVersion;

        /// <summary>
        /// Per-user working folder holding the preference and profile files. It stays empty until
        /// Initialize builds it.
        /// </summary>
        private string applicationDir = string.Empty;
        private string temporaryDir = string.Empty;


        public bool isStartUp;
        /// <summary>
        /// When true, Release skips saving the profile but still saves the preference.
        /// </summary>
        public bool isSetupMode;

        /// <summary>
        /// InitProfile may replace this field with a new Profile object. A reference taken before
        /// InitProfile ran keeps pointing at the old object.
        /// </summary>
        public Profile profile = new Profile();
        public Preference preference = new Preference();

        private ApplicationData()
        {
        }

        /// <summary>
        /// Fills the device button lists of both generations with built-in assignments. It then
        /// calls AddNewTemplate with an empty target, which appends an empty-target template to
        /// each generation and saves the profile.
        /// </summary>
        private void BuildDefaultProfile()
        {
            // 録音機1
            // デバイスボタン設定
            ProfileDeviceButtons deviceButtons = profile.deviceConfigurations.recMic1Configuraton.deviceButtons;
            // Walks the generation-1 button ids. Any id without a case keeps
            // OA_FUNCTIONID_DISABLE.
            foreach (var buttonId in RecMicConstant.GetInstance().GetButtonIdList(1))
            {
                interop.SoltaRel.oaFunctionID id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_DISABLE;
                // Maps each button to the function of the same name. The exception is FUNC_E,
                // which gets OA_FUNCTIONID_BARCODE.
                switch (buttonId)
                {
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_NEW:
                    id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_NEW;
                    break;
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_INSERT:
                    id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_INSERT;
                    break;
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_REC:
                    id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_REC;
                    break;
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_STOP:
                    id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_STOP;
                    break;
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_PLAY:
                    id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_PLAY;
                    break;
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_REV:
                    id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_REV;
                    break;
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_REW:
                    id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_REW;
                    break;
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_FF:
                    id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FF;
                    break;
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_VOLUMEDOWN:
                    id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_VOLUMEDOWN;
                    break;
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_VOLUMEUP:
                    id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_VOLUMEUP;
                    break;
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_L:
                    id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MOUSE_L;
                    break;
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_R:
                    id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MOUSE_R;
                    break;
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_A:
                    id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_A;
                    break;
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_B:
                    id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_B;
                    break;
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_C:
                    id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_C;
                    break;
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_D:
                    id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_D;
                    break;
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_E:
                    id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_BARCODE;
                    break;
                }
                // Each button gets one BUTTON-type entry. Generation-1 entries carry only a
                // function id and no keyboard assignment.
                ProfileDeviceButton deviceButton = new ProfileDeviceButton();
                deviceButton.id = (int)buttonId;
                deviceButton.type = (int)interop.SoltaRel.oaButtonWheelType.OA_BUTTONWHEEL_TYPE_BUTTON;
                deviceButton.function = (int)id;
                deviceButtons.deviceButtons.Add(deviceButton);

                // A slider button gets a second, WHEEL-type entry with the same id and function. A
                // list of 10 buttons with 2 sliders therefore yields 12 entries.
                if (RecMicConstant.GetInstance().IsSliderButton(buttonId))
                {
                    deviceButton = new ProfileDeviceButton();
                    deviceButton.id = (int)buttonId;
                    deviceButton.type = (int)interop.SoltaRel.oaButtonWheelType.OA_BUTTONWHEEL_TYPE_WHEEL;
                    deviceButton.function = (int)id;
                    deviceButtons.deviceButtons.Add(deviceButton);
                }
            }

            // 録音機2
            // デバイスボタン設定
            deviceButtons = profile.deviceConfigurations.recMic2Configuraton.deviceButtons;
            // Walks the generation-2 button ids. Each button starts from a disabled function id
            // and a disabled keyboard function, so ids without a case stay fully disabled.
            foreach (var buttonId in RecMicConstant.GetInstance().GetButtonIdList(2))
            {
                interop.SoltaRel.oaFunctionID id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_DISABLE;
                interop.SoltaRel.oaRmKeyboardFunctionType type = interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_DISABLE;
                ProfileKeyboardFunction function = new ProfileKeyboardFunctionDisable();
                // Reused scratch list for building key codes. Each shortcut stores a new List
                // copied from it, so a later Clear does not alter shortcuts that were already
                // stored.
                List<int> keyCodeList = new List<int>();
                switch (buttonId)
                {
                // The shortcut cases share one pattern: one key code (or none), a modifierKeys
                // value, and OA_SIGNAL_OUTPUT_METHOD_LONG output. Only the key and the modifier
                // number differ from case to case.
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_NEW:
                    {
                        id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_NEW;
                        keyCodeList.Clear();
                        keyCodeList.Add((int)System.Windows.Forms.Keys.Tab);
                        type = interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_SHORTCUT;
                        ProfileKeyboardFunctionShortcut function2 = new ProfileKeyboardFunctionShortcut();
                        function = function2;
                        function2.modifierKeys = 2;
                        function2.keyCodeList = new List<int>(keyCodeList);
                        function2.outputType = (int)interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG;
                        break;
                    }
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_INSERT:
                    {
                        id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_INSERT;
                        keyCodeList.Clear();
                        keyCodeList.Add((int)System.Windows.Forms.Keys.Tab);
                        type = interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_SHORTCUT;
                        ProfileKeyboardFunctionShortcut function2 = new ProfileKeyboardFunctionShortcut();
                        function = function2;
                        function2.modifierKeys = 0;
                        function2.keyCodeList = new List<int>(keyCodeList);
                        function2.outputType = (int)interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG;
                        break;
                    }
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_REC:
                    {
                        id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_REC;
                        keyCodeList.Clear();
                        keyCodeList.Add((int)System.Windows.Forms.Keys.Add);
                        type = interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_SHORTCUT;
                        ProfileKeyboardFunctionShortcut function2 = new ProfileKeyboardFunctionShortcut();
                        function = function2;
                        function2.modifierKeys = 0;
                        function2.keyCodeList = new List<int>(keyCodeList);
                        function2.outputType = (int)interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG;
                        break;
                    }
                // STOP, REV and FUNC_D set only the function id. Their keyboard part stays the
                // disabled function set above the switch.
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_STOP:
                    {
                        id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_STOP;
                        break;
                    }
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_PLAY:
                    {
                        id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_PLAY;
                        keyCodeList.Clear();
                        keyCodeList.Add((int)System.Windows.Forms.Keys.Enter);
                        type = interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_SHORTCUT;
                        ProfileKeyboardFunctionShortcut function2 = new ProfileKeyboardFunctionShortcut();
                        function = function2;
                        function2.modifierKeys = 0;
                        function2.keyCodeList = new List<int>(keyCodeList);
                        function2.outputType = (int)interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG;
                        break;
                    }
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_REV:
                    {
                        id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_REV;
                        break;
                    }
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_INDEX:
                    {
                        id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_INDEX;
                        keyCodeList.Clear();
                        keyCodeList.Add((int)System.Windows.Forms.Keys.D);
                        type = interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_SHORTCUT;
                        ProfileKeyboardFunctionShortcut function2 = new ProfileKeyboardFunctionShortcut();
                        function = function2;
                        function2.modifierKeys = 3;
                        function2.keyCodeList = new List<int>(keyCodeList);
                        function2.outputType = (int)interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG;
                        break;
                    }
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_REW:
                    {
                        id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_REW;
                        keyCodeList.Clear();
                        keyCodeList.Add((int)System.Windows.Forms.Keys.Left);
                        type = interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_SHORTCUT;
                        ProfileKeyboardFunctionShortcut function2 = new ProfileKeyboardFunctionShortcut();
                        function = function2;
                        function2.modifierKeys = 3;
                        function2.keyCodeList = new List<int>(keyCodeList);
                        function2.outputType = (int)interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG;
                        break;
                    }
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_FF:
                    {
                        id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FF;
                        keyCodeList.Clear();
                        keyCodeList.Add((int)System.Windows.Forms.Keys.N);
                        type = interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_SHORTCUT;
                        ProfileKeyboardFunctionShortcut function2 = new ProfileKeyboardFunctionShortcut();
                        function = function2;
                        function2.modifierKeys = 3;
                        function2.keyCodeList = new List<int>(keyCodeList);
                        function2.outputType = (int)interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG;
                        break;
                    }
                // Mouse cases store a ProfileKeyboardFunctionMouse with a click event instead of a
                // key list, and the keyboard type is set to OA_RM_KBD_FUNC_MOUSE.
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_L:
                    {
                        id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MOUSE_L;
                        type = interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_MOUSE;
                        ProfileKeyboardFunctionMouse function2 = new ProfileKeyboardFunctionMouse();
                        function = function2;
                        function2.mouseEvent = (int)interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_LEFT;
                        break;
                    }
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_R:
                    {
                        id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MOUSE_R;
                        type = interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_MOUSE;
                        ProfileKeyboardFunctionMouse function2 = new ProfileKeyboardFunctionMouse();
                        function = function2;
                        function2.mouseEvent = (int)interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_RIGHT;
                        break;
                    }
                // MOUSE_C is given the same function id and left-click event as MOUSE_L.
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_C:
                    {
                        id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MOUSE_L;
                        type = interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_MOUSE;
                        ProfileKeyboardFunctionMouse function2 = new ProfileKeyboardFunctionMouse();
                        function = function2;
                        function2.mouseEvent = (int)interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_LEFT;
                        break;
                    }
                // FUNC_A and FUNC_C add no key code, so their shortcut holds only a modifierKeys
                // value and an empty key list.
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_A:
                    {
                        id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_A;
                        keyCodeList.Clear();
                        type = interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_SHORTCUT;
                        ProfileKeyboardFunctionShortcut function2 = new ProfileKeyboardFunctionShortcut();
                        function = function2;
                        function2.modifierKeys = 1;
                        function2.keyCodeList = new List<int>(keyCodeList);
                        function2.outputType = (int)interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG;
                        break;
                    }
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_B:
                    {
                        id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_B;
                        keyCodeList.Clear();
                        keyCodeList.Add((int)System.Windows.Forms.Keys.T);
                        type = interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_SHORTCUT;
                        ProfileKeyboardFunctionShortcut function2 = new ProfileKeyboardFunctionShortcut();
                        function = function2;
                        function2.modifierKeys = 3;
                        function2.keyCodeList = new List<int>(keyCodeList);
                        function2.outputType = (int)interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG;
                        break;
                    }
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_C:
                    {
                        id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_C;
                        keyCodeList.Clear();
                        type = interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_SHORTCUT;
                        ProfileKeyboardFunctionShortcut function2 = new ProfileKeyboardFunctionShortcut();
                        function = function2;
                        function2.modifierKeys = 2;
                        function2.keyCodeList = new List<int>(keyCodeList);
                        function2.outputType = (int)interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG;
                        break;
                    }
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_D:
                    {
                        id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_D;
                        break;
                    }
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_F:
                    {
                        id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_F;
                        keyCodeList.Clear();
                        keyCodeList.Add((int)System.Windows.Forms.Keys.D);
                        type = interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_SHORTCUT;
                        ProfileKeyboardFunctionShortcut function2 = new ProfileKeyboardFunctionShortcut();
                        function = function2;
                        function2.modifierKeys = 3;
                        function2.keyCodeList = new List<int>(keyCodeList);
                        function2.outputType = (int)interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG;
                        break;
                    }
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_G:
                    {
                        id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_G;
                        keyCodeList.Clear();
                        keyCodeList.Add((int)System.Windows.Forms.Keys.T);
                        type = interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_SHORTCUT;
                        ProfileKeyboardFunctionShortcut function2 = new ProfileKeyboardFunctionShortcut();
                        function = function2;
                        function2.modifierKeys = 3;
                        function2.keyCodeList = new List<int>(keyCodeList);
                        function2.outputType = (int)interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG;
                        break;
                    }
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_H:
                    {
                        id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_H;
                        keyCodeList.Clear();
                        keyCodeList.Add((int)System.Windows.Forms.Keys.H);
                        type = interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_SHORTCUT;
                        ProfileKeyboardFunctionShortcut function2 = new ProfileKeyboardFunctionShortcut();
                        function = function2;
                        function2.modifierKeys = 3;
                        function2.keyCodeList = new List<int>(keyCodeList);
                        function2.outputType = (int)interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG;
                        break;
                    }
                // FUNC_E is stored here with the MOUSE_L function id and a left-click event.
                // Generation 1 maps the same button to BARCODE instead.
                case interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_E:
                    {
                        id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MOUSE_L;
                        type = interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_MOUSE;
                        ProfileKeyboardFunctionMouse function2 = new ProfileKeyboardFunctionMouse();
                        function = function2;
                        function2.mouseEvent = (int)interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_LEFT;
                        break;
                    }
                }
                // Unlike generation 1, each entry also records the keyboard function type and the
                // function object chosen by the switch.
                ProfileDeviceButton deviceButton = new ProfileDeviceButton();
                deviceButton.id = (int)buttonId;
                deviceButton.type = (int)interop.SoltaRel.oaButtonWheelType.OA_BUTTONWHEEL_TYPE_BUTTON;
                deviceButton.function = (int)id;
                deviceButton.keyboard.type = (int)type;
                deviceButton.keyboard.function = function;
                deviceButtons.deviceButtons.Add(deviceButton);

                // Besides slider buttons, INDEX always gets a second WHEEL entry here.
                // AddNewTemplate follows the same rule for generation 2.
                if (RecMicConstant.GetInstance().IsSliderButton(buttonId) || buttonId == interop.SoltaRel.oaButtonID.OA_BUTTONID_INDEX)
                {
                    // （REC以外）スライダー、（スライダーなし＋INDEXあり）沈黙スキップはボタンと同じ
                    type = interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_DISABLE;
                    // A fresh disabled function object, so the wheel entry does not share the
                    // function object already stored on the button entry.
                    function = new ProfileKeyboardFunctionDisable();
                    switch (buttonId)
                    {
                    // The REC wheel uses the same Add key shortcut as the REC button, but with
                    // OA_SIGNAL_OUTPUT_METHOD_DOUBLE output instead of LONG.
                    case interop.SoltaRel.oaButtonID.OA_BUTTONID_REC:
                        {
                            id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_REC;
                            keyCodeList.Clear();
                            keyCodeList.Add((int)System.Windows.Forms.Keys.Add);
                            type = interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_SHORTCUT;
                            ProfileKeyboardFunctionShortcut function2 = new ProfileKeyboardFunctionShortcut();
                            function = function2;
                            function2.modifierKeys = 0;
                            function2.keyCodeList = new List<int>(keyCodeList);
                            function2.outputType = (int)interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_DOUBLE;
                            break;
                        }
                    case interop.SoltaRel.oaButtonID.OA_BUTTONID_STOP:
                        {
                            id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_STOP;
                            break;
                        }
                    case interop.SoltaRel.oaButtonID.OA_BUTTONID_PLAY:
                        {
                            id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_PLAY;
                            break;
                        }
                    case interop.SoltaRel.oaButtonID.OA_BUTTONID_REV:
                        {
                            id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_REV;
                            break;
                        }
                    // The INDEX wheel sends Left with modifierKeys 3, while the INDEX button entry
                    // uses D with the same modifier value.
                    case interop.SoltaRel.oaButtonID.OA_BUTTONID_INDEX:
                        {
                            id = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_INDEX;
                            keyCodeList.Clear();
                            keyCodeList.Add((int)System.Windows.Forms.Keys.Left);
                            type = interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_SHORTCUT;
                            ProfileKeyboardFunctionShortcut function2 = new ProfileKeyboardFunctionShortcut();
                            function = function2;
                            function2.modifierKeys = 3;
                            function2.keyCodeList = new List<int>(keyCodeList);
                            function2.outputType = (int)interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG;
                            break;
                        }
                    // REW, FF and ERASE change nothing. For example, the REW wheel entry keeps
                    // OA_FUNCTIONID_REW from the first switch, together with a disabled keyboard
                    // function.
                    case interop.SoltaRel.oaButtonID.OA_BUTTONID_REW:
                        {
                            break;
                        }
                    case interop.SoltaRel.oaButtonID.OA_BUTTONID_FF:
                        {
                            break;
                        }
                    case interop.SoltaRel.oaButtonID.OA_BUTTONID_ERASE:
                        {
                            break;
                        }
                    }
                    // The wheel entry shares the button's id and differs in its type. Its function
                    // and keyboard fields come from this second switch.
                    deviceButton = new ProfileDeviceButton();
                    deviceButton.id = (int)buttonId;
                    deviceButton.type = (int)interop.SoltaRel.oaButtonWheelType.OA_BUTTONWHEEL_TYPE_WHEEL;
                    deviceButton.function = (int)id;
                    deviceButton.keyboard.type = (int)type;
                    deviceButton.keyboard.function = function;
                    deviceButtons.deviceButtons.Add(deviceButton);
                }
            }

            // Adds a template with an empty target to both generations, and AddNewTemplate saves
            // the whole profile to profile.filePath.
            AddNewTemplate("");
        }

        /// <summary>
        /// Returns the executable path registered for the given extension, or an empty string when
        /// Windows reports none.
        /// </summary>
        string GetAssociatedExecutable(string strExt)
        {
            string strMethodName = string.Format("({0}:{1})", className, MethodInfo.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strMethodName);

            string exe = string.Empty;
            uint exeSize = 0;
            // The first AssocQueryString call passes a null buffer, so it only writes the needed
            // length, in characters, into exeSize.
            Win32API.AssocQueryString(Win32API.AssocF.Init_IgnoreUnknown, Win32API.AssocStr.Executable, strExt, null, null, ref exeSize);
            // Zero length means no association was found. Callers such as CheckProfile treat the
            // empty result as "not installed".
            if (exeSize == 0)
            {
                DebugLog.TraceDbg(string.Format("{0} Not found", strMethodName));
                return exe;
            }
            // The buffer is sized from the length reported by the first call, so the second call
            // can write the whole path into it.
            StringBuilder buffer = new StringBuilder((int)exeSize);
            // Same flags and extension as the first call. This time the path is written into the
            // buffer.
            Win32API.AssocQueryString(Win32API.AssocF.Init_IgnoreUnknown, Win32API.AssocStr.Executable, strExt, null, buffer, ref exeSize);
            exe = buffer.ToString();

            return exe;
        }

        // Public Methods
        public void Initialize()
        {
            // Must run before InitProfile and before the version and directory properties are
            // read, because it fills all of their backing fields.
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodInfo.GetCurrentMethod().Name));

            // OSの情報
            this.osVersion = Environment.OSVersion;
            // Applicationのバージョン情報
            this.fileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);

            // この作業ディレクトリ
            this.applicationDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            // The result is the roaming application data folder, then DIRNAME_APPDATA_COMPANY,
            // then the product name from the assembly's version info.
            this.applicationDir = Path.Combine(this.applicationDir, this.DIRNAME_APPDATA_COMPANY);
            this.applicationDir = Path.Combine(this.applicationDir, this.fileVersionInfo.ProductName);
            if (!System.IO.Directory.Exists(this.applicationDir))
            {
                // CreateDirectory also creates missing parent folders, so a single call builds the
                // whole chain.
                System.IO.Directory.CreateDirectory(this.applicationDir);
            }

            // Same two-level layout as applicationDir, but under the user's temp path.
            this.temporaryDir = Path.GetTempPath();
            this.temporaryDir = Path.Combine(this.temporaryDir, this.DIRNAME_APPDATA_COMPANY);
            this.temporaryDir = Path.Combine(this.temporaryDir, this.fileVersionInfo.ProductName);
            if (!System.IO.Directory.Exists(this.temporaryDir))
            {
                System.IO.Directory.CreateDirectory(this.temporaryDir);
            }

            // 設定ファイル
            string preferenceFilePath = Path.Combine(this.applicationDir, this.FILENAME_PREFERENCE);
            // The path is set before the existence check, so SavePreference in Release has a
            // target even on first launch.
            this.preference.filePath = preferenceFilePath;
            if (!File.Exists(preferenceFilePath))
            {
                // With no preference file, loading is skipped and the preference keeps its
                // constructor defaults until it is first saved.
                this.bFirstLaunch = true;
                return;
            }
            this.preference.LoadPreference();
        }

        /// <summary>
        /// Writes the profile first, unless in setup mode, and then the preference, both to the
        /// paths set earlier by Initialize and InitProfile.
        /// </summary>
        public void Release()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodInfo.GetCurrentMethod().Name));

            // GetInstance returns this same object, so this reads this.isSetupMode.
            if (!GetInstance().isSetupMode)
            {
                // プロファイル保存
                profile.SaveProfile(true, true, true);
            }

            // 環境設定保存
            this.preference.SavePreference();
        }

        /// <summary>
        /// Chooses the profile to use. A saved profile that passes IsCurrentVersion is kept as
        /// loaded. Otherwise a shipped file is copied over the user's profile path and loaded from
        /// there.
        /// </summary>
        public void InitProfile()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodInfo.GetCurrentMethod().Name));

            // Stays true when the profile file is missing or outdated, and both of those cases
            // lead to the replacement branch.
            bool bDefault = true;
            string profileFilePath = Path.Combine(this.applicationDir, this.FILENAME_PROFILE);
            if (File.Exists(profileFilePath))
            {
                // プロファイルの最新化チェック
                this.profile.filePath = profileFilePath;
                // The file must be loaded before IsCurrentVersion can be checked, so an outdated
                // profile is loaded once here and then thrown away below.
                this.profile.LoadProfile(false);
                if (this.profile.IsCurrentVersion())
                {
                    bDefault = false;
                }
            }
            bool bCustom = false;
            if (bDefault)
            {
                // Discards whatever the outdated load put into the old object before the shipped
                // file is copied and loaded.
                this.profile = new Profile();
                string shippedProfilePath = Application.StartupPath;
                shippedProfilePath = Path.Combine(shippedProfilePath, this.DIRNAME_PROFILE);
                shippedProfilePath = Path.Combine(shippedProfilePath, this.FILENAME_CUSTOMCONFIG);
                // The shipped custom configuration is used whenever it exists, and the default
                // profile is consulted only without it.
                if (File.Exists(shippedProfilePath))
                {
                    try
                    {
                        // The overwrite flag replaces an outdated user profile. If the copy throws
                        // an IOException, it is only logged, and the load below reads whatever
                        // file is at the profile path.
                        File.Copy(shippedProfilePath, profileFilePath, true);
                    }
                    catch (IOException e)
                    {
                        DebugLog.TraceErr(e.Message);
                    }
                    // Set even when the copy failed, so customConfig is still marked after the
                    // load.
                    bCustom = true;
                }
                else
                {
                    // デフォルトプロファイルをコピー
                    shippedProfilePath = Application.StartupPath;
                    shippedProfilePath = Path.Combine(shippedProfilePath, this.DIRNAME_PROFILE);
                    shippedProfilePath = Path.Combine(shippedProfilePath, this.FILENAME_DEFAULTPROFILE);
                    if (File.Exists(shippedProfilePath))
                    {
                        try
                        {
                            File.Copy(shippedProfilePath, profileFilePath, true);
                        }
                        catch (IOException e)
                        {
                            DebugLog.TraceErr(e.Message);
                        }
                    }
                    else
                    {
                        // With no shipped file at all, the method returns early. profile stays the
                        // new Profile created above, and its filePath is not set here.
                        Log.GetInstance().AddLogInfo("Initialize error", "DefaultProfile is not found");
                        return;
                    }
                }

                // デフォルトプロファイル設定
                this.profile.filePath = profileFilePath;
                this.profile.LoadProfile(false);
                if (bCustom)
                {
                    // Set after LoadProfile, so this value wins over whatever the load assigned.
                    this.profile.customConfig = true;
                }
            }
        }

        /// <summary>
        /// Brings the default target's templates in line with this machine. For each generation
        /// that has one, it stores the executable associated with .ppt as the target, or removes
        /// the template when there is no association.
        /// </summary>
        public void CheckProfile()
        {
            // Queried once and reused for both generations. An empty string means no association
            // was found.
            string strExe = GetAssociatedExecutable(".ppt");
            ProfileTemplateApplication templateApplication = this.profile.appCtrlConfiguration.GetTemplateApplication(this.DEFAULTTARGET_POWERPNT, (int)RecMicConstant.DeviceGeneration.Generation_1);
            if (templateApplication != null)
            {
                if (0 < strExe.Length)
                {
                    // Only the target is changed here, and this method does not save the profile.
                    // The change reaches disk through a later SaveProfile or Release.
                    templateApplication.target = strExe;
                }
                else
                {
                    // DeleteTemplate removes the first matching target from both generation lists
                    // and saves the profile straight away.
                    DeleteTemplate(this.DEFAULTTARGET_POWERPNT);
                }
            }
            templateApplication = this.profile.appCtrlConfiguration.GetTemplateApplication(this.DEFAULTTARGET_POWERPNT, (int)RecMicConstant.DeviceGeneration.Generation_2);
            if (templateApplication != null)
            {
                if (0 < strExe.Length)
                {
                    templateApplication.target = strExe;
                }
                else
                {
                    DeleteTemplate(this.DEFAULTTARGET_POWERPNT);
                }
            }
        }

        /// <summary>
        /// Appends one template for the target to each generation, with one button entry per button
        /// and shortcut variant, plus motion entries for generation 2. The profile is then saved.
        /// No check is made for an existing template with the same target.
        /// </summary>
        public void AddNewTemplate(string target)
        {
            string strMethodName = string.Format("({0}:{1})", className, MethodInfo.GetCurrentMethod().Name);
            DebugLog.TraceDbg(string.Format("{0} target: {1}", strMethodName, target));

            // 録音機1
            // アプリケーション設定
            ProfileTemplateApplication templateApplication1 = new ProfileTemplateApplication();
            templateApplication1.enable = true;
            templateApplication1.target = target;
            // ボタン設定
            for (int i = 0; i < 3; i++)
            {
                // ショートカット種別
                bool shift = false;
                bool ctrl = false;
                if (i == 1) shift = true;
                if (i == 2) ctrl = true;

                // Each pass adds every generation-1 button, and a second WHEEL entry for each
                // slider. With 8 buttons and 2 sliders, that is 3 × 10 = 30 entries.
                foreach (var buttonId in RecMicConstant.GetInstance().GetButtonIdList(1))
                {
                    ProfileApplicationControlButton button = new ProfileApplicationControlButton();
                    button.type = (int)interop.SoltaRel.oaButtonWheelType.OA_BUTTONWHEEL_TYPE_BUTTON;
                    button.id = (int)buttonId;
                    button.shift = shift;
                    button.ctrl = ctrl;
                    templateApplication1.buttonList.Add(button);
                    if (RecMicConstant.GetInstance().IsSliderButton(buttonId))
                    {
                        button = new ProfileApplicationControlButton();
                        button.type = (int)interop.SoltaRel.oaButtonWheelType.OA_BUTTONWHEEL_TYPE_WHEEL;
                        button.id = (int)buttonId;
                        button.shift = shift;
                        button.ctrl = ctrl;
                        templateApplication1.buttonList.Add(button);
                    }
                }
            }
            // The template is attached to the profile only after its button list is complete.
            this.profile.appCtrlConfiguration.recMic1Configuraton.templateAppList.Add(templateApplication1);

            // 録音機2
            // アプリケーション設定
            ProfileTemplateApplication templateApplication2 = new ProfileTemplateApplication();
            templateApplication2.enable = true;
            templateApplication2.target = target;
            // ボタン設定
            for (int i = 0; i < 3; i++)
            {
                // ショートカット種別
                bool shift = false;
                bool ctrl = false;
                if (i == 1) shift = true;
                if (i == 2) ctrl = true;

                foreach (var buttonId in RecMicConstant.GetInstance().GetButtonIdList(2))
                {
                    ProfileApplicationControlButton button = new ProfileApplicationControlButton();
                    button.type = (int)interop.SoltaRel.oaButtonWheelType.OA_BUTTONWHEEL_TYPE_BUTTON;
                    button.id = (int)buttonId;
                    button.shift = shift;
                    button.ctrl = ctrl;
                    templateApplication2.buttonList.Add(button);
                    // Generation 2 also adds a WHEEL entry for INDEX, which matches the entries
                    // BuildDefaultProfile creates.
                    if (RecMicConstant.GetInstance().IsSliderButton(buttonId) || buttonId == interop.SoltaRel.oaButtonID.OA_BUTTONID_INDEX)
                    {
                        button = new ProfileApplicationControlButton();
                        button.type = (int)interop.SoltaRel.oaButtonWheelType.OA_BUTTONWHEEL_TYPE_WHEEL;
                        button.id = (int)buttonId;
                        button.shift = shift;
                        button.ctrl = ctrl;
                        templateApplication2.buttonList.Add(button);
                    }
                }
            }
            // Motion entries are added once per template and not once per shortcut variant. Each
            // carries only its event id.
            foreach (var motionEvent in RecMicConstant.GetInstance().GetMotionEventList())
            {
                ProfileApplicationControlMotion motion = new ProfileApplicationControlMotion();
                motion.id = (int)motionEvent;
                templateApplication2.motionList.Add(motion);
            }
            this.profile.appCtrlConfiguration.recMic2Configuraton.templateAppList.Add(templateApplication2);

            // Saves all three parts of the profile, so the new templates are on disk once this
            // returns.
            SaveProfile();
        }

        /// <summary>
        /// Removes the template whose target matches, ignoring case, from each generation list and
        /// then saves. A null target throws at the Length check.
        /// </summary>
        public void DeleteTemplate(string target)
        {
            string strMethodName = string.Format("({0}:{1})", className, MethodInfo.GetCurrentMethod().Name);
            DebugLog.TraceDbg(string.Format("{0} target: {1}", strMethodName, target));

            // An empty target returns before anything is saved, so the empty-target template added
            // by BuildDefaultProfile cannot be removed here.
            if (target.Length <= 0) return;

            {
                ProfileApplicationControlConfiguration appCtrlConfiguration = GetInstance().profile.appCtrlConfiguration;
                foreach (ProfileTemplateApplication templateApplication in appCtrlConfiguration.recMic1Configuraton.templateAppList)
                {
                    // string.Compare with ignoreCase true, so for example "powerpnt.exe" matches
                    // the default target name.
                    if (string.Compare(target, templateApplication.target, true) == 0)
                    {
                        appCtrlConfiguration.recMic1Configuraton.templateAppList.Remove(templateApplication);
                        // Only the first match is removed. The break also stops the foreach right
                        // after the list changes, because continuing to enumerate a modified List
                        // throws.
                        break;
                    }
                }
                foreach (ProfileTemplateApplication templateApplication in appCtrlConfiguration.recMic2Configuraton.templateAppList)
                {
                    if (string.Compare(target, templateApplication.target, true) == 0)
                    {
                        appCtrlConfiguration.recMic2Configuraton.templateAppList.Remove(templateApplication);
                        break;
                    }
                }
            }

            SaveProfile();
        }

        /// <summary>
        /// Reports whether a generation-1 template has this target, ignoring case. Generation-2
        /// templates are not searched.
        /// </summary>
        public bool ContainsTemplate(string target)
        {
            string strMethodName = string.Format("({0}:{1})", className, MethodInfo.GetCurrentMethod().Name);
            DebugLog.TraceDbg(string.Format("{0} target: {1}", strMethodName, target));

            // An empty target counts as already present, so this returns true without searching.
            if (target.Length <= 0) return true;

            bool bContains = false;
            {
                ProfileApplicationControlConfiguration appCtrlConfiguration = GetInstance().profile.appCtrlConfiguration;
                foreach (ProfileTemplateApplication templateApplication in appCtrlConfiguration.recMic1Configuraton.templateAppList)
                {
                    if (string.Compare(target, templateApplication.target, true) == 0)
                    {
                        bContains = true;
                        break;
                    }
                }
            }

            return bContains;
        }

        /// <summary>
        /// Writes the current profile to profile.filePath, with all three save flags set, as
        /// Release does.
        /// </summary>
        public void SaveProfile()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodInfo.GetCurrentMethod().Name));

            // プロファイル保存
            this.profile.SaveProfile(true, true, true);
        }

        // Properties
        public bool FirstLaunch
        {
            // True only when Initialize found no preference file.
            get
            {
                return this.bFirstLaunch;
            }
        }

        public int OSMajorVersion
        {
            get
            {
                // Taken from Environment.OSVersion during Initialize. For version 10.0, this
                // returns 10 and OSMinorVersion returns 0.
                return this.osVersion.Version.Major;
            }
        }

        public int OSMinorVersion
        {
            get
            {
                return this.osVersion.Version.Minor;
            }
        }

        public string ProductName
        {
            get
            {
                // The same product name forms the last folder level of both applicationDir and
                // temporaryDir.
                return this.fileVersionInfo.ProductName;
            }
        }

        public string FileVersion
        {
            get
            {
                return this.fileVersionInfo.FileVersion;
            }
        }

        public string Copyright
        {
            get
            {
                return this.fileVersionInfo.LegalCopyright;
            }
        }

        public string ApplicationDir
        {
            get
            {
                // Empty string until Initialize runs. After that it is the per-user folder, which
                // already exists on disk.
                return this.applicationDir;
            }
        }

        public string TemporaryDir
        {
            get
            {
                return this.temporaryDir;
            }
        }

        // Static Method
        public static ApplicationData GetInstance()
        {
            // Always the eager static instance, so all callers share one profile and one
            // preference.
            return ApplicationData.instance;
        }
    }
}
