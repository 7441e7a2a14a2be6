/*
 * Drives a settings page that edits the pointing-device part of a RecMic profile: the mouse-button
 * layout, click lock, trackball enable and speed, and the scroll functions on the FUNC_A, FUNC_B
 * and FUNC_C buttons. ResetRecMic must run first. It picks the generation-1 or generation-2
 * sections of the given profile, keeps references to their pointing-device and device-button
 * objects, and fills the controls from them while the ignore flag is set, so the change handlers
 * do not write back. After that, each control handler writes its change straight into those
 * referenced objects. Button-layout, trackball and scroll changes also raise an argument-less
 * event, and the host then reads MouseButtonsType or EnableScrollFunctions. ApplyEdit pushes a
 * delay value that is still held in the focused numeric box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace RecMicConfigurationTool
{
    public partial class PointingDevicePage : UserControl
    {
        #region private variable

        /// <summary>
        /// Prefix that goes into every debug log header with the current method name, e.g.
        /// "(PointingDevicePage:ResetRecMic)".
        /// </summary>
        static readonly string className = "PointingDevicePage";

        /// <summary>
        /// The profile last passed to ResetRecMic; the handlers work through the two section
        /// references below rather than through this field.
        /// </summary>
        Profile editProfile = null;
        /// <summary>
        /// Pointing-device section of editProfile for the current generation (recMic2Configuraton
        /// when Generation &gt;= 2, else recMic1Configuraton). The click-lock and trackball
        /// handlers write into it, and while it is still null, before ResetRecMic has run, they
        /// only log an error.
        /// </summary>
        ProfilePointingDevice editPointingDevice = null;
        /// <summary>
        /// Device-button section from the same generation-specific configuration; the mouse-button
        /// and scroll handlers rewrite entries of its deviceButtons list, matched by button id.
        /// </summary>
        ProfileDeviceButtons editProfileButtons = null;

        /// <summary>
        /// Set while ResetRecMic pushes profile values into the controls. Every handler returns at
        /// once when it is true, so loading a profile neither rewrites the profile nor raises
        /// change events. Any new handler that edits the profile needs the same check.
        /// </summary>
        bool ignore = false;

        #endregion
        #region private Control

        /// <summary>
        /// Lookup from slider position to sensitivity: index i of this list is the value stored
        /// when trkSpeed.Value == i. It is filled once in the Load handler.
        /// </summary>
        List<interop.SoltaRel.oaTrackBallSensitivity> trackBallSensitivitys = new List<interop.SoltaRel.oaTrackBallSensitivity>();

        /// <summary>
        /// Created in code rather than by the designer; the Load handler adds it to grpClickLock
        /// and sets its range, step and position there.
        /// </summary>
        CustomNumericUpDown numDelayTime = new CustomNumericUpDown();

        ToolTip tooltipCustomize = new ToolTip();
        ToolTip tooltipScrollFunctions = new ToolTip();
        #endregion

        /// <summary>
        /// Only builds the designer controls; localisation, radio-button wiring, the sensitivity
        /// table and the delay box are set up later in PointingDevicePage_Load.
        /// </summary>
        public PointingDevicePage()
        {
            InitializeComponent();
        }

        #region event

        /// <summary>
        /// Runs when the page is first loaded. Texts are localised before the delay box is placed,
        /// because the box is positioned from the label's bounds and an auto-sized label's width
        /// follows its text.
        /// </summary>
        private void PointingDevicePage_Load(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            LocalizeStrings();

            // イベント
            this.rdoRight.CheckedChanged += new EventHandler(rdoMouseButtons_CheckedChanged);
            // Like rdoRight, these buttons use the shared handler. It acts only on the
            // CheckedChanged of the button that became checked, so one selection change is
            // processed once, not twice.
            this.rdoLeft.CheckedChanged += new EventHandler(rdoMouseButtons_CheckedChanged);
            this.rdoDisable.CheckedChanged += new EventHandler(rdoMouseButtons_CheckedChanged);
            this.rdoCustomize.CheckedChanged += new EventHandler(rdoMouseButtons_CheckedChanged);

            // OA_TRACKBALL_SENSITIVITY
            Array sensitivitys = Enum.GetValues(typeof(interop.SoltaRel.oaTrackBallSensitivity));
            // Enum.GetValues returns the members sorted by underlying value, so the list, and with
            // it the slider from left to right, follows that order.
            for (int i = 0; i < sensitivitys.Length; i++)
            {
                interop.SoltaRel.oaTrackBallSensitivity sensitivity = (interop.SoltaRel.oaTrackBallSensitivity)Enum.ToObject(typeof(interop.SoltaRel.oaTrackBallSensitivity), sensitivitys.GetValue(i));
                trackBallSensitivitys.Add(sensitivity);
            }
            trkSpeed.Minimum = 0;
            // One slider step per enum member: with N members the slider runs 0..N-1, so
            // trkSpeed.Value is always a valid index into trackBallSensitivitys.
            trkSpeed.Maximum = sensitivitys.Length - 1;
            trkSpeed.TickFrequency = 1;
            trkSpeed.SmallChange = 1;
            trkSpeed.LargeChange = 1;

            // add control
            grpClickLock.Controls.Add(numDelayTime);

            // Range is 100 to 5000 in steps of 100, and Value and defaultValue both start at 500.
            // chkClickLock_CheckedChanged copies this Value into clickLock when click lock is
            // switched on.
            numDelayTime.type = CustomNumericUpDown.TYPE.ClickLockDelayTime;
            numDelayTime.Increment = 100;
            numDelayTime.Maximum = 5000;
            numDelayTime.Minimum = 100;
            numDelayTime.Value = 500;
            numDelayTime.defaultValue = 500;

            // Hooked after Value is set to 500 above, so that initial assignment does not reach
            // the handler.
            numDelayTime.ValueChanged += new EventHandler(numDelayTime_ValueChanged);

            // サイズ、位置の再計算
            Rectangle rectNumeric = numDelayTime.Bounds;
            Rectangle rectLabel = lblDelayTime.Bounds;

            // Places the box 30 pixels right of the label, vertically centred on it and then moved
            // 3 pixels down. Example: a label with Right 100, Top 54 and Height 15 and a box of
            // Height 23 give X = 130 and Y = 54 - (23 - 15) / 2 + 3 = 53. The halving is integer
            // division.
            numDelayTime.Location = new Point(
                rectLabel.Right + 30,
                (rectLabel.Top - ((rectNumeric.Height - rectLabel.Height) / 2)) + 3);

            // Width is fixed at 70; the box keeps the height it already has.
            numDelayTime.Size = new Size(70, rectNumeric.Height);

            // ツールチップ
            tooltipCustomize.SetToolTip(rdoCustomize, Localize.GetString("IDS_DC_ToolTip_MouseCustom"));
            // Tooltip texts come from Localize, like the control texts set in LocalizeStrings.
            tooltipScrollFunctions.SetToolTip(chkScrollFunctions, Localize.GetString("IDS_DC_ToolTip_ScrollFunction"));
        }

        /// <summary>
        /// Rebuilds the MOUSE_R and MOUSE_L entries of editProfileButtons from the chosen layout.
        /// Each entry gets a function ID and, on generation 2 or later, also a ProfileKeyboard
        /// describing the same action; generation-1 entries keep their keyboard value.
        /// </summary>
        private void rdoMouseButtons_CheckedChanged(object sender, System.EventArgs e)
        {
            string debugHeader = string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(debugHeader);

            if (ignore)
            {
                return;
            }

            // Checking one radio button unchecks the previous one, which raises CheckedChanged on
            // both; this keeps only the event from the newly checked button.
            if (!((RadioButton)sender).Checked)
            {
                return;
            }

            // Null until ResetRecMic has run; the generation checks below also need the current
            // RecMic from RecMicList.
            if (editProfileButtons == null)
            {
                DebugLog.TraceErr(string.Format("{0}, No editProfileButtons", debugHeader));
                return;
            }

            RecMic currentRecMic = RecMicList.GetInstance().CurrentRecMic;
            if (currentRecMic == null)
            {
                DebugLog.TraceErr(string.Format("{0}, no currentRecMic", debugHeader));
                return;
            }

            // Defaults used when the customize branch finds no MOUSE_R or MOUSE_L entry in the
            // RecMic's own profile.
            interop.SoltaRel.oaFunctionID rightButton = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_DISABLE;
            interop.SoltaRel.oaFunctionID leftButton = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_DISABLE;

            // V2
            ProfileKeyboard rightKeyboard = new ProfileKeyboard();
            // Fresh objects per button, so the two entries never share a ProfileKeyboard instance.
            ProfileKeyboard leftKeyboard = new ProfileKeyboard();

            // The right-handed layout maps the buttons crosswise by ID. The MOUSE_R button gets
            // the MOUSE_L function and a left-click event, and the MOUSE_L button gets the MOUSE_R
            // function and a right-click event. ResetRecMic reads exactly this pair back as
            // rdoRight, whether it compares type codes 1 and 2 or the MOUSE_L/MOUSE_R function
            // IDs.
            if (rdoRight.Checked)
            {
                // V2
                rightButton = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MOUSE_L;
                leftButton = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MOUSE_R;

                ProfileKeyboardFunctionMouse rightMouse = new ProfileKeyboardFunctionMouse();
                rightMouse.mouseEvent = (int)interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_LEFT;

                rightKeyboard.type = (int)interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_MOUSE;
                rightKeyboard.function = rightMouse;

                ProfileKeyboardFunctionMouse leftMouse = new ProfileKeyboardFunctionMouse();
                leftMouse.mouseEvent = (int)interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_RIGHT;

                leftKeyboard.type = (int)interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_MOUSE;
                leftKeyboard.function = leftMouse;

            }
            else if (rdoLeft.Checked)
            {
                // V2
                rightButton = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MOUSE_R;
                leftButton = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MOUSE_L;

                // The left-handed layout maps the buttons straight across: MOUSE_R gets MOUSE_R
                // and a right-click event, and MOUSE_L gets MOUSE_L and a left-click event.
                ProfileKeyboardFunctionMouse rightMouse = new ProfileKeyboardFunctionMouse();
                rightMouse.mouseEvent = (int)interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_RIGHT;

                rightKeyboard.type = (int)interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_MOUSE;
                rightKeyboard.function = rightMouse;

                ProfileKeyboardFunctionMouse leftMouse = new ProfileKeyboardFunctionMouse();
                leftMouse.mouseEvent = (int)interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_LEFT;

                leftKeyboard.type = (int)interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_MOUSE;
                leftKeyboard.function = leftMouse;

            }
            else if (rdoDisable.Checked)
            {
                // V2
                rightButton = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_DISABLE;
                leftButton = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_DISABLE;

                ProfileKeyboardFunctionDisable disable = new ProfileKeyboardFunctionDisable();

                rightKeyboard.type = (int)interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_DISABLE;
                rightKeyboard.function = disable;

                // A second instance, so the right and left keyboards do not point at the same
                // disable object.
                disable = new ProfileKeyboardFunctionDisable();
                leftKeyboard.type = (int)interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_DISABLE;
                leftKeyboard.function = disable;

            }
            else
            {
                // V2
                ProfileDeviceButtons deviceButtons;
                // Customize restores the mapping stored in the connected RecMic's own Profile, not
                // in editProfile, taken from the section for its generation.
                if (currentRecMic.Generation >= 2)
                {
                    deviceButtons = currentRecMic.Profile.deviceConfigurations.recMic2Configuraton.deviceButtons;
                }
                else
                {
                    deviceButtons = currentRecMic.Profile.deviceConfigurations.recMic1Configuraton.deviceButtons;
                }

                // Takes function and keyboard for MOUSE_R and MOUSE_L. A missing entry leaves the
                // DISABLE function and the empty ProfileKeyboard from above. Copy is called on the
                // objects made above, so the edited entries end up holding those objects rather
                // than the RecMic profile's own.
                foreach (ProfileDeviceButton deviceButton in deviceButtons.deviceButtons)
                {
                    if (deviceButton.id == (int)interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_R)
                    {
                        rightButton = (interop.SoltaRel.oaFunctionID)Enum.ToObject(typeof(interop.SoltaRel.oaFunctionID), deviceButton.function);
                        rightKeyboard.Copy(deviceButton.keyboard);
                    }
                    else if (deviceButton.id == (int)interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_L)
                    {
                        leftButton = (interop.SoltaRel.oaFunctionID)Enum.ToObject(typeof(interop.SoltaRel.oaFunctionID), deviceButton.function);
                        leftKeyboard.Copy(deviceButton.keyboard);
                    }
                }
            }

            // セット
            foreach (ProfileDeviceButton deviceButton in editProfileButtons.deviceButtons)
            {
                // Only entries whose id is MOUSE_R or MOUSE_L are touched; other buttons in the
                // list keep their settings.
                if (deviceButton.id == (int)interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_R)
                {
                    deviceButton.function = (int)rightButton;
                    // Keyboard objects are written only for generation 2 or later, matching
                    // ResetRecMic, which bases its choice on them only then and only in keyboard
                    // button mode.
                    if (currentRecMic.Generation >= 2)
                    {
                        deviceButton.keyboard = rightKeyboard;
                    }
                }
                else if (deviceButton.id == (int)interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_L)
                {
                    deviceButton.function = (int)leftButton;
                    if (currentRecMic.Generation >= 2)
                    {
                        deviceButton.keyboard = leftKeyboard;
                    }
                }
            }

            // The picture is refreshed here because the selection changed. ResetRecMic calls this
            // itself after loading, since this handler returns early while ignore is set.
            ResetMouseButtonsImage();

            // Raised only after the profile entries have been rewritten, so subscribers see the
            // new state; MouseButtonsType gives the selection.
            if (MouseButtonsChanged != null)
            {
                MouseButtonsChanged.Invoke();
            }
        }

        /// <summary>
        /// Click lock is stored as one integer: 0 means off, and a positive value is the delay
        /// taken from the numeric box. Example: with the box at 800, checking gives clickLock =
        /// 800, and unchecking writes 0, which ResetRecMic reads back as unchecked.
        /// </summary>
        private void chkClickLock_CheckedChanged(object sender, System.EventArgs e)
        {
            string debugHeader = string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(debugHeader);

            if (ignore)
            {
                return;
            }

            if (editPointingDevice == null)
            {
                DebugLog.TraceErr(string.Format("{0}, No editPointingDevice", debugHeader));
                return;
            }

            if (((CheckBox)sender).Checked)
            {
                editPointingDevice.clickLock = (int)numDelayTime.Value;
            }
            else
            {
                editPointingDevice.clickLock = 0;
            }

            // Enables or greys out the delay label and box to match the checkbox.
            ResetClickLockEnable();
        }

        /// <summary>
        /// Keeps clickLock in step with the box while it is edited; ApplyEdit also calls this
        /// directly.
        /// </summary>
        private void numDelayTime_ValueChanged(object sender, System.EventArgs e)
        {
            string debugHeader = string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(debugHeader);

            if (ignore)
            {
                return;
            }

            if (editPointingDevice == null)
            {
                DebugLog.TraceErr(string.Format("{0}, No editPointingDevice", debugHeader));
                return;
            }

            editPointingDevice.clickLock = (int)numDelayTime.Value;
        }

        /// <summary>
        /// Writes trackballEnable as an enable or disable state. When enabling, it also stores the
        /// speed for the current slider position, so a speed is saved even if the slider is never
        /// moved. Disabling leaves trackballSpeed as it was.
        /// </summary>
        private void chkTrackball_CheckedChanged(object sender, System.EventArgs e)
        {
            string debugHeader = string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(debugHeader);

            if (ignore)
            {
                return;
            }

            if (editPointingDevice == null)
            {
                DebugLog.TraceErr(string.Format("{0}, No editPointingDevice", debugHeader));
                return;
            }

            if (((CheckBox)sender).Checked)
            {
                editPointingDevice.trackballSpeed = (int)trackBallSensitivitys[trkSpeed.Value];
                editPointingDevice.trackballEnable = (int)interop.SoltaRel.oaFunctionState.OA_FUNCTIONSTATE_ENABLE;
            }
            else
            {
                editPointingDevice.trackballEnable = (int)interop.SoltaRel.oaFunctionState.OA_FUNCTIONSTATE_DISABLE;
            }

            // Updates the speed labels and slider before notifying subscribers.
            ResetTrackballEnable();

            if (EnableTrackballChanged != null)
            {
                EnableTrackballChanged.Invoke();
            }
        }

        /// <summary>
        /// The slider position is an index, and the stored value is the sensitivity member at that
        /// index; e.g. position 2 stores (int)trackBallSensitivitys[2].
        /// </summary>
        private void trkSpeed_ValueChanged(object sender, System.EventArgs e)
        {
            string debugHeader = string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(debugHeader);

            if (ignore)
            {
                return;
            }

            if (editPointingDevice == null)
            {
                DebugLog.TraceErr(string.Format("{0}, No editPointingDevice", debugHeader));
                return;
            }

            editPointingDevice.trackballSpeed = (int)trackBallSensitivitys[trkSpeed.Value];
        }

        /// <summary>
        /// Switches FUNC_A, FUNC_B and FUNC_C together, either to scroll up, scroll down and mouse
        /// wheel, or back to the FUNC_A, FUNC_B and FUNC_C function IDs. As with the mouse buttons,
        /// function IDs are always written and keyboard objects only for generation 2 or later.
        /// </summary>
        private void chkScrollFunctions_CheckedChanged(object sender, EventArgs e)
        {
            string debugHeader = string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(debugHeader);

            if (ignore)
            {
                return;
            }

            if (editProfileButtons == null)
            {
                DebugLog.TraceErr(string.Format("{0}, No editProfileButtons", debugHeader));
                return;
            }

            RecMic currentRecMic = RecMicList.GetInstance().CurrentRecMic;
            if (currentRecMic == null)
            {
                DebugLog.TraceErr(string.Format("{0}, no currentRecMic", debugHeader));
                return;
            }

            // The initial values equal those of the unchecked branch; both branches assign all
            // three again.
            interop.SoltaRel.oaFunctionID up = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_A;
            interop.SoltaRel.oaFunctionID down = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_B;
            interop.SoltaRel.oaFunctionID wheel = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_C;

            ProfileKeyboard upKeyboard = new ProfileKeyboard();
            ProfileKeyboard downKeyboard = new ProfileKeyboard();
            ProfileKeyboard wheelKeyboard = new ProfileKeyboard();

            // When checked, each button becomes a mouse-type keyboard function: FUNC_A scroll up,
            // FUNC_B scroll down, FUNC_C the middle-button event. ResetRecMic recognises this as
            // the checked state in keyboard mode when the operation type is CustomMode.
            if (chkScrollFunctions.Checked)
            {
                up = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_SCROLLUP;
                down = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_SCROLLDOWN;
                wheel = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MOUSE_WHEEL;

                ProfileKeyboardFunctionMouse upMouse = new ProfileKeyboardFunctionMouse();
                upMouse.mouseEvent = (int)interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_SCROLLUP;

                upKeyboard.type = (int)interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_MOUSE;
                upKeyboard.function = upMouse;

                ProfileKeyboardFunctionMouse downMouse = new ProfileKeyboardFunctionMouse();
                downMouse.mouseEvent = (int)interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_SCROLLDOWN;

                downKeyboard.type = (int)interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_MOUSE;
                downKeyboard.function = downMouse;

                ProfileKeyboardFunctionMouse wheelMouse = new ProfileKeyboardFunctionMouse();
                wheelMouse.mouseEvent = (int)interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_MIDDLE;

                wheelKeyboard.type = (int)interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_MOUSE;
                wheelKeyboard.function = wheelMouse;

            }
            else
            {
                // When unchecked, each button gets a shortcut with LONG output instead. FUNC_A
                // gets Left Alt alone with no key codes, FUNC_B gets Left Alt plus Left Shift with
                // the T key, and FUNC_C gets Left Shift alone.
                up = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_A;
                down = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_B;
                wheel = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_C;

                // Alt+F の場合はAltの押下状態を解除する
                List<int> keyCodeList = new List<int>();

                keyCodeList.Clear();

                ProfileKeyboardFunctionShortcut upShortcut = new ProfileKeyboardFunctionShortcut();
                upShortcut.modifierKeys = (int)interop.SoltaRel.oaModifierKey.OA_MODIFIER_KEY_LEFT_ALT;
                // The shortcut takes its own copy of the list, so the Clear and Add calls for the
                // next button do not change it.
                upShortcut.keyCodeList = new List<int>(keyCodeList);
                upShortcut.outputType = (int)interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG;

                upKeyboard.type = (int)interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_SHORTCUT;
                upKeyboard.function = upShortcut;
                keyCodeList.Clear();

                // 元のキーの押下状態が不明なため、Shift+T を使用する
                keyCodeList.Add((int)Keys.T);  // "T"

                // modifierKeys combines both modifier flags with a bitwise OR before the cast to
                // int.
                ProfileKeyboardFunctionShortcut downShortcut = new ProfileKeyboardFunctionShortcut();
                downShortcut.modifierKeys = (int)(interop.SoltaRel.oaModifierKey.OA_MODIFIER_KEY_LEFT_ALT |
                                                  interop.SoltaRel.oaModifierKey.OA_MODIFIER_KEY_LEFT_SHIFT);
                downShortcut.keyCodeList = new List<int>(keyCodeList);
                downShortcut.outputType = (int)interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG;

                downKeyboard.type = (int)interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_SHORTCUT;
                downKeyboard.function = downShortcut;
                keyCodeList.Clear();

                // Shiftの場合はShiftの押下状態を解除する
                ProfileKeyboardFunctionShortcut wheelShortcut = new ProfileKeyboardFunctionShortcut();
                wheelShortcut.modifierKeys = (int)interop.SoltaRel.oaModifierKey.OA_MODIFIER_KEY_LEFT_SHIFT;
                wheelShortcut.keyCodeList = new List<int>(keyCodeList);
                wheelShortcut.outputType = (int)interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG;

                wheelKeyboard.type = (int)interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_SHORTCUT;
                wheelKeyboard.function = wheelShortcut;
            }

            // セット
            foreach (ProfileDeviceButton deviceButton in editProfileButtons.deviceButtons)
            {
                // These are separate ifs rather than else-ifs; each entry has one id, so at most
                // one of them matches.
                if (deviceButton.id == (int)interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_A)
                {
                    deviceButton.function = (int)up;
                    if (currentRecMic.Generation >= 2)
                    {
                        deviceButton.keyboard = upKeyboard;
                    }
                }

                if (deviceButton.id == (int)interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_B)
                {
                    deviceButton.function = (int)down;
                    if (currentRecMic.Generation >= 2)
                    {
                        deviceButton.keyboard = downKeyboard;
                    }
                }
                if (deviceButton.id == (int)interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_C)
                {
                    deviceButton.function = (int)wheel;
                    if (currentRecMic.Generation >= 2)
                    {
                        deviceButton.keyboard = wheelKeyboard;
                    }
                }
            }

            // The event carries no arguments; subscribers read EnableScrollFunctions for the new
            // state.
            if (ScrollFunctionsChanged != null)
            {
                ScrollFunctionsChanged.Invoke();
            }
        }

        #endregion
        #region Method
        /// <summary>
        /// Sets every visible text from Localize; the delay label joins two strings with a space.
        /// </summary>
        private void LocalizeStrings()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            this.grpMouseButtons.Text = Localize.GetString("IDS_DC_Mouse_Group");
            this.rdoRight.Text = Localize.GetString("IDS_DC_Mouse_RightStyle");
            this.rdoLeft.Text = Localize.GetString("IDS_DC_Mouse_LeftStyle");
            this.rdoDisable.Text = Localize.GetString("IDS_DC_Mouse_Disabled");
            this.rdoCustomize.Text = Localize.GetString("IDS_DC_Mouse_Custom");
            this.grpClickLock.Text = Localize.GetString("IDS_DC_ClickLock_Group");
            this.chkClickLock.Text = Localize.GetString("IDS_DC_ClickLock_Check");
            this.lblDelayTime.Text = Localize.GetString("IDS_DC_ClickLock_Delay") + " " + Localize.GetString("IDS_DC_ClickLock_Seconds");
            this.grpTrackball.Text = Localize.GetString("IDS_DC_TrackBall_Group");
            this.chkTrackball.Text = Localize.GetString("IDS_DC_TrackBall_Check");
            this.lblSpeed.Text = Localize.GetString("IDS_DC_TrackBall_Speed");
            this.lblSlow.Text = Localize.GetString("IDS_DC_TrackBall_Slow");
            this.lblFast.Text = Localize.GetString("IDS_DC_TrackBall_Fast");
            this.grpScrollFunctions.Text = Localize.GetString("IDS_DC_ScrollFunction_Group");
            this.chkScrollFunctions.Text = Localize.GetString("IDS_DC_ScrollFunction_Check");
        }

        /// <summary>
        /// Picks the picture from the radio state: right-handed, left-handed, or the customize
        /// picture for Disable, Customize, or no selection. If the chosen resource is null, the
        /// current image stays.
        /// </summary>
        private void ResetMouseButtonsImage()
        {
            Image buttonImage = null;
            if (rdoRight.Checked)
            {
                buttonImage = Properties.Resources.MB_RightHanded;
            }
            else if (rdoLeft.Checked)
            {
                buttonImage = Properties.Resources.MB_LeftHanded;
            }
            else
            {
                buttonImage = Properties.Resources.MB_Customize;
            }
            if (buttonImage != null)
            {
                pctMouseButtons.Image = buttonImage;
            }
        }

        /// <summary>
        /// The delay label and box follow chkClickLock.Checked.
        /// </summary>
        private void ResetClickLockEnable()
        {
            bool enable = false;
            if (chkClickLock.Checked)
            {
                enable = true;
            }
            lblDelayTime.Enabled = enable;
            numDelayTime.Enabled = enable;

        }

        /// <summary>
        /// The speed labels and slider follow chkTrackball.Checked.
        /// </summary>
        private void ResetTrackballEnable()
        {
            bool enable = false;
            if (chkTrackball.Checked)
            {
                enable = true;
            }
            lblSpeed.Enabled = enable;
            lblSlow.Enabled = enable;
            lblFast.Enabled = enable;
            trkSpeed.Enabled = enable;

        }

        /// <summary>
        /// Binds the page to editProfile and loads the controls from it; it must run before the
        /// handlers can edit anything. With no current RecMic nothing changes. When the RecMic
        /// reports no mouse, the section references are updated but the controls keep their old
        /// state.
        /// </summary>
        public void ResetRecMic(ref Profile editProfile)
        {
            string debugHeader = string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(debugHeader);

            RecMic currentRecMic = RecMicList.GetInstance().CurrentRecMic;
            if (currentRecMic == null)
            {
                DebugLog.TraceErr(string.Format("{0}, no currentRecMic", debugHeader));
                return;
            }

            // Stores the sections chosen by the current RecMic's generation; later handlers write
            // into these.
            this.editProfile = editProfile;
            if (currentRecMic.Generation >= 2)
            {
                editPointingDevice = editProfile.deviceConfigurations.recMic2Configuraton.pointingDevice;
                editProfileButtons = editProfile.deviceConfigurations.recMic2Configuraton.deviceButtons;
            }
            else
            {
                editPointingDevice = editProfile.deviceConfigurations.recMic1Configuraton.pointingDevice;
                editProfileButtons = editProfile.deviceConfigurations.recMic1Configuraton.deviceButtons;
            }

            if (!currentRecMic.mouseAvailable)
            {
                DebugLog.TraceErr(string.Format("{0}, Not mouseAvailable", debugHeader));
                return;
            }

            // One pass gathers two descriptions of each mouse button: the function ID, and a type
            // code from its keyboard entry. The code is 1 for a left-click mouse event, 2 for a
            // right-click event, 3 for disable, and 0 for anything else or a missing entry.
            interop.SoltaRel.oaFunctionID rightButton = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_DISABLE;
            interop.SoltaRel.oaFunctionID leftButton = interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_DISABLE;
            int rightType = 0;
            int leftType = 0;

            foreach (ProfileDeviceButton deviceButton in editProfileButtons.deviceButtons)
            {
                if (deviceButton.id == (int)interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_R)
                {
                    rightButton = (interop.SoltaRel.oaFunctionID)Enum.ToObject(typeof(interop.SoltaRel.oaFunctionID), deviceButton.function);

                    // V2
                    if (deviceButton.keyboard.type == (int)interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_MOUSE)
                    {
                        // The cast relies on a MOUSE-type keyboard holding a
                        // ProfileKeyboardFunctionMouse, which is how the handlers on this page
                        // build it.
                        ProfileKeyboardFunctionMouse mouse = (ProfileKeyboardFunctionMouse)deviceButton.keyboard.function;
                        if (mouse.mouseEvent == (int)interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_LEFT)
                        {
                            rightType = 1;
                        }
                        if (mouse.mouseEvent == (int)interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_RIGHT)
                        {
                            rightType = 2;
                        }
                    }
                    if (deviceButton.keyboard.type == (int)interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_DISABLE)
                    {
                        rightType = 3;
                    }
                }
                else if (deviceButton.id == (int)interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_L)
                {
                    leftButton = (interop.SoltaRel.oaFunctionID)Enum.ToObject(typeof(interop.SoltaRel.oaFunctionID), deviceButton.function);

                    // V2
                    if (deviceButton.keyboard.type == (int)interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_MOUSE)
                    {
                        ProfileKeyboardFunctionMouse mouse = (ProfileKeyboardFunctionMouse)deviceButton.keyboard.function;
                        if (mouse.mouseEvent == (int)interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_LEFT)
                        {
                            leftType = 1;
                        }
                        if (mouse.mouseEvent == (int)interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_RIGHT)
                        {
                            leftType = 2;
                        }
                    }
                    if (deviceButton.keyboard.type == (int)interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_DISABLE)
                    {
                        leftType = 3;
                    }
                }
            }

            // ignore stays set while the radio buttons are checked, so
            // rdoMouseButtons_CheckedChanged does not rewrite the buttons just read.
            ignore = true;
            // Generation 2 in keyboard button mode decides from the type codes; every other case
            // decides from the function IDs. Example: MOUSE_R with a left-click event (1) and
            // MOUSE_L with a right-click event (2) select right-handed, while any unlisted mix,
            // such as 1 and 1, selects Customize.
            if (currentRecMic.Generation >= 2 && editProfileButtons.buttonMode == (int)interop.SoltaRel.oaRmButtonMode.OA_BUTTONMODE_KEYBOARD)
            {
                if (rightType == 1 && leftType == 2) // mouse and mouse
                {
                    this.rdoRight.Checked = true;
                }
                else if (rightType == 2 && leftType == 1)  // mouse and mouse
                {
                    this.rdoLeft.Checked = true;
                }
                else if (rightType == 3 && leftType == 3) // disable and disable
                {
                    this.rdoDisable.Checked = true;
                }
                else
                {
                    this.rdoCustomize.Checked = true;
                }
            }
            else
            {
                if (rightButton == interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MOUSE_L && leftButton == interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MOUSE_R) // mouse and subMouse
                {
                    this.rdoRight.Checked = true;
                }
                else if (rightButton == interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MOUSE_R && leftButton == interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MOUSE_L) // subMouse and mouse
                {
                    this.rdoLeft.Checked = true;
                }
                else if (rightButton == interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_DISABLE && leftButton == interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_DISABLE) // disable and disable
                {
                    this.rdoDisable.Checked = true;
                }
                else
                {
                    this.rdoCustomize.Checked = true;
                }
            }

            ignore = false;

            // Called here because the handler that would refresh the picture returned early under
            // ignore.
            ResetMouseButtonsImage();

            // A value of 0 or less means off. Value is set before the checkbox, so the box already
            // shows the stored delay when it becomes enabled.
            ignore = true;
            if (editPointingDevice.clickLock <= 0)
            {
                this.chkClickLock.Checked = false;
            }
            else
            {
                numDelayTime.Value = editPointingDevice.clickLock;
                this.chkClickLock.Checked = true;
            }
            ignore = false;

            ResetClickLockEnable();

            // Any trackballEnable other than DISABLE counts as on; the loop finds the slider
            // position whose sensitivity equals the stored trackballSpeed.
            ignore = true;
            if (editPointingDevice.trackballEnable == (int)interop.SoltaRel.oaFunctionState.OA_FUNCTIONSTATE_DISABLE)
            {
                this.chkTrackball.Checked = false;
            }
            else
            {
                int i = 0;
                for (i = 0; i < trackBallSensitivitys.Count; i++)
                {
                    if (editPointingDevice.trackballSpeed == (int)trackBallSensitivitys[i])
                    {
                        break;
                    }
                }
                trkSpeed.Value = i;
                this.chkTrackball.Checked = true;
            }
            ignore = false;
            ResetTrackballEnable();

            // Scroll functions are offered only for generation 2 or later; for older devices the
            // group is hidden and the box is unchecked.
            if (currentRecMic.Generation >= 2)
            {
                chkScrollFunctions.Visible = true;
                grpScrollFunctions.Visible = true;

                bool up = false;
                bool down = false;
                bool wheel = false;

                // In event mode a button counts when its function ID is the scroll or wheel ID. In
                // keyboard mode it counts only when the operation type is CustomMode and its
                // keyboard is a mouse function with the scroll-up, scroll-down or middle event.
                // The && order makes the cast run only for mouse-type keyboards.
                foreach (ProfileDeviceButton deviceButton in editProfileButtons.deviceButtons)
                {
                    if (deviceButton.id == (int)interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_A)
                    {
                        if (editProfileButtons.buttonMode == (int)interop.SoltaRel.oaRmButtonMode.OA_BUTTONMODE_EVENT)
                        {
                            if ((interop.SoltaRel.oaFunctionID)Enum.ToObject(typeof(interop.SoltaRel.oaFunctionID), deviceButton.function) == interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_SCROLLUP)
                            {
                                up = true;
                            }
                        }
                        else if (editProfileButtons.buttonMode == (int)interop.SoltaRel.oaRmButtonMode.OA_BUTTONMODE_KEYBOARD)
                        {
                            if (editProfileButtons.keyboardOperationType == (int)RecMic.KeyboardOperationType.CustomMode &&
                                deviceButton.keyboard.type == (int)interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_MOUSE &&
                                ((ProfileKeyboardFunctionMouse)(deviceButton.keyboard.function)).mouseEvent == (int)interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_SCROLLUP)
                            {
                                up = true;
                            }
                        }
                    }
                    if (deviceButton.id == (int)interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_B)
                    {
                        if (editProfileButtons.buttonMode == (int)interop.SoltaRel.oaRmButtonMode.OA_BUTTONMODE_EVENT)
                        {
                            if ((interop.SoltaRel.oaFunctionID)Enum.ToObject(typeof(interop.SoltaRel.oaFunctionID), deviceButton.function) == interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_SCROLLDOWN)
                            {
                                down = true;
                            }
                        }
                        else if (editProfileButtons.buttonMode == (int)interop.SoltaRel.oaRmButtonMode.OA_BUTTONMODE_KEYBOARD)
                        {
                            if (editProfileButtons.keyboardOperationType == (int)RecMic.KeyboardOperationType.CustomMode &&
                                deviceButton.keyboard.type == (int)interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_MOUSE &&
                                ((ProfileKeyboardFunctionMouse)(deviceButton.keyboard.function)).mouseEvent == (int)interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_SCROLLDOWN)
                            {
                                down = true;
                            }
                        }
                    }
                    if (deviceButton.id == (int)interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_C)
                    {
                        if (editProfileButtons.buttonMode == (int)interop.SoltaRel.oaRmButtonMode.OA_BUTTONMODE_EVENT)
                        {
                            if ((interop.SoltaRel.oaFunctionID)Enum.ToObject(typeof(interop.SoltaRel.oaFunctionID), deviceButton.function) == interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MOUSE_WHEEL)
                            {
                                wheel = true;
                            }
                        }
                        else if (editProfileButtons.buttonMode == (int)interop.SoltaRel.oaRmButtonMode.OA_BUTTONMODE_KEYBOARD)
                        {
                            if (editProfileButtons.keyboardOperationType == (int)RecMic.KeyboardOperationType.CustomMode &&
                                deviceButton.keyboard.type == (int)interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_MOUSE &&
                                ((ProfileKeyboardFunctionMouse)(deviceButton.keyboard.function)).mouseEvent == (int)interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_MIDDLE)
                            {
                                wheel = true;
                            }
                        }
                    }
                }

                ignore = true;
                // All three buttons must match; e.g. if scroll up and down are set but FUNC_C has
                // another function, the box stays unchecked.
                if (up && down && wheel)
                {
                    chkScrollFunctions.Checked = true;
                }
                else
                {
                    chkScrollFunctions.Checked = false;
                }
                ignore = false;
            }
            else
            {
                chkScrollFunctions.Checked = false;
                chkScrollFunctions.Visible = false;
                grpScrollFunctions.Visible = false;
            }

            // In setup mode every editing control on the page is disabled after loading.
            if (ApplicationData.GetInstance().isSetupMode)
            {
                this.rdoRight.Enabled = false;
                this.rdoLeft.Enabled = false;
                this.rdoDisable.Enabled = false;
                this.rdoCustomize.Enabled = false;
                this.chkClickLock.Enabled = false;
                numDelayTime.Enabled = false;
                this.chkTrackball.Enabled = false;
                trkSpeed.Enabled = false;
                chkScrollFunctions.Enabled = false;
            }
        }

        /// <summary>
        /// When the delay box still has focus, pushes its Value into clickLock, covering a value
        /// typed in but not yet reported through ValueChanged. It goes through the handler, so the
        /// ignore and null checks still apply.
        /// </summary>
        public void ApplyEdit()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            if (numDelayTime.Focused)
            {
                numDelayTime_ValueChanged(numDelayTime, new EventArgs());
            }
        }

        #endregion

        #region event

        /// <summary>
        /// Selection kinds reported by MouseButtonsType; Button and Count are declared, but that
        /// getter never returns them.
        /// </summary>
        public enum MOUSEBUTTONS_TYPE
        {
            Right,      // 右手用
            Left,       // 左手用
            Disable,    // 無効
            Button,     // ボタン
            Customize,  // カスタマイズ

            Count,
        }

        /// <summary>
        /// Reads the radio buttons in order, and the first checked one wins; with none checked it
        /// reports Right.
        /// </summary>
        public MOUSEBUTTONS_TYPE MouseButtonsType
        {
            get
            {
                MOUSEBUTTONS_TYPE type = MOUSEBUTTONS_TYPE.Right;
                if (this.rdoRight.Checked)
                {
                    type = MOUSEBUTTONS_TYPE.Right;
                }
                else if (this.rdoLeft.Checked)
                {
                    type = MOUSEBUTTONS_TYPE.Left;
                }
                else if (this.rdoDisable.Checked)
                {
                    type = MOUSEBUTTONS_TYPE.Disable;
                }
                else if (this.rdoCustomize.Checked)
                {
                    type = MOUSEBUTTONS_TYPE.Customize;
                }

                return type;
            }
        }

        /// <summary>
        /// True when the scroll-functions box is checked; ResetRecMic keeps it false for
        /// generation-1 devices.
        /// </summary>
        public bool EnableScrollFunctions
        {
            get
            {
                return chkScrollFunctions.Checked;
            }
        }

        /// <summary>
        /// The three events carry no arguments; handlers query the page's properties for the
        /// current state.
        /// </summary>
        public delegate void PointingDevicePage_MouseButtonsChangedEventHandler();
        public event PointingDevicePage_MouseButtonsChangedEventHandler MouseButtonsChanged;

        public delegate void EnableTrackballChangedEventHandler();
        public event EnableTrackballChangedEventHandler EnableTrackballChanged;

        public delegate void ScrollFunctionsChangedEventHandler();
        public event ScrollFunctionsChangedEventHandler ScrollFunctionsChanged;
        #endregion
    }
}
