/*
 * Shows a device's buttons as rows in a two-column list of button name and assigned function, and
 * lets the user change those assignments inside the profile bound by ResetRecMic. ResetRecMic
 * picks the button settings for the current device's generation and selects a mode in
 * cmbButtonMode. CmbButtonMode_SelectedIndexChanged then writes that mode into the profile,
 * rebuilds lstDisplayButtonIds and fills the list view. A click on a function cell opens an editor
 * laid over it: a function combo box in event mode, or a "..." button that opens
 * KeyboardConfigurationForm in keyboard mode. Both editors write straight into the shared profile
 * objects. The ignore flag is raised around programmatic changes so the page's own handlers skip
 * them, and list rows must keep the order of lstDisplayButtonIds because row indexes are turned
 * into button IDs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using interop.SoltaRel;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// Button setting page
    /// </summary>
    public class ButtonSettingsPage : UserControl
    {
        /// <summary>
        /// ButtonModeType.
        /// </summary>
        public enum ButtonModeType
        {
            /// <summary>
            /// Not set.
            /// </summary>
            None = 0,
            /// <summary>
            /// Event mode.
            /// </summary>
            MinozaMode = 1,
            /// <summary>
            /// Keyboard mode - Custom.
            /// </summary>
            CustomMode = 2,
            /// <summary>
            /// Keyboard mode - Dragon Speech Recognition.
            /// </summary>
            DragonSpeechRecognition = 3,
            /// <summary>
            /// Keyboard mode - Windows Speech Recognition.
            /// </summary>
            WindowsSpeechRecognition = 4,
        }

        /// <summary>
        /// Specifies the FunctionComboBoxItem class.
        /// </summary>
        public class FunctionComboBoxItem
        {
            /// <summary>
            /// Gets the function ID.
            /// </summary>
            public oaFunctionID Value { get; set; }
            /// <summary>
            /// Gets the function name string.
            /// </summary>
            public string Display { get; set; }
            /// <summary>
            /// Initializes a new instance of the <see cref="FunctionComboBoxItem"/>.
            /// </summary>
            /// <param name="functionId">The function ID.</param>
            /// <param name="displayName">The function name string.</param>
            public FunctionComboBoxItem(oaFunctionID functionId, string displayName)
            {
                // Value is the member named by ValueMember in ResetFunctionComboBoxItems, so
                // cmbFunction.SelectedValue returns this oaFunctionID, and
                // cmbFunction_SelectedIndexChanged can cast it directly without any lookup.
                Value = functionId;
                // Display is the text the combo shows through DisplayMember;
                // ResetFunctionComboBoxItems fills it from RecMicConstant.GetFunctionName, so it
                // matches the text written into the function column.
                Display = displayName;
            }
        }

        /// <summary>
        /// The delegate of ButtonModeChanged.
        /// </summary>
        public delegate void ButtonModeChangedEventHandler();
        /// <summary>
        /// The event to be notified that the ButtonMode has changed.
        /// </summary>
        public event ButtonModeChangedEventHandler ButtonModeChanged;

        /// <summary>
        /// The delegate of SelectedButtonChanged.
        /// </summary>
        /// <param name="buttonId">The selected button ID.</param>
        public delegate void SelectedButtonChangedEventHandler(oaButtonID buttonId);
        /// <summary>
        /// The event to be notified that the selected button has changed.
        /// </summary>
        public event SelectedButtonChangedEventHandler SelectedButtonChanged;

        /// <summary>
        /// Prefix for the trace messages, combined with the running method's name into the form
        /// "(ButtonSettingsPage:MethodName)".
        /// </summary>
        private static readonly string className = "ButtonSettingsPage";

        /// <summary>
        /// Gap left between the two columns and the list view's edge; Resize and
        /// ColumnWidthChanging subtract it when they size column 1. For example, a list 377 wide
        /// with column 0 at 150 gives column 1 a width of 377 - 150 - 30 = 197.
        /// </summary>
        private readonly int MARGIN_COLUMN_WIDTH = 30;
        /// <summary>
        /// Lower bound for both columns. ColumnWidthChanging holds column 0 at this width when it
        /// is already narrower, and ColumnWidthChanged restores column 1 to it.
        /// </summary>
        private readonly int MINIMUM_COLUMN_WIDTH = 30;
        /// <summary>
        /// Width of the "..." edit button; lvButtonSetting_MouseUp places it against the right edge
        /// of the function cell instead of covering the whole cell.
        /// </summary>
        private readonly int FUNCTIONBUTTON_WIDTH = 30;

        /// <summary>
        /// Passed to KeyboardConfigurationForm as its owner when the edit button is clicked; the
        /// page uses it for nothing else.
        /// </summary>
        private Form frmParent = null;

        /// <summary>
        /// Profile handed to ResetRecMic; ResetDisplayButtonIdList reads its pointing-device
        /// settings to decide whether the trackball button row is shown.
        /// </summary>
        private Profile editProfile = null;
        /// <summary>
        /// The button settings for the current device's generation inside editProfile, used as the
        /// object itself: mode changes and function edits land there directly. It stays null until
        /// ResetRecMic runs, and most handlers dereference it, so ResetRecMic must be called before
        /// the user can interact with the page.
        /// </summary>
        private ProfileDeviceButtons editProfileButtons = null;

        /// <summary>
        /// Mode selector whose items carry a ButtonModeType in their Value member; it is filled and
        /// wired in InitButtonModeComboBox during Load.
        /// </summary>
        private CategorizedComboBox cmbButtonMode = new CategorizedComboBox();
        /// <summary>
        /// Mode last applied by CmbButtonMode_SelectedIndexChanged, stored as an int. The handler
        /// compares against it to skip a repeated selection, and it decides whether the custom
        /// layout is saved or restored when the mode changes.
        /// </summary>
        private int selectedButtonMode = (int)ButtonModeType.None;
        /// <summary>
        /// Tooltip on the mode combo; ResetButtonModeTooltip replaces its text after each applied
        /// mode change.
        /// </summary>
        private ToolTip tooltipButtonMode = new ToolTip();
        /// <summary>
        /// Event-mode editor laid over the selected function cell; its items are the device's
        /// supported function IDs, loaded by ResetFunctionComboBoxItems.
        /// </summary>
        private ComboBox cmbFunction = new ComboBox();
        /// <summary>
        /// Keyboard-mode editor, a narrow "..." button laid at the right end of the function cell
        /// that opens the keyboard configuration dialog for that row's button.
        /// </summary>
        private Button btnFunction = new Button();
        /// <summary>
        /// Guard set true around programmatic changes to column widths, combo selections and data
        /// sources. The matching handlers return at once while it is set, so these changes are not
        /// treated as user edits and are not saved as preferred column widths.
        /// </summary>
        private bool ignore = false; 
        /// <summary>
        /// Holds the custom keyboard layout while a speech-recognition preset is active. It is
        /// copied from editProfileButtons when leaving custom or event mode for a preset, and
        /// copied back when returning to custom mode, so preset functions do not permanently
        /// replace the user's layout.
        /// </summary>
        private ProfileDeviceButtons profileCustomMode = new ProfileDeviceButtons();
        /// <summary>
        /// Button IDs in the same order as the list view rows: row i of lvButtonSetting shows
        /// lstDisplayButtonIds[i]. btnFunction_Click,
        /// ResetButtonSettingListViewFunctionItem_Keyboard and NotifyRecMicButtonEvent depend on
        /// this, so both must be rebuilt together.
        /// </summary>
        private List<oaButtonID> lstDisplayButtonIds = new List<oaButtonID>();
        /// <summary>
        /// When false, lvButtonSetting_SelectedIndexChanged does not raise SelectedButtonChanged;
        /// NotifyRecMicButtonEvent clears it while it selects a row on the device's behalf.
        /// </summary>
        private bool notify = true;

        /// <summary>
        /// When false, ResetDisplayButtonIdList hides the left and right mouse-button rows if they
        /// hold a standard, swapped or fully disabled pair; ResetRecMic sets it back to false for
        /// every newly bound profile.
        /// </summary>
        public bool customizeMouseButtons = false;

        /// <summary>
        /// Designer component container, released in Dispose when it is not null.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// List of button/function rows; the designer wires its width, selection and mouse
        /// handlers, and InitButtonSettingListView adds the two columns that most code here indexes
        /// as 0 and 1.
        /// </summary>
        private CustomListView lvButtonSetting;
        /// <summary>
        /// Holds cmbButtonMode; Resize places the list view below it, and it is enabled or disabled
        /// together with the combo depending on device generation.
        /// </summary>
        private GroupBox grpButtonMode;

        /// <summary>
        /// Initializes a new instance of the <see cref="ButtonSettingsPage"/>.
        /// </summary>
        /// <param name="frmParent">The parent form.</param>
        public ButtonSettingsPage(Form frmParent)
        {
            // Creates the list view and group box and wires Load and Resize; the columns, the mode
            // items and the two overlay editors are only set up later in ButtonSettingsPage_Load.
            InitializeComponent();

            this.frmParent = frmParent;
        }

        /// <summary>
        /// Occurs after the Form.load event occurs.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The events data.</param>
        private void ButtonSettingsPage_Load(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            // Controls are set up on Load rather than in the constructor; ResetRecMic selects
            // items in cmbButtonMode and fills lvButtonSetting, so it needs this setup to have run
            // first.
            InitButtonModeComboBox();

            // Sets column widths from saved preferences; until these two columns exist, Resize
            // returns early.
            InitButtonSettingListView();

            // The overlay editors are made children of the page here, so every bounds value given
            // to them must be in page coordinates.
            InitFunctionComboBox();

            InitFunctionEditButton();
        }

        /// <summary>
        /// Occurs when this control is resized.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The events data.</param>
        private void ButtonSettingsPage_Resize(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            // Skips layout while the page has no area and before InitButtonSettingListView has
            // added both columns, since column 1 is indexed below.
            Rectangle formBounds = this.ClientRectangle;
            if ((formBounds.Width <= 0) || (formBounds.Height <= 0) || (lvButtonSetting.Columns.Count < 2))
            {
                return;
            }

            // Hides the overlay editors because their positions were computed from cell bounds
            // that are about to move.
            cmbFunction.Visible = false;
            btnFunction.Visible = false;

            Rectangle rectGroup = grpButtonMode.Bounds;
            Rectangle rect = lvButtonSetting.Bounds;

            int MARGIN = 20;

            // Places the list MARGIN below the group box and fills the rest, keeping MARGIN on the
            // left, right and bottom. A 417x487 page with the designer's 66-high group gives a
            // list 377 wide and 487 - 66 - 60 = 361 high.
            rect.Location = new Point(MARGIN, rectGroup.Bottom + MARGIN);
            rect.Size = new Size(formBounds.Width - (MARGIN * 2), formBounds.Height - rectGroup.Height - (MARGIN * 3));
            lvButtonSetting.Bounds = rect;

            int widthColumn1 = 0;
            // Column 1 takes whatever width column 0 leaves, minus MARGIN_COLUMN_WIDTH; e.g. 377 -
            // 150 - 30 = 197.
            widthColumn1 = rect.Width - lvButtonSetting.Columns[0].Width - MARGIN_COLUMN_WIDTH;
            // A very narrow list can make the result zero or negative; column 1 then keeps its
            // current width.
            if (widthColumn1 > 0)
            {
                // ignore makes ColumnWidthChanged return early, so this automatic width is neither
                // checked against the minimum nor saved as the user's preference.
                ignore = true;
                lvButtonSetting.Columns[1].Width = widthColumn1;
                ignore = false;
            }
        }

        /// <summary>
        /// Initializes the components of the ButtonModeComboBox.
        /// </summary>
        private void InitButtonModeComboBox()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            // Added to the group box before sizing, so the bounds below are relative to the group
            // rather than to the page.
            grpButtonMode.Controls.Add(cmbButtonMode);
            grpButtonMode.Text = Localize.GetString("IDS_DC_ButtonMode_Group");

            Rectangle groupBounds = grpButtonMode.Bounds;

            Rectangle comboBounds = cmbButtonMode.Bounds;

            int Margin = 20;
            // The combo starts 20 from the group's left and 25 from its top and spans the group
            // width less 20 on each side; with the designer's 363-wide group it is 323 wide.
            comboBounds.Location = new Point(Margin, 25);
            comboBounds.Size = new Size(groupBounds.Width - Margin * 2, comboBounds.Height);
            cmbButtonMode.Bounds = comboBounds;

            // One item in the event category and three in the keyboard category: custom mode and
            // the two speech-recognition presets. Category and Display are localized text; only
            // Value is used by the handlers.
            var buttonModeList = new[] {
                new { Category=Localize.GetString("IDS_DC_ButtonMode_Event"),   Value=ButtonModeType.MinozaMode,                Display=Localize.GetString("IDS_DC_ButtonMode_Item_Minoza") },
                new { Category=Localize.GetString("IDS_DC_ButtonMode_Keyboard"),Value=ButtonModeType.CustomMode,                 Display=Localize.GetString("IDS_DC_ButtonMode_Item_Custom")  },
                new { Category=Localize.GetString("IDS_DC_ButtonMode_Keyboard"),Value=ButtonModeType.DragonSpeechRecognition,    Display=Localize.GetString("IDS_DC_ButtonMode_Item_Dragon")  },
                new { Category=Localize.GetString("IDS_DC_ButtonMode_Keyboard"),Value=ButtonModeType.WindowsSpeechRecognition,  Display=Localize.GetString("IDS_DC_ButtonMode_Item_WinSR")  },
            };
            cmbButtonMode.ValueMember = "Value";
            cmbButtonMode.DisplayMember = "Display";
            cmbButtonMode.CategoryMember = "Category";
            // The BindingSource wraps the anonymous-type array; because ValueMember is "Value",
            // SelectedValue returns the boxed ButtonModeType, which the handlers cast straight
            // back to ButtonModeType.
            cmbButtonMode.DataSource = new BindingSource(buttonModeList, string.Empty);
            // Attached after the data source is set, so the initial binding and first selection do
            // not run the mode handler before a profile is bound.
            cmbButtonMode.SelectedIndexChanged += CmbButtonMode_SelectedIndexChanged;
        }

        /// <summary>
        /// Initializes the components of the ButtonSettingListView.
        /// </summary>
        private void InitButtonSettingListView()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            // Details view with full-row, single selection; the handlers only ever read
            // SelectedIndices[0].
            lvButtonSetting.View = View.Details;
            lvButtonSetting.FullRowSelect = true;
            lvButtonSetting.GridLines = true;
            lvButtonSetting.MultiSelect = false;

            // The 1x22 image list carries no images; its height sets the row height so the overlay
            // editors fit inside a row.
            lvButtonSetting.SmallImageList = new ImageList();
            lvButtonSetting.SmallImageList.ImageSize = new Size(1, 22);

            // Rows move under the overlay editors when the list scrolls, so the handler hides
            // them.
            lvButtonSetting.Scrolled += new System.Windows.Forms.ScrollEventHandler(this.lvButtonSetting_Scrolled);
            // Adding the second column can raise ColumnWidthChanged with two columns present;
            // ignore stops that from overwriting the saved widths with default ones.
            ignore = true;

            lvButtonSetting.Columns.Add(Localize.GetString("IDS_DC_ButtonList_Column_Button"));
            lvButtonSetting.Columns.Add(Localize.GetString("IDS_DC_ButtonList_Column_Function"));

            ignore = false;

            PreferenceDeviceConfigurationTab preference = ApplicationData.GetInstance().preference.deviceConfigurationTab;
            ignore = true;
            // Saved widths are used only when both are positive. Otherwise each column gets half
            // the list width minus one, using integer division: a 363-wide list gives 363 / 2 =
            // 181, minus 1 = 180 for each.
            if ((preference.buttonListColumnWidth.button > 0) && (preference.buttonListColumnWidth.function > 0))
            {
                lvButtonSetting.Columns[0].Width = preference.buttonListColumnWidth.button;
                lvButtonSetting.Columns[1].Width = preference.buttonListColumnWidth.function;
            }
            else
            {
                int widthColumn = 0;
                widthColumn = lvButtonSetting.Width;
                widthColumn /= 2;
                widthColumn--;
                lvButtonSetting.Columns[0].Width = widthColumn;
                lvButtonSetting.Columns[1].Width = widthColumn;
            }
            ignore = false;
        }

        /// <summary>
        /// Initializes the components of the FunctionComboBox.
        /// </summary>
        private void InitFunctionComboBox()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            // Both editors are children of the page, in front of the list view: a child of the
            // list view stays behind Mono's item area. Sub-item Bounds are moved to page coordinates.
            cmbFunction.Parent = this;
            cmbFunction.BringToFront();
            // DropDownList allows no typed text, so a user pick always comes from the loaded
            // items, and SelectedValue is one of their oaFunctionID values.
            cmbFunction.DropDownStyle = ComboBoxStyle.DropDownList;

            // This handler writes the picked function into the profile unless ignore is set.
            cmbFunction.SelectedIndexChanged += new System.EventHandler(cmbFunction_SelectedIndexChanged);

            // Stays hidden until lvButtonSetting_MouseUp positions it over a function cell.
            cmbFunction.Visible = false;
        }

        /// <summary>
        /// Initializes the components of the FunctionEditButton.
        /// </summary>
        private void InitFunctionEditButton()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            // Same placement as cmbFunction: a child of the page, in front of the list view, sized
            // and moved in page coordinates.
            btnFunction.Parent = this;
            btnFunction.BringToFront();

            btnFunction.Text = "...";
            btnFunction.TextAlign = ContentAlignment.MiddleCenter;

            // The click opens the keyboard configuration dialog for the selected row's button.
            btnFunction.Click += new EventHandler(btnFunction_Click);

            // Stays hidden until lvButtonSetting_MouseUp positions it in keyboard mode.
            btnFunction.Visible = false;
        }

        /// <summary>
        /// Gets the display string of the mouse function.
        /// </summary>
        /// <param name="mouse">The mouse function.</param>
        /// <returns>The display string.</returns>
        private string GetKeyboardFunctionStringMouse(ProfileKeyboardFunctionMouse mouse)
        {
            string functionString = string.Empty;

            // Events outside the five listed cases, including the explicit case 3, leave the
            // string empty.
            switch (mouse.mouseEvent)
            {
                case (int)oaMouseEvent.OA_MOUSE_EVENT_LEFT:
                    functionString = Localize.GetString("IDS_KCD_Mouse_LeftMouse");
                    break;
                case (int)oaMouseEvent.OA_MOUSE_EVENT_RIGHT:
                    functionString = Localize.GetString("IDS_KCD_Mouse_RightMouse");
                    break;
                case (int)oaMouseEvent.OA_MOUSE_EVENT_MIDDLE:
                    functionString = Localize.GetString("IDS_KCD_Mouse_WheelClick");
                    break;
                case (int)oaMouseEvent.OA_MOUSE_EVENT_SCROLLUP:
                    functionString = Localize.GetString("IDS_KCD_Mouse_ScrollUp");
                    break;
                case (int)oaMouseEvent.OA_MOUSE_EVENT_SCROLLDOWN:
                    functionString = Localize.GetString("IDS_KCD_Mouse_ScrollDown");
                    break;
                case 3:
                    break;
            }

            // Removes every "&" from the localized text, then wraps a non-empty result in braces,
            // e.g. a name N becomes "{N}". An empty result stays empty, and the list cell then
            // shows nothing.
            functionString = functionString.Replace("&", "");
            if (functionString.Length > 0)
            {
                functionString = "{" + functionString + "}";
            }

            return functionString;
        }

        /// <summary>
        /// Gets the display string of the shortcut function.
        /// </summary>
        /// <param name="shortcut">The shortcut function.</param>
        /// <returns>The display string.</returns>
        private string GetKeyboardFunctionStringShortcut(ProfileKeyboardFunctionShortcut shortcut)
        {
            string functionString = string.Empty;

            // Modifier bits are tested in the fixed order 1, 2, 4, 8 and mapped to the localized
            // Ctrl, Shift, Alt and Windows names, joined by " + ". For example, modifierKeys 5
            // gives the Ctrl and Alt names as "Ctrl + Alt"; other bits are ignored.
            byte modifier = 1;
            if ((shortcut.modifierKeys & modifier) == modifier)
            {
                functionString += Localize.GetString("IDS_Modifier_Ctrl");
            }
            modifier = 2;
            if ((shortcut.modifierKeys & modifier) == modifier)
            {
                if (functionString.Length > 0)
                {
                    functionString += " + ";
                }
                functionString += Localize.GetString("IDS_Modifier_Shift");
            }
            modifier = 4;
            if ((shortcut.modifierKeys & modifier) == modifier)
            {
                if (functionString.Length > 0)
                {
                    functionString += " + ";
                }
                functionString += Localize.GetString("IDS_Modifier_Alt");
            }
            modifier = 8;
            if ((shortcut.modifierKeys & modifier) == modifier)
            {
                if (functionString.Length > 0)
                {
                    functionString += " + ";
                }
                functionString += Localize.GetString("IDS_Modifier_Windows");
            }

            string keyString = string.Empty;
            // Keys are joined by ", " in list order. Each code is converted to Keys and named by
            // KeyCodeInfo, and OEM keys are wrapped in square brackets to set them apart from the
            // separators.
            for (int i = 0; i < shortcut.keyCodeList.Count; i++)
            {
                if (keyString.Length > 0)
                {
                    keyString += ", ";
                }

                Keys keyCode = (Keys)Enum.ToObject(typeof(Keys), shortcut.keyCodeList[i]);
                if (KeyCodeInfo.GetInstance().IsOemKeyCode(keyCode))
                {
                    keyString += "[";
                    keyString += KeyCodeInfo.GetInstance().GetKeyName(keyCode);
                    keyString += "]";
                }
                else
                {
                    keyString += KeyCodeInfo.GetInstance().GetKeyName(keyCode);
                }
            }

            // The key part follows the modifiers after " + ", so modifierKeys 2 with keys A and B
            // gives "Shift + A, B" in the localized and KeyCodeInfo names. With no keys only the
            // modifiers remain, and with neither part the result is empty.
            if (keyString.Length > 0)
            {
                if (functionString.Length > 0)
                {
                    functionString += " + ";
                }
                functionString += keyString;
            }

            return functionString;
        }

        /// <summary>
        /// Gets the display string of the multimedia function.
        /// </summary>
        /// <param name="multimedia">The multimedia function.</param>
        /// <returns>The display string.</returns>
        private string GetKeyboardFunctionStringMultimedia(ProfileKeyboardFunctionMultimedia multimedia)
        {
            string functionString = string.Empty;

            // Maps a fixed set of multimedia key codes to localized names; any other code gives an
            // empty string. Unlike the mouse and microphone strings, no "&" is removed and no
            // braces are added.
            switch (multimedia.multimediaKey)
            {
                case 181:
                    functionString = Localize.GetString("IDS_MediaKey_NextTrack");
                    break;
                case 182:
                    functionString = Localize.GetString("IDS_MediaKey_PreviousTrack");
                    break;
                case 183:
                    functionString = Localize.GetString("IDS_MediaKey_StopMedia");
                    break;
                case 205:
                    functionString = Localize.GetString("IDS_MediaKey_PlayMedia");
                    break;
                case 226:
                    functionString = Localize.GetString("IDS_MediaKey_Mute");
                    break;
                case 233:
                    functionString = Localize.GetString("IDS_MediaKey_VolumeUp");
                    break;
                case 234:
                    functionString = Localize.GetString("IDS_MediaKey_VolumeDown");
                    break;
                case 387:
                    functionString = Localize.GetString("IDS_MediaKey_MediaPlayer");
                    break;
                case 394:
                    functionString = Localize.GetString("IDS_MediaKey_Mail");
                    break;
                case 402:
                    functionString = Localize.GetString("IDS_MediaKey_Calculator");
                    break;
                case 404:
                    functionString = Localize.GetString("IDS_MediaKey_MyComputer");
                    break;
                case 545:
                    functionString = Localize.GetString("IDS_MediaKey_Browser_Search");
                    break;
                case 547:
                    functionString = Localize.GetString("IDS_MediaKey_Browser_Home");
                    break;
                case 548:
                    functionString = Localize.GetString("IDS_MediaKey_Browser_Back");
                    break;
                case 549:
                    functionString = Localize.GetString("IDS_MediaKey_Browser_Forward");
                    break;
                case 550:
                    functionString = Localize.GetString("IDS_MediaKey_Browser_Stop");
                    break;
                case 551:
                    functionString = Localize.GetString("IDS_MediaKey_Browser_Refresh");
                    break;
                case 554:
                    functionString = Localize.GetString("IDS_MediaKey_Browser_Favorites");
                    break;
            }

            return functionString;
        }

        /// <summary>
        /// Gets the display string of the microphone function.
        /// </summary>
        /// <param name="microphone">The microphone function.</param>
        /// <returns>The display string.</returns>
        private string GetKeyboardFunctionStringMicrophone(ProfileKeyboardFunctionMicrophone microphone)
        {
            string functionString = string.Empty;

            // Covers four microphone events; any other value leaves the string empty.
            switch (microphone.micEvent)
            {
                case (int)oaMicFunctionEvent.OA_MIC_EVENT_TOGGLE:
                    functionString = Localize.GetString("IDS_KCD_Mic_Toggle");
                    break;
                case (int)oaMicFunctionEvent.OA_MIC_EVENT_PUSH_TO_TALK:
                    functionString = Localize.GetString("IDS_KCD_Mic_PushToTalk");
                    break;
                case (int)oaMicFunctionEvent.OA_MIC_EVENT_MICON:
                    functionString = Localize.GetString("IDS_KCD_Mic_MicOn");
                    break;
                case (int)oaMicFunctionEvent.OA_MIC_EVENT_MICOFF:
                    functionString = Localize.GetString("IDS_KCD_Mic_MicOff");
                    break;
            }

            // Same finishing step as the mouse string: "&" removed and braces added only when
            // something was found.
            functionString = functionString.Replace("&", "");
            if (functionString.Length > 0)
            {
                functionString = "{" + functionString + "}";
            }

            return functionString;
        }

        /// <summary>
        /// Gets the display string of the keyboard function.
        /// </summary>
        /// <param name="profile">The keyboard function.</param>
        /// <returns>The display string.</returns>
        private string GetKeyboardFunctionString(ProfileKeyboardFunction profile)
        {
            string functionString = string.Empty;

            // Dispatches on functionType and casts to the matching subclass, so functionType must
            // agree with the runtime type or the cast throws. Any type outside these four cases
            // gives an empty string.
            switch (profile.functionType)
            {
                case ProfileKeyboardFunction.FunctionType.Mouse:
                    functionString = GetKeyboardFunctionStringMouse((ProfileKeyboardFunctionMouse)profile);
                    break;
                case ProfileKeyboardFunction.FunctionType.Shortcut:
                    functionString = GetKeyboardFunctionStringShortcut((ProfileKeyboardFunctionShortcut)profile);
                    break;
                case ProfileKeyboardFunction.FunctionType.Multimedia:
                    functionString = GetKeyboardFunctionStringMultimedia((ProfileKeyboardFunctionMultimedia)profile);
                    break;
                case ProfileKeyboardFunction.FunctionType.Microphone:
                    functionString = GetKeyboardFunctionStringMicrophone((ProfileKeyboardFunctionMicrophone)profile);
                    break;
            }

            return functionString;
        }

        /// <summary>
        /// Occurs after the SelectedIndexChanged event occurs in CmbButtonMode.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The event data.</param>
        private void CmbButtonMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            string methodName = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(methodName);

            // Selections made under ignore, such as the one in ResetButtonModeComboBox, are not
            // applied to the profile.
            if (ignore)
            {
                return;
            }

            // SelectedValue carries the ButtonModeType from the bound item's Value member.
            ButtonModeType newButtonMode = (ButtonModeType)cmbButtonMode.SelectedValue;

            // Re-selecting the applied mode does nothing. ResetRecMic sets selectedButtonMode to
            // None before selecting, and None is not in the list, so its call is not skipped here.
            if (selectedButtonMode == (int)newButtonMode)
            {
                DebugLog.TraceDbg(string.Format("{0}, Not changed", methodName));
                return;
            }

            // The device info is needed only for the preset lists, but the method leaves before
            // changing anything when either lookup fails.
            RecMic currentRecMic = RecMicList.GetInstance().CurrentRecMic;
            if (currentRecMic == null)
            {
                DebugLog.TraceErr(string.Format("{0}, no currentRecMic", methodName));
                return;
            }

            RecMicInfo recMicInfo = currentRecMic.RecMicInfo;
            if (recMicInfo == null)
            {
                DebugLog.TraceErr(string.Format("{0}, no recMicInfo", methodName));
                return;
            }

            // Saves the custom or event layout before a preset overwrites the keyboard functions.
            // For example, CustomMode to WindowsSpeechRecognition copies editProfileButtons into
            // profileCustomMode.
            if ((selectedButtonMode == (int)ButtonModeType.CustomMode) || (selectedButtonMode == (int)ButtonModeType.MinozaMode))
            {
                if ((newButtonMode == ButtonModeType.DragonSpeechRecognition) || (newButtonMode == ButtonModeType.WindowsSpeechRecognition))
                {
                    profileCustomMode.Copy(editProfileButtons);
                }
            }
            // A preset back to custom restores the saved layout. A preset to event mode restores
            // nothing and only buttonMode changes, so the preset's keyboard functions stay in the
            // profile.
            if ((selectedButtonMode == (int)ButtonModeType.DragonSpeechRecognition) || (selectedButtonMode == (int)ButtonModeType.WindowsSpeechRecognition))
            {
                if (newButtonMode == ButtonModeType.CustomMode)
                {
                    editProfileButtons.Copy(profileCustomMode);
                }
            }
            // Writes the mode into the profile: event mode sets only buttonMode, while the
            // keyboard modes also set keyboardOperationType.
            switch ((int)newButtonMode)
            {
                case (int)ButtonModeType.MinozaMode:
                    editProfileButtons.buttonMode = (int)RecMic.ButtonOperationMode.Event;
                    break;
                case (int)ButtonModeType.CustomMode:
                    editProfileButtons.buttonMode = (int)RecMic.ButtonOperationMode.Keyboard;
                    editProfileButtons.keyboardOperationType = (int)RecMic.KeyboardOperationType.CustomMode;
                    break;
                case (int)ButtonModeType.DragonSpeechRecognition:
                case (int)ButtonModeType.WindowsSpeechRecognition:
                    {
                        editProfileButtons.buttonMode = (int)RecMic.ButtonOperationMode.Keyboard;

                        // The first preset list is the default and is replaced for
                        // WindowsSpeechRecognition, so each preset mode reads its own list from
                        // the device info.
                        RecMic.KeyboardOperationType keyboardOperationType = RecMic.KeyboardOperationType.DragonSpeechRecognition;
                        List<ProfileDeviceButton> lstKeyboardModeSettings = recMicInfo.KeyboardModeSettingList_Dragon;
                        if (newButtonMode == ButtonModeType.WindowsSpeechRecognition)
                        {
                            keyboardOperationType = RecMic.KeyboardOperationType.WindowsSpeechRecognition;
                            lstKeyboardModeSettings = recMicInfo.KeyboardModeSettingList_Windows;
                        }

                        editProfileButtons.keyboardOperationType = (int)keyboardOperationType;

                        // Replaces every button's keyboard function with the chosen preset's
                        // entry; this runs on each switch into a preset mode.
                        ResetKeyboardModeSettings(lstKeyboardModeSettings);
                    }
                    break;
            }
            // Recorded before the list is rebuilt and the event is raised, so later code and
            // subscribers see the new mode.
            selectedButtonMode = (int)newButtonMode;
            // Rebuilds lstDisplayButtonIds and the rows for the new mode; keyboard mode shows
            // formatted keyboard functions, event mode shows function names.
            ResetButtonSettingListViewItems(editProfileButtons);

            // Only event mode uses cmbFunction, so its items are loaded only when that mode is
            // entered.
            if (editProfileButtons.buttonMode == (int)RecMic.ButtonOperationMode.Event)
            {
                ResetFunctionComboBoxItems();
            }

            ResetButtonModeTooltip();

            // Raised last, after the profile, list and tooltip reflect the new mode.
            if (ButtonModeChanged != null)
            {
                ButtonModeChanged();
            }
        }

        /// <summary>
        /// Occurs when the column width begins changing in the ButtonSettingListView.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The event data.</param>
        private void lvButtonSetting_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            // Programmatic width changes made under ignore are not checked.
            if (ignore)
            {
                return;
            }

            // Only column 0 can be dragged; column 1 follows it so the two together fill the list
            // minus the margin.
            if (e.ColumnIndex == 0)
            {
                // The check reads column 0's width as it is now, not e.NewWidth; under 30 the drag
                // is cancelled with NewWidth set to the minimum.
                if (lvButtonSetting.Columns[0].Width < this.MINIMUM_COLUMN_WIDTH)
                {
                    e.NewWidth = this.MINIMUM_COLUMN_WIDTH;
                    e.Cancel = true;
                }
                else if (lvButtonSetting.Columns[1].Width < this.MINIMUM_COLUMN_WIDTH)
                {
                    e.NewWidth = lvButtonSetting.Width - this.MINIMUM_COLUMN_WIDTH - this.MARGIN_COLUMN_WIDTH;
                    e.Cancel = true;
                }
                else 
                {
                    // A valid drag hides the overlay editors and sets column 1 to the rest of the
                    // width, e.g. a 377-wide list with column 0 at 200 gives 377 - 200 - 30 = 147.
                    cmbFunction.Visible = false;
                    btnFunction.Visible = false;

                    int width1 = lvButtonSetting.Width - lvButtonSetting.Columns[0].Width - this.MARGIN_COLUMN_WIDTH;
                    ignore = true;
                    lvButtonSetting.Columns[1].Width = width1;
                    ignore = false;
                }
            }
            else
            {
                // Dragging column 1 is always cancelled at its current width.
                e.NewWidth = lvButtonSetting.Columns[e.ColumnIndex].Width;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Occurs when the column width has changed in the ButtonSettingListView.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The event data.</param>
        private void lvButtonSetting_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            string methodName = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(string.Format("{0}, index: {1}", methodName, e.ColumnIndex));

            // Returns while columns are being added and for changes made under ignore, so only
            // widths the user chose are saved.
            if ((lvButtonSetting.Columns.Count < 2) || ignore)
            {
                return;
            }

            // A column 1 below the minimum is put back to 30, and nothing is saved for this
            // change.
            if (lvButtonSetting.Columns[1].Width < MINIMUM_COLUMN_WIDTH)
            {
                ignore = true;
                lvButtonSetting.Columns[1].Width = MINIMUM_COLUMN_WIDTH;
                ignore = false;

                return;
            }

            // Writes both widths into the shared preference object; InitButtonSettingListView
            // reads them the next time the page loads.
            PreferenceDeviceConfigurationTab preference = ApplicationData.GetInstance().preference.deviceConfigurationTab;
            preference.buttonListColumnWidth.button = lvButtonSetting.Columns[0].Width;
            preference.buttonListColumnWidth.function = lvButtonSetting.Columns[1].Width;
        }

        /// <summary>
        /// Occurs when the SelectedIndexChanged event occurs in the ButtonSettingListView.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The events data.</param>
        private void lvButtonSetting_SelectedIndexChanged(object sender, EventArgs e)
        {
            string methodName = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(string.Format("{0}, count: {1}", methodName, lvButtonSetting.SelectedItems.Count));

            // An empty selection, which also happens while the list is rebuilt, hides both editors
            // and raises no event.
            if (lvButtonSetting.SelectedItems.Count <= 0)
            {
                cmbFunction.Visible = false;
                btnFunction.Visible = false;
                return;
            }

            // MultiSelect is off, so the first selected index is the only one.
            ListViewItem item = lvButtonSetting.Items[lvButtonSetting.SelectedIndices[0]];

            // The button is found by matching the row's name text against each profile button's
            // name; if nothing matches, OA_BUTTONID_NONE is passed to subscribers.
            if (notify && SelectedButtonChanged != null)
            {
                oaButtonID buttonId = oaButtonID.OA_BUTTONID_NONE;
                foreach (ProfileDeviceButton profileButton in editProfileButtons.deviceButtons)
                {
                    if (item.SubItems[0].Text == RecMicConstant.GetButtonName((oaButtonID)Enum.ToObject(typeof(oaButtonID), profileButton.id)))
                    {
                        buttonId = (oaButtonID)Enum.ToObject(typeof(oaButtonID), profileButton.id);
                        break;
                    }
                }
                SelectedButtonChanged(buttonId);
            }
        }

        /// <summary>
        /// Occurs when the MouseUp event occurs in the ButtonSettingListView.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The events data.</param>
        private void lvButtonSetting_MouseUp(object sender, MouseEventArgs e)
        {
            string methodName = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(string.Format("{0}, ({1},{2})", methodName, e.X, e.Y));

            // No new editor opens while one is visible or nothing is selected; the editors hide
            // themselves after use or on scroll and resize.
            if (cmbFunction.Visible)
            {
                return;
            }

            if (btnFunction.Visible)
            {
                return;
            }

            if (lvButtonSetting.SelectedItems.Count <= 0)
            {
                return;
            }

            ListViewItem item = lvButtonSetting.Items[lvButtonSetting.SelectedIndices[0]];
            // The function cell's bounds and e.Location are both in list-view coordinates, so the
            // hit test needs no conversion; clicks on the name column open nothing.
            Rectangle rect = item.SubItems[1].Bounds;

            if (!rect.Contains(e.Location))
            {
                return;
            }
            // The editors are children of the page, so the cell is converted from list coordinates
            // to page coordinates through screen coordinates.
            rect = RectangleToClient(lvButtonSetting.RectangleToScreen(rect));

            if (editProfileButtons.buttonMode == (int)RecMic.ButtonOperationMode.Event)
            {
                // The combo is moved up one pixel and given the cell's full bounds.
                rect.Y -= 1;
                cmbFunction.Bounds = rect;

                string text = item.SubItems[0].Text;

                // Finds the function of the row's button by name; a row with no matching profile
                // button preselects OA_FUNCTIONID_DISABLE.
                oaFunctionID functionId = oaFunctionID.OA_FUNCTIONID_DISABLE;
                foreach (ProfileDeviceButton profileButton in editProfileButtons.deviceButtons)
                {
                    if (text == RecMicConstant.GetButtonName((oaButtonID)Enum.ToObject(typeof(oaButtonID), profileButton.id)))
                    {
                        functionId = (oaFunctionID)Enum.ToObject(typeof(oaFunctionID), profileButton.function);
                        break;
                    }
                }

                // ignore stops cmbFunction_SelectedIndexChanged from writing the preselected value
                // back as if the user had picked it.
                ignore = true;
                cmbFunction.SelectedValue = functionId;
                ignore = false;

                cmbFunction.Visible = true;
            }
            else if (editProfileButtons.buttonMode == (int)RecMic.ButtonOperationMode.Keyboard)
            {
                // Right-aligns the 30-wide button in the cell: a cell at X = 150 and 200 wide
                // gives a button at X = 320.
                rect.X += (rect.Width - FUNCTIONBUTTON_WIDTH);
                rect.Width = FUNCTIONBUTTON_WIDTH;
                rect.Y -= 1;
                btnFunction.Bounds = rect;

                btnFunction.Visible = true;
            }
        }

        /// <summary>
        /// Occurs when the ButtonSettingListView scrolls.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The events data.</param>
        private void lvButtonSetting_Scrolled(object sender, ScrollEventArgs e)
        {
            // Positions set in MouseUp no longer match the rows after scrolling.
            cmbFunction.Visible = false;
            btnFunction.Visible = false;
        }

        /// <summary>
        /// Occurs when the SelectedIndexChanged event occurs in the FunctionComboBox.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The events data.</param>
        private void cmbFunction_SelectedIndexChanged(object sender, EventArgs e)
        {
            string methodName = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(methodName);

            // Skips the preselection made in MouseUp and the selection caused by loading the data
            // source in ResetFunctionComboBoxItems.
            if (ignore)
            {
                return;
            }

            oaFunctionID newFunctionId = (oaFunctionID)cmbFunction.SelectedValue;
            DebugLog.TraceDbg(string.Format("{0}, {1}", methodName, newFunctionId));

            if (lvButtonSetting.SelectedItems.Count <= 0)
            {
                return;
            }

            // The edit goes to the button whose name matches the selected row's first cell, and
            // only that row's function text is updated, so the list is not rebuilt.
            ListViewItem item = lvButtonSetting.Items[lvButtonSetting.SelectedIndices[0]];
            string text = item.SubItems[0].Text;

            foreach (ProfileDeviceButton profileButton in editProfileButtons.deviceButtons)
            {
                if (text == RecMicConstant.GetButtonName((oaButtonID)Enum.ToObject(typeof(oaButtonID), profileButton.id)))
                {
                    // Written into the shared profile object, which is part of the profile given
                    // to ResetRecMic.
                    profileButton.function = (int)newFunctionId;

                    item.SubItems[1].Text = RecMicConstant.GetFunctionName(newFunctionId);
                    break;
                }
            }

            // Hiding the combo after one pick matters because lvButtonSetting_MouseUp opens no editor
            // while one is visible.
            cmbFunction.Visible = false;
            // Focus returns to the list so keyboard navigation continues there after the combo
            // hides.
            lvButtonSetting.Focus();
        }

        /// <summary>
        /// Occurs when the Click event occurs in the FunctionButton.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The events data.</param>
        private void btnFunction_Click(object sender, EventArgs e)
        {
            string methodName = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(methodName);

            // Nothing happens without a selection; the row index is then mapped to a button ID
            // through lstDisplayButtonIds.
            if (lvButtonSetting.SelectedIndices.Count <= 0)
            {
                DebugLog.TraceErr(string.Format("{0}, Not selected", methodName));
                return;
            }

            int row = lvButtonSetting.SelectedIndices[0];
            // A row beyond the display list is logged and ignored rather than indexed.
            if (row >= lstDisplayButtonIds.Count)
            {
                DebugLog.TraceErr(string.Format("{0}, Invalid index: {1}", methodName, row));
                return;
            }
            oaButtonID buttonId = lstDisplayButtonIds[row];

            ProfileDeviceButton profileButton = null;
            // Linear search for the button ID; profileButton is reset to null on each miss, so it
            // is null after the loop when no entry matches.
            for (int i = 0; i < editProfileButtons.deviceButtons.Count; i++)
            {
                profileButton = editProfileButtons.deviceButtons[i];
                if (profileButton.id == (int)buttonId)
                {
                    break;
                }
                profileButton = null;
            }
            if (profileButton == null)
            {
                DebugLog.TraceErr(string.Format("{0}, No profileButton", methodName));
                return;
            }

            ProfileDeviceButton profileButtonOriginal = new ProfileDeviceButton();
            profileButtonOriginal.Copy(profileButton);

            // The dialog receives the profile button object itself and the parent form as owner.
            KeyboardConfigurationForm frmKeyboardConfiguration = new KeyboardConfigurationForm(frmParent, profileButton);
            // Without OK the dialog is disposed and the page is not refreshed.
            if (frmKeyboardConfiguration.ShowDialog() != DialogResult.OK)
            {
                frmKeyboardConfiguration.Dispose();
                return;
            }
            frmKeyboardConfiguration.Dispose();

            // An edit made while a preset is active turns the layout into a custom one: the
            // buttons are saved into profileCustomMode and the combo switches to custom, so the
            // mode handler copies them back and rebuilds the list.
            if ((selectedButtonMode == (int)ButtonModeType.DragonSpeechRecognition) || (selectedButtonMode == (int)ButtonModeType.WindowsSpeechRecognition))
            {
                profileCustomMode.Copy(editProfileButtons);
                cmbButtonMode.SelectedValue = ButtonModeType.CustomMode;
                cmbButtonMode.Invalidate();
            }
            else
            {
                // In custom mode only the edited row's function text is refreshed.
                ResetButtonSettingListViewFunctionItem_Keyboard(row);
            }
        }

        /// <summary>
        /// Resets the components of the ButtonModeComboBox.
        /// </summary>
        private void ResetButtonModeComboBox()
        {
            string methodName = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(methodName);

            RecMic currentRecMic = RecMicList.GetInstance().CurrentRecMic;
            if (currentRecMic == null)
            {
                DebugLog.TraceErr(string.Format("{0}, no currentRecMic", methodName));
                return;
            }

            // First-generation devices are held in event mode and the selector is disabled; ignore
            // keeps this selection from running the mode handler.
            if (currentRecMic.Generation < (int)RecMicConstant.DeviceGeneration.Generation_2)
            {
                ignore = true;
                cmbButtonMode.SelectedValue = (int)ButtonModeType.MinozaMode;
                ignore = false;

                cmbButtonMode.Enabled = false;
                grpButtonMode.Enabled = false;
            }
        }

        /// <summary>
        /// Sets the button list.
        /// </summary>
        /// <param name="editProfileButtons">The edit profile buttons.</param>
        /// <returns>Returns true if successful; otherwise, false.</returns>
        private bool ResetDisplayButtonIdList(ProfileDeviceButtons editProfileButtons)
        {
            string methodName = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(methodName);

            bool retValue = false;

            RecMic currentRecMic = RecMicList.GetInstance().CurrentRecMic;
            if (currentRecMic == null)
            {
                DebugLog.TraceErr(string.Format("{0}, no currentRecMic", methodName));
                return retValue;
            }

            // Starts from the generation's ordered button ID list and keeps only IDs that have an
            // entry in the profile, so the rows follow the generation's order rather than the
            // profile's.
            if (currentRecMic.Generation >= (int)RecMicConstant.DeviceGeneration.Generation_2)
            {
                List<oaButtonID> lstButtonIds = RecMicConstant.GetInstance().GetButtonIdList((int)RecMicConstant.DeviceGeneration.Generation_2);
                this.lstDisplayButtonIds.Clear();
                for (int i = 0; i < lstButtonIds.Count; i++)
                {
                    oaButtonID buttonId = lstButtonIds[i];

                    foreach (ProfileDeviceButton profileButton in editProfileButtons.deviceButtons)
                    {
                        if (buttonId == (oaButtonID)Enum.ToObject(typeof(oaButtonID), profileButton.id))
                        {
                            this.lstDisplayButtonIds.Add(buttonId);
                            break;
                        }
                    }
                }
            }
            else
            {
                List<oaButtonID> lstButtonIds = RecMicConstant.GetInstance().GetButtonIdList((int)RecMicConstant.DeviceGeneration.Generation_1);
                this.lstDisplayButtonIds.Clear();
                for (int i = 0; i < lstButtonIds.Count; i++)
                {
                    oaButtonID buttonId = lstButtonIds[i];

                    foreach (ProfileDeviceButton profileButton in editProfileButtons.deviceButtons)
                    {
                        if (buttonId == (oaButtonID)Enum.ToObject(typeof(oaButtonID), profileButton.id))
                        {
                            this.lstDisplayButtonIds.Add(buttonId);
                            break;
                        }
                    }
                }
            }

            // In setup mode, IDs the device does not list as supported are dropped; i is
            // decremented so the element that shifts into slot i is also checked. A missing
            // RecMicInfo returns false here with the list already built.
            if (ApplicationData.GetInstance().isSetupMode)
            {
                RecMicInfo recMicInfo = currentRecMic.RecMicInfo;
                if (recMicInfo == null)
                {
                    DebugLog.TraceErr(string.Format("{0}, no recMicInfo", methodName));
                    return retValue;
                }

                for (int i = 0; i < this.lstDisplayButtonIds.Count; i++)
                {
                    if (recMicInfo.SupportedButtonIdList.Contains(this.lstDisplayButtonIds[i]) == false)
                    {
                        this.lstDisplayButtonIds.Remove(this.lstDisplayButtonIds[i]);
                        i--;
                    }
                }
            }

            // Unless mouse-button customization is on, the left and right mouse rows are hidden
            // when they hold a default pair: in event mode, left and right in either order or both
            // disabled; in custom keyboard mode, the same combinations of keyboard mouse events.
            if (customizeMouseButtons == false)
            {
                oaFunctionID functionIdLeft = oaFunctionID.OA_FUNCTIONID_DISABLE;
                oaFunctionID functionIdRight = oaFunctionID.OA_FUNCTIONID_DISABLE;
                // Local codes for each button's keyboard function: 1 is a left mouse click, 2 a
                // right click, 3 a disabled function, and 0 anything else.
                int keyLeft = 0;
                int keyRight = 0;
                foreach (ProfileDeviceButton profileButton in this.editProfileButtons.deviceButtons)
                {
                    if (profileButton.id == (int)oaButtonID.OA_BUTTONID_MOUSE_L)
                    {
                        functionIdLeft = (oaFunctionID)Enum.ToObject(typeof(oaFunctionID), profileButton.function);

                        if (profileButton.keyboard.type == (int)oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_MOUSE)
                        {
                            ProfileKeyboardFunctionMouse mouse = (ProfileKeyboardFunctionMouse)profileButton.keyboard.function;
                            if (mouse.mouseEvent == (int)oaMouseEvent.OA_MOUSE_EVENT_LEFT)
                            {
                                keyLeft = 1;
                            }
                            if (mouse.mouseEvent == (int)oaMouseEvent.OA_MOUSE_EVENT_RIGHT)
                            {
                                keyLeft = 2;
                            }
                        }
                        if (profileButton.keyboard.type == (int)oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_DISABLE)
                        {
                            keyLeft = 3;
                        }
                    }
                    else if (profileButton.id == (int)oaButtonID.OA_BUTTONID_MOUSE_R)
                    {
                        functionIdRight = (oaFunctionID)Enum.ToObject(typeof(oaFunctionID), profileButton.function);

                        if (profileButton.keyboard.type == (int)oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_MOUSE)
                        {
                            ProfileKeyboardFunctionMouse mouse = (ProfileKeyboardFunctionMouse)profileButton.keyboard.function;
                            if (mouse.mouseEvent == (int)oaMouseEvent.OA_MOUSE_EVENT_LEFT)
                            {
                                keyRight = 1;
                            }
                            if (mouse.mouseEvent == (int)oaMouseEvent.OA_MOUSE_EVENT_RIGHT)
                            {
                                keyRight = 2;
                            }
                        }
                        if (profileButton.keyboard.type == (int)oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_DISABLE)
                        {
                            keyRight = 3;
                        }
                    }
                }

                if (this.editProfileButtons.buttonMode == (int)RecMic.ButtonOperationMode.Event)
                {
                    // For example, left = OA_FUNCTIONID_MOUSE_R with right = OA_FUNCTIONID_MOUSE_L
                    // hides both rows, but left = MOUSE_L with right disabled keeps both.
                    if (((functionIdLeft == oaFunctionID.OA_FUNCTIONID_MOUSE_L) && (functionIdRight == oaFunctionID.OA_FUNCTIONID_MOUSE_R)) ||
                        ((functionIdLeft == oaFunctionID.OA_FUNCTIONID_MOUSE_R) && (functionIdRight == oaFunctionID.OA_FUNCTIONID_MOUSE_L)) ||
                        ((functionIdLeft == oaFunctionID.OA_FUNCTIONID_DISABLE) && (functionIdRight == oaFunctionID.OA_FUNCTIONID_DISABLE)))
                    {
                        this.lstDisplayButtonIds.Remove(oaButtonID.OA_BUTTONID_MOUSE_L);
                        this.lstDisplayButtonIds.Remove(oaButtonID.OA_BUTTONID_MOUSE_R);
                    }
                }
                if (this.editProfileButtons.buttonMode == (int)RecMic.ButtonOperationMode.Keyboard)
                {
                    if (this.editProfileButtons.keyboardOperationType == (int)RecMic.KeyboardOperationType.CustomMode)
                    {
                        // Keyboard codes 1 and 2 in either order, or both 3, hide both rows;
                        // preset keyboard modes are not considered here.
                        if (((keyLeft == 1) && (keyRight == 2)) ||
                            ((keyLeft == 2) && (keyRight == 1)) ||
                            ((keyLeft == 3) && (keyRight == 3)))
                        {
                            this.lstDisplayButtonIds.Remove(oaButtonID.OA_BUTTONID_MOUSE_L);
                            this.lstDisplayButtonIds.Remove(oaButtonID.OA_BUTTONID_MOUSE_R);
                        }
                    }
                }
            }

            // The trackball row is dropped when the profile for this generation has the trackball
            // disabled; this is checked only for devices with a mouse.
            if (currentRecMic.mouseAvailable)
            {
                ProfilePointingDevice profilePointingDevice;

                if (currentRecMic.Generation >= (int)RecMicConstant.DeviceGeneration.Generation_2)
                {
                    profilePointingDevice = this.editProfile.deviceConfigurations.recMic2Configuraton.pointingDevice;
                }
                else
                {
                    profilePointingDevice = this.editProfile.deviceConfigurations.recMic1Configuraton.pointingDevice;
                }

                if (profilePointingDevice.trackballEnable == (int)oaFunctionState.OA_FUNCTIONSTATE_DISABLE)
                {
                    this.lstDisplayButtonIds.Remove(oaButtonID.OA_BUTTONID_MOUSE_C);
                }
            }

            // Function buttons A, B and C are hidden together only when all three hold their
            // scroll-up, scroll-down and wheel-click assignment: by function ID in event mode, or
            // by keyboard mouse event in custom keyboard mode.
            if (currentRecMic.Generation >= 2)
            {
                bool functionIdUp = false;
                bool functionIdDown = false;
                bool functionIdWheelClick = false;

                foreach (ProfileDeviceButton profileButton in this.editProfileButtons.deviceButtons)
                {
                    if (profileButton.id == (int)oaButtonID.OA_BUTTONID_FUNC_A)    // function_up
                    {
                        if (this.editProfileButtons.buttonMode == (int)RecMic.ButtonOperationMode.Event)
                        {
                            if ((oaFunctionID)Enum.ToObject(typeof(oaFunctionID), profileButton.function) == oaFunctionID.OA_FUNCTIONID_SCROLLUP)
                            {
                                functionIdUp = true;
                            }
                        }
                        if (this.editProfileButtons.buttonMode == (int)RecMic.ButtonOperationMode.Keyboard)
                        {
                            if (this.editProfileButtons.keyboardOperationType == (int)RecMic.KeyboardOperationType.CustomMode)
                            {
                                if (profileButton.keyboard.type == (int)oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_MOUSE)
                                {
                                    ProfileKeyboardFunctionMouse mouse = (ProfileKeyboardFunctionMouse)profileButton.keyboard.function;
                                    if (mouse.mouseEvent == (int)oaMouseEvent.OA_MOUSE_EVENT_SCROLLUP)
                                    {
                                        functionIdUp = true;
                                    }
                                }
                            }
                        }
                    }
                    if (profileButton.id == (int)oaButtonID.OA_BUTTONID_FUNC_B)    // function_down
                    {
                        if (this.editProfileButtons.buttonMode == (int)RecMic.ButtonOperationMode.Event)
                        {
                            if ((oaFunctionID)Enum.ToObject(typeof(oaFunctionID), profileButton.function) == oaFunctionID.OA_FUNCTIONID_SCROLLDOWN)
                            {
                                functionIdDown = true;
                            }
                        }
                        if (this.editProfileButtons.buttonMode == (int)RecMic.ButtonOperationMode.Keyboard)
                        {
                            if (this.editProfileButtons.keyboardOperationType == (int)RecMic.KeyboardOperationType.CustomMode)
                            {
                                if (profileButton.keyboard.type == (int)oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_MOUSE)
                                {
                                    ProfileKeyboardFunctionMouse mouse = (ProfileKeyboardFunctionMouse)profileButton.keyboard.function;
                                    if (mouse.mouseEvent == (int)oaMouseEvent.OA_MOUSE_EVENT_SCROLLDOWN)
                                    {
                                        functionIdDown = true;
                                    }
                                }
                            }
                        }
                    }
                    if (profileButton.id == (int)oaButtonID.OA_BUTTONID_FUNC_C)    // function_wheelClick
                    {
                        if (this.editProfileButtons.buttonMode == (int)RecMic.ButtonOperationMode.Event)
                        {
                            if ((oaFunctionID)Enum.ToObject(typeof(oaFunctionID), profileButton.function) == oaFunctionID.OA_FUNCTIONID_MOUSE_WHEEL)
                            {
                                functionIdWheelClick = true;
                            }
                        }
                        if (this.editProfileButtons.buttonMode == (int)RecMic.ButtonOperationMode.Keyboard)
                        {
                            if (this.editProfileButtons.keyboardOperationType == (int)RecMic.KeyboardOperationType.CustomMode)
                            {
                                if (profileButton.keyboard.type == (int)oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_MOUSE)
                                {
                                    ProfileKeyboardFunctionMouse mouse = (ProfileKeyboardFunctionMouse)profileButton.keyboard.function;
                                    if (mouse.mouseEvent == (int)oaMouseEvent.OA_MOUSE_EVENT_MIDDLE)
                                    {
                                        functionIdWheelClick = true;
                                    }
                                }
                            }
                        }
                    }
                }

                // If any one of the three differs, all three rows stay so the user can see which
                // one changed.
                if ((functionIdUp == true) && (functionIdDown == true) && (functionIdWheelClick == true))
                {
                    this.lstDisplayButtonIds.Remove(oaButtonID.OA_BUTTONID_FUNC_A);
                    this.lstDisplayButtonIds.Remove(oaButtonID.OA_BUTTONID_FUNC_B);
                    this.lstDisplayButtonIds.Remove(oaButtonID.OA_BUTTONID_FUNC_C);
                }
            }

            // Reaching here returns true even when every ID was filtered out and the list is
            // empty.
            retValue = true;
            return retValue;
        }

        /// <summary>
        /// Sets the button setting list in the event mode.
        /// </summary>
        /// <param name="editProfileButtons">The edit profile buttons.</param>
        /// <returns>Returns true if successful; otherwise, false.</returns>
        private bool ResetButtonSettingListViewItems_Event(ProfileDeviceButtons editProfileButtons)
        {
            string methodName = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(methodName);

            bool retValue = false;

            // check event mode
            if (editProfileButtons.buttonMode != (int)RecMic.ButtonOperationMode.Event)
            {
                // Returns false without touching the list when the profile is not in event mode.
                DebugLog.TraceErr(string.Format("{0}, Not event mode", methodName));
                return retValue;
            }

            RecMic currentRecMic = RecMicList.GetInstance().CurrentRecMic;
            if (currentRecMic == null)
            {
                DebugLog.TraceErr(string.Format("{0}, no currentRecMic", methodName));
                return retValue;
            }

            RecMicInfo recMicInfo = currentRecMic.RecMicInfo;
            if (recMicInfo == null)
            {
                DebugLog.TraceErr(string.Format("{0}, no recMicInfo", methodName));
                return retValue;
            }

            // Rebuilds lstDisplayButtonIds first so rows are created in its order, which keeps row
            // index i matched to element i.
            if (ResetDisplayButtonIdList(editProfileButtons) == false)
            {
                DebugLog.TraceErr(string.Format("{0}, Failed ResetDisplayButtonIdList", methodName));
                return retValue;
            }

            // Deselecting before clearing can raise SelectedIndexChanged with an empty selection,
            // whose handler hides both overlay editors.
            for (int i = 0; i < lvButtonSetting.Items.Count; i++)
            {
                if (lvButtonSetting.Items[i].Selected)
                {
                    lvButtonSetting.Items[i].Selected = false;
                }
            }
            lvButtonSetting.Items.Clear();

            for (int i = 0; i < this.lstDisplayButtonIds.Count; i++)
            {
                string buttonName = RecMicConstant.GetButtonName(lstDisplayButtonIds[i]);
                string functionName = string.Empty;
                // A function the device does not list as supported is still shown, but in gray.
                bool supportedFunction = true;

                foreach (ProfileDeviceButton profileButton in this.editProfileButtons.deviceButtons)
                {
                    if (profileButton.id == (int)lstDisplayButtonIds[i])
                    {
                        oaFunctionID functionId = (oaFunctionID)Enum.ToObject(typeof(oaFunctionID), profileButton.function);
                        functionName = RecMicConstant.GetFunctionName(functionId);

                        if (recMicInfo.SupportedFunctionIdList.Contains(functionId) == false)
                        {
                            supportedFunction = false;
                        }
                        break;
                    }
                }

                ListViewItem listViewItem = new ListViewItem(buttonName);
                if (supportedFunction == true)
                {
                    listViewItem.SubItems.Add(functionName);
                }
                else
                {
                    // The sub-item's own colors only take effect when the item's style is not
                    // applied to its sub-items.
                    listViewItem.UseItemStyleForSubItems = false;
                    listViewItem.SubItems.Add(functionName, Color.Gray, listViewItem.BackColor, listViewItem.Font);
                }
                lvButtonSetting.Items.Add(listViewItem);
            }

            retValue = true;
            return retValue;
        }

        /// <summary>
        /// Sets the button setting list in the keybaord mode.
        /// </summary>
        /// <param name="editProfileButtons">The edit profile buttons.</param>
        /// <returns>Returns true if successful; otherwise, false.</returns>
        private bool ResetButtonSettingListViewItems_Keyboard(ProfileDeviceButtons editProfileButtons)
        {
            string methodName = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(methodName);

            bool retValue = false;

            // check keyboard mode
            if (editProfileButtons.buttonMode != (int)RecMic.ButtonOperationMode.Keyboard)
            {
                DebugLog.TraceErr(string.Format("{0}, Not keyboard mode", methodName));
                return retValue;
            }

            if (RecMicList.GetInstance().CurrentRecMic == null)
            {
                DebugLog.TraceErr(string.Format("{0}, no currentRecMic", methodName));
                return retValue;
            }

            if (ResetDisplayButtonIdList(editProfileButtons) == false)
            {
                DebugLog.TraceErr(string.Format("{0}, Failed ResetDisplayButtonIdList", methodName));
                return retValue;
            }

            for (int i = 0; i < lvButtonSetting.Items.Count; i++)
            {
                if (lvButtonSetting.Items[i].Selected)
                {
                    lvButtonSetting.Items[i].Selected = false;
                }
            }
            lvButtonSetting.Items.Clear();

            for (int i = 0; i < this.lstDisplayButtonIds.Count; i++)
            {
                string buttonName = RecMicConstant.GetButtonName(lstDisplayButtonIds[i]);
                string functionName = string.Empty;

                foreach (ProfileDeviceButton profileButton in this.editProfileButtons.deviceButtons)
                {
                    if (profileButton.id == (int)lstDisplayButtonIds[i])
                    {
                        // Keyboard mode shows the formatted keyboard function instead of a
                        // function name; an ID with no profile entry shows an empty cell.
                        functionName = GetKeyboardFunctionString(profileButton.keyboard.function);
                        break;
                    }
                }

                string[] item = { buttonName, functionName };
                lvButtonSetting.Items.Add(new ListViewItem(item));
            }

            retValue = true;
            return retValue;
        }

        /// <summary>
        /// Sets the button setting list.
        /// </summary>
        /// <param name="editProfileButtons">The edit profile buttons.</param>
        private void ResetButtonSettingListViewItems(ProfileDeviceButtons editProfileButtons)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            // A buttonMode other than event or keyboard leaves the list as it was.
            switch (editProfileButtons.buttonMode)
            {
                case (int)RecMic.ButtonOperationMode.Event:
                    ResetButtonSettingListViewItems_Event(editProfileButtons);
                    break;
                case (int)RecMic.ButtonOperationMode.Keyboard:
                    ResetButtonSettingListViewItems_Keyboard(editProfileButtons);
                    break;
            }
        }

        /// <summary>
        /// Sets the function item in the button setting list in the keyboard mode.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns>Returns true if successful; otherwise, false.</returns>
        private bool ResetButtonSettingListViewFunctionItem_Keyboard(int row)
        {
            string methodName = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(methodName);

            bool retValue = false;

            // check keyboard mode
            if (editProfileButtons.buttonMode != (int)RecMicConfigurationTool.RecMic.ButtonOperationMode.Keyboard)
            {
                DebugLog.TraceErr(string.Format("{0}, Not keyboard mode", methodName));
                return retValue;
            }

            // The row is checked against lstDisplayButtonIds and the same index is used for the
            // list item, relying on both having been built together.
            if (row >= lstDisplayButtonIds.Count)
            {
                DebugLog.TraceErr(string.Format("{0}, Invalid row {1}", methodName, row));
                return retValue;
            }

            string functionName = string.Empty;

            foreach (ProfileDeviceButton profileButton in editProfileButtons.deviceButtons)
            {
                if (profileButton.id == (int)lstDisplayButtonIds[row])
                {
                    functionName = GetKeyboardFunctionString(profileButton.keyboard.function);
                    break;
                }
            }

            // Only the function cell of that row changes; the button name and other rows are left
            // untouched.
            lvButtonSetting.Items[row].SubItems[1].Text = functionName;

            retValue = true;
            return retValue;
        }

        /// <summary>
        /// Sets the components of the FunctionComboBox.
        /// </summary>
        private void ResetFunctionComboBoxItems()
        {
            string methodName = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(methodName);

            RecMic currentRecMic = RecMicList.GetInstance().CurrentRecMic;
            if(currentRecMic == null)
            {
                DebugLog.TraceErr(string.Format("{0}, no currentRecMic", methodName));
                return;
            }

            RecMicInfo recMicInfo = currentRecMic.RecMicInfo;
            if (recMicInfo == null)
            {
                DebugLog.TraceErr(string.Format("{0}, no recMicInfo", methodName));
                return;
            }

            // Combo items follow the order of the device's supported function list; a null list
            // leaves the previous items in place.
            List<oaFunctionID> functionIds = recMicInfo.SupportedFunctionIdList;
            if (functionIds == null)
            {
                DebugLog.TraceErr(string.Format("{0}, no functionIds", methodName));
                return;
            }

            List<FunctionComboBoxItem> items = new List<FunctionComboBoxItem>();
            for (int i = 0; i < functionIds.Count; i++)
            {
                items.Add(new FunctionComboBoxItem(functionIds[i], RecMicConstant.GetFunctionName(functionIds[i])));
            }
            cmbFunction.ValueMember = "Value";
            cmbFunction.DisplayMember = "Display";

            // Setting DataSource can change the selection; ignore keeps that change from being
            // written to a button.
            ignore = true;
            cmbFunction.DataSource = items;
            ignore = false;
        }

        /// <summary>
        /// Sets the target RecMic to the keyboard mode.
        /// </summary>
        /// <param name="lstKeyboardModeSettings">The mode list.</param>
        private void ResetKeyboardModeSettings(List<ProfileDeviceButton> lstKeyboardModeSettings)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            // Buttons are matched on both id and type. An edit button with no preset entry is
            // disabled with a new disable function; otherwise its keyboard settings are copied
            // from the preset.
            foreach (ProfileDeviceButton profileEditButton in editProfileButtons.deviceButtons)
            {
                ProfileDeviceButton profileButton = null;
                for (int i = 0; i < lstKeyboardModeSettings.Count; i++)
                {
                    profileButton = lstKeyboardModeSettings[i];
                    if ((profileEditButton.id == profileButton.id) && (profileEditButton.type == profileButton.type))
                    {
                        break;
                    }
                    profileButton = null;
                }

                if (profileButton == null)
                {
                    profileEditButton.keyboard.type = (int)oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_DISABLE;
                    profileEditButton.keyboard.function = new ProfileKeyboardFunctionDisable();
                }
                else
                {
                    profileEditButton.keyboard.Copy(profileButton.keyboard);
                }
            }
        }

        /// <summary>
        /// Sets the ToolTip of the ButtonModeComboBox.
        /// </summary>
        private void ResetButtonModeTooltip()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            // A mode outside the four cases leaves the tooltip's existing text unchanged, because
            // an empty string is never set.
            ButtonModeType buttonMode = (ButtonModeType)cmbButtonMode.SelectedValue;

            string tooltipText = string.Empty;
            switch (buttonMode)
            {
                case ButtonModeType.MinozaMode:
                    tooltipText = Localize.GetString("IDS_DC_ToolTip_Button_Minoza");
                    break;
                case ButtonModeType.CustomMode:
                    tooltipText = Localize.GetString("IDS_DC_ToolTip_Button_Custom");
                    break;
                case ButtonModeType.DragonSpeechRecognition:
                    tooltipText = Localize.GetString("IDS_DC_ToolTip_Button_Dragon");
                    break;
                case ButtonModeType.WindowsSpeechRecognition:
                    tooltipText = Localize.GetString("IDS_DC_ToolTip_Button_Windows");
                    break;
            }

            if (tooltipText.Length > 0)
            {
                tooltipButtonMode.SetToolTip(cmbButtonMode, tooltipText);
            }
        }

        /// <summary>
        /// Sets the target RecMic to the profile.
        /// </summary>
        /// <param name="editProfile">The edit profile.</param>
        public void ResetRecMic(ref Profile editProfile)
        {
            string methodName = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(methodName);

            // Without a current device nothing is bound and the earlier profile stays in use.
            RecMic currentRecMic = RecMicList.GetInstance().CurrentRecMic;
            if (currentRecMic == null)
            {
                DebugLog.TraceErr(string.Format("{0}, no currentRecMic", methodName));
                return;
            }
            this.editProfile = editProfile;

            // Buttons for the device's generation are edited in place inside the given profile.
            if (currentRecMic.Generation >= (int)RecMicConstant.DeviceGeneration.Generation_2)
            {
                editProfileButtons = editProfile.deviceConfigurations.recMic2Configuraton.deviceButtons;
            }
            else
            {
                editProfileButtons = editProfile.deviceConfigurations.recMic1Configuraton.deviceButtons;
            }

            // Resets per-profile state; setting selectedButtonMode to None makes the handler call
            // below apply the profile's mode even if it matches the previous one.
            customizeMouseButtons = false;
            selectedButtonMode = (int)ButtonModeType.None;

            if (currentRecMic.Generation >= (int)RecMicConstant.DeviceGeneration.Generation_2)
            {
                cmbButtonMode.Enabled = true;
                grpButtonMode.Enabled = true;

                if (editProfileButtons.buttonMode == (int)RecMic.ButtonOperationMode.Event)
                {
                    cmbButtonMode.SelectedValue = ButtonModeType.MinozaMode;
                }
                else if (editProfileButtons.buttonMode == (int)RecMic.ButtonOperationMode.Keyboard)
                {
                    // A profile stored in a preset mode seeds profileCustomMode with its current
                    // buttons, so a switch to custom starts from them.
                    if ((editProfileButtons.keyboardOperationType == (int)RecMic.KeyboardOperationType.DragonSpeechRecognition) || (editProfileButtons.keyboardOperationType == (int)RecMic.KeyboardOperationType.WindowsSpeechRecognition))
                    {
                        profileCustomMode.Copy(editProfileButtons);
                    }

                    switch (editProfileButtons.keyboardOperationType)
                    {
                        case (int)RecMic.KeyboardOperationType.CustomMode:
                            cmbButtonMode.SelectedValue = ButtonModeType.CustomMode;
                            break;
                        case (int)RecMic.KeyboardOperationType.DragonSpeechRecognition:
                            cmbButtonMode.SelectedValue = ButtonModeType.DragonSpeechRecognition;
                            break;
                        case (int)RecMic.KeyboardOperationType.WindowsSpeechRecognition:
                            cmbButtonMode.SelectedValue = ButtonModeType.WindowsSpeechRecognition;
                            break;
                        default:
                            // An unknown keyboard type leaves the combo's earlier selection in
                            // place, and the handler call below applies whatever it shows.
                            DebugLog.TraceErr(string.Format("{0}, Invalid keyboardOperationType", methodName));
                            break;
                    }
                }
                else
                {
                    // An unknown buttonMode leaves the list and combo from the previous profile
                    // and skips the setup-mode lock below.
                    DebugLog.TraceErr(string.Format("{0}, Invalid buttonMode", methodName));
                    return;
                }

                // Setting SelectedValue may already have run the handler through the event; this
                // call covers an unchanged index, and a second run returns as not changed.
                CmbButtonMode_SelectedIndexChanged(cmbButtonMode, new EventArgs());
                cmbButtonMode.Invalidate();
            }
            else
            {
                // Older devices are held in event mode with the selector disabled; the explicit
                // call applies it because selectedButtonMode was reset to None.
                cmbButtonMode.Enabled = false;
                grpButtonMode.Enabled = false;

                cmbButtonMode.SelectedValue = ButtonModeType.MinozaMode;
                CmbButtonMode_SelectedIndexChanged(cmbButtonMode, new EventArgs());
            }

            // Setup mode leaves the page read-only by disabling the selector and the list.
            if (ApplicationData.GetInstance().isSetupMode)
            {
                cmbButtonMode.Enabled = false;
                lvButtonSetting.Enabled = false;
            }
        }

        /// <summary>
        /// Sets the button mode to the customize mode.
        /// </summary>
        public void CheckButtonMode()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            // Turns an active preset into custom mode with the same steps as after a keyboard edit
            // in btnFunction_Click; event and custom modes are left alone.
            if ((selectedButtonMode == (int)ButtonModeType.DragonSpeechRecognition) || (selectedButtonMode == (int)ButtonModeType.WindowsSpeechRecognition))
            {
                profileCustomMode.Copy(editProfileButtons);
                cmbButtonMode.SelectedValue = ButtonModeType.CustomMode;
                cmbButtonMode.Invalidate();
            }
        }

        /// <summary>
        /// Sets the button list.
        /// </summary>
        public void ResetButtonSettingListView()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            // Rebuilds the rows from the bound buttons, so ResetRecMic must have run first.
            ResetButtonSettingListViewItems(editProfileButtons);
        }

        /// <summary>
        /// Focus to the specified button item in the ButtonSettingListView.
        /// </summary>
        /// <param name="buttonId">The target buttonId.</param>
        public void NotifyRecMicButtonEvent(oaButtonID buttonId)
        {
            string methodName = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(string.Format("{0}, buttonId: {1}", methodName, buttonId));

            // Device button events are ignored while either drop-down is open, leaving the user's
            // open list undisturbed.
            if (cmbButtonMode.DroppedDown || cmbFunction.DroppedDown)
            {
                DebugLog.TraceDbg(string.Format("{0}, DroppedDown", methodName));
                return;
            }

            // Keeps lvButtonSetting_SelectedIndexChanged from raising SelectedButtonChanged for this
            // selection.
            notify = false;

            lvButtonSetting.Focus();

            // Rows follow lstDisplayButtonIds, so index i selects the matching row; a button whose
            // row is hidden selects nothing.
            for (int i = 0; i < lstDisplayButtonIds.Count; i++)
            {
                if (buttonId == lstDisplayButtonIds[i])
                {
                    lvButtonSetting.Items[i].EnsureVisible();
                    lvButtonSetting.Items[i].Selected = true;
                    break;
                }
            }

            // Restored after the selection so later user selections raise SelectedButtonChanged
            // again.
            notify = true;
        }

        /// <summary>
        /// Releases the unmanaged resources used by the Control and its child controls and
        /// optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only
        /// unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only during explicit disposal, then lets the base
            // class dispose the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// Do not change the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvButtonSetting = new CustomListView();
            this.grpButtonMode = new GroupBox();
            this.SuspendLayout();
            this.lvButtonSetting.Location = new Point(26, 118);
            this.lvButtonSetting.Name = "lvButtonSetting";
            this.lvButtonSetting.Size = new Size(363, 343);
            this.lvButtonSetting.TabIndex = 0;
            this.lvButtonSetting.UseCompatibleStateImageBehavior = false;
            this.lvButtonSetting.ColumnWidthChanged += new ColumnWidthChangedEventHandler(this.lvButtonSetting_ColumnWidthChanged);
            this.lvButtonSetting.ColumnWidthChanging += new ColumnWidthChangingEventHandler(this.lvButtonSetting_ColumnWidthChanging);
            this.lvButtonSetting.SelectedIndexChanged += new EventHandler(this.lvButtonSetting_SelectedIndexChanged);
            this.lvButtonSetting.MouseUp += new MouseEventHandler(this.lvButtonSetting_MouseUp);
            this.grpButtonMode.Location = new Point(27, 28);
            this.grpButtonMode.Name = "grpButtonMode";
            this.grpButtonMode.Size = new Size(363, 66);
            this.grpButtonMode.TabIndex = 1;
            this.grpButtonMode.TabStop = false;
            this.grpButtonMode.Text = "groupBox1";
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grpButtonMode);
            this.Controls.Add(this.lvButtonSetting);
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "ButtonSettingsPage";
            this.Size = new Size(417, 487);
            this.Load += new EventHandler(this.ButtonSettingsPage_Load);
            this.Resize += new EventHandler(this.ButtonSettingsPage_Resize);
            this.ResumeLayout(false);
        }
    }
}
