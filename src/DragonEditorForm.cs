/*
 * Lets the user pick a command for one button: a group combo box chooses one of six command groups
 * or an empty entry. The group's SelectedIndexChanged handler then either fills a second combo box
 * with numbered commands or swaps in a free-text box for the user-command group. On load the
 * dialog localizes its texts and builds the group list, and LoadProfile maps the stored command
 * number to a group by hundreds and selects it; that selection drives the handler before the
 * command itself is selected. OK copies the selection back into the stored profileCommand through
 * SaveProfile, Cancel leaves it alone, and ResetCommitButtonsState keeps OK enabled only for the
 * cases its rules allow. The cmbGroup item order, the CommandGroup values and the command number
 * ranges must stay aligned, because indices and numbers are compared directly.
 */
namespace RecMicConfigurationTool
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using interop.SoltaRel;

    /// <summary>
    /// Dragon User Command editor dialog.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1633:FileMustHaveHeader", Justification = "Reviewed.")]
    [SuppressMessage("Design", "CA1709:Identifiers should be cased correctly", Justification = "Reviewed.")]
    [SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Reviewed.")]
    public partial class DragonEditorForm : Form
    {
        /// <summary>
        /// Class name constant for debugging output.
        /// </summary>
        private static readonly string className = "DragonEditorForm";

        /// <summary>
        /// Dragon command combobox item.
        /// </summary>
        public class CommandComboBoxItem
        {
            /// <summary>
            /// Gets or sets value.
            /// </summary>
            public int Value { get; set; }

            /// <summary>
            /// Gets or sets display name.
            /// </summary>
            public string Display { get; set; }

            /// <summary>
            /// Initializes a new instance of the <see cref="CommandComboBoxItem"/> class.
            /// </summary>
            /// <param name="commandId">Command ID.</param>
            /// <param name="displayName">Diaplay name.</param>
            public CommandComboBoxItem(int commandId, string displayName)
            {
                // Value is the number that SaveProfile writes into the profile and that
                // LoadProfile matches through SelectedValue; Display is the localized text shown
                // in the list. The combo box finds both by the property names given as the
                // ValueMember and DisplayMember strings, so renaming either property breaks the
                // binding without a compile error.
                Value = commandId;
                Display = displayName;
            }
        }

        /// <summary>
        /// Command group combobox item.
        /// </summary>
        private enum CommandGroup : int
        {
            /// <summary>
            /// Each value equals the position of its entry in cmbGroup as built by
            /// InitCommandGroupComboBox, and the code compares SelectedIndex to these values
            /// directly. None is the empty first entry; UserCommand is the only group that uses the
            /// text box instead of the command list.
            /// </summary>
            None = 0,
            /// <summary>
            /// Group n owns the command numbers from n*100+1 up to (n+1)*100, for example 101 to
            /// 103 for ShowDragonWindow and 301 to 310 for Navigation; LoadProfile uses these
            /// ranges to find a stored command's group, and any number of 601 or more belongs to
            /// UserCommand.
            /// </summary>
            ShowDragonWindow = 1,
            DictationAndCorrection = 2,
            Navigation = 3,
            RecognitionMode = 4,
            Playback = 5,
            UserCommand = 6,
        }

        /// <summary>
        /// Button ID.
        /// </summary>
        private oaButtonID buttonId = oaButtonID.OA_BUTTONID_NEW;

        /// <summary>
        /// Parent form handle.
        /// </summary>
        private Form frmParent = null;

        /// <summary>
        /// Profile Dragon Command value.
        /// </summary>
        private ProfileDragonCommand profileCommand;

        /// <summary>
        /// Ignore variable to prevent multi-firing events.
        /// </summary>
        private bool ignore = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="DragonEditorForm"/> class.
        /// </summary>
        /// <param name="frmParent">Parent form.</param>
        /// <param name="profileCommand">Profile Dragon Command value.</param>
        /// <param name="buttonId">Button ID.</param>
        public DragonEditorForm(Form frmParent, ProfileDragonCommand profileCommand, int buttonId)
        {
            // InitializeComponent
            this.InitializeComponent();

            // Store parameters to the local values.
            this.frmParent = frmParent;
            // The stored profileCommand is read only by LoadProfile and written only by
            // SaveProfile.
            this.profileCommand = profileCommand;
            // Enum.ToObject converts the int without checking it against the defined oaButtonID
            // members, so any number is kept; together with the device's button type, the value
            // later decides whether the slide-button command lists are used.
            this.buttonId = (oaButtonID)(Enum.ToObject(typeof(oaButtonID), buttonId));
            // A fixed border with no icon, minimize or maximize box keeps the dialog at the size
            // its designer layout was built for.
            this.ShowIcon = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
        }

        /// <summary>
        /// Dragon command editor dialog "Load" event handler.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event arguments.</param>
        private void DragonEditorForm_Load(object sender, EventArgs e)
        {
            // Each handler logs its class and method name through DebugLog; className supplies the
            // class part.
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            // Localize strings
            this.LocalizeStrings();

            // Customize label appearance
            this.lblWarning.ForeColor = Color.Red;

            // Customize combo box
            this.cmbGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            // DropDownList stops free text being typed into either combo box, so a selection can
            // only come from the item lists; SaveProfile reads the command combo's SelectedValue
            // as one of the bound numbers.
            this.cmbDragonCommand.DropDownStyle = ComboBoxStyle.DropDownList;

            // Override location of text box, because it cannot specify comboboxs in Visual Studio.
            Point location = cmbDragonCommand.Location;
            // The text box is moved onto the command combo box's spot so both occupy the same
            // place; cmbGroup_SelectedIndexChanged then shows at most one of them.
            txtUserCommand.Location = location;

            // DialogLoadCommonProc
            RCTUtility.DialogLoadCommonProc(
                this,
                this.frmParent,
                this.btnOk,
                this.btnCancel,
                this.btnOk);

            // Initialize command group combobox
            this.InitCommandGroupComboBox();

            // Load profile value to the UI
            this.LoadProfile();

            // Update warning label
            if (DragonDll.DragonIsConnected())
            {
                // The calls above run in a needed order: the group list must be filled before
                // LoadProfile sets SelectedIndex, which raises cmbGroup_SelectedIndexChanged and
                // binds the command list that LoadProfile then selects from. The red warning stays
                // visible unless DragonDll.DragonIsConnected returns true here, and it is not
                // rechecked later.
                this.lblWarning.Visible = false;
            }
        }

        /// <summary>
        /// Override OnPaint virtual method to change button appearance when it has a focus.
        /// </summary>
        /// <param name="e">PaintEvent.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Base painting runs first so the common dialog painting, which is given btnOk, draws
            // over it.
            base.OnPaint(e);

            // DialogPaintCommonProc
            RCTUtility.DialogPaintCommonProc(this, e, this.btnOk);
        }

        /// <summary>
        /// Group combobox "SelectedIndexChanged" event handler.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event arguments.</param>
        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds the command input for the group now selected: it picks the label text,
            // decides which of the command list and text box is shown, binds the group's commands
            // and refreshes OK. It runs when LoadProfile sets the initial group and again on each
            // user change.
            string methodName = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);

            // While ignore is set the handler returns at once; the flag is raised only around the
            // DataSource swap below.
            if (ignore)
            {
                return;
            }

            int indexGroup = cmbGroup.SelectedIndex;
            DebugLog.TraceDbg(string.Format("{0} index: {1}", methodName, indexGroup));

            // Without a current RecMic the slide-button test cannot be made, so the handler stops
            // here and leaves the label, visibility, list and OK button as they were.
            RecMic recMic = RecMicList.GetInstance().CurrentRecMic;
            if (recMic == null)
            {
                DebugLog.TraceErr(string.Format("{0}, no currentRecMic", methodName));

                // Exit immediately, because the Dragon's specified command type is invalid.
                return;
            }

            bool isSlidebutton = false;
            // Both conditions are needed: the current device must report a slide button type, and
            // the edited button id must be one that RecMicConstant treats as a slider. If either
            // is false, the lists for other buttons are used.
            if (recMic.buttonType == oaButtonType.OA_BUTTONTYPE_SLIDE && RecMicConstant.GetInstance().IsSliderButton(buttonId))
            {
                isSlidebutton = true;
            }

            // Update commands
            string commandName = Localize.GetString("IDC_DragonEditor_DragonCommand_Label");
            // These defaults apply to any index with no case, such as -1: both inputs end hidden
            // and the list is unbound.
            bool showDragonCommand = false;
            bool showUserCommand = false;
            List<CommandComboBoxItem> items = null;
            switch (indexGroup)
            {
                // The empty group shows the command combo box with no items; because the list is
                // then empty, it gets disabled below and OK stays off.
                case (int)CommandGroup.None:
                    {
                        // Nothing to do, but temporary use a "IDC_DragonEditor_DragonCommand_Label".
                        commandName = Localize.GetString("IDC_DragonEditor_DragonCommand_Label");
                        showDragonCommand = true;
                        break;
                    }

                case (int)CommandGroup.ShowDragonWindow:
                    {
                        commandName = Localize.GetString("IDC_DragonEditor_DragonCommand_Label");
                        showDragonCommand = true;

                        // "Show" Command group list
                        items = new List<CommandComboBoxItem>();
                        // These numbers are stored in the profile, and LoadProfile maps 101 to 200
                        // back to this group, so new entries here must stay in that range.
                        items.Add(new CommandComboBoxItem(101, Localize.GetString("IDC_DragonEditor_Item_DragonMenu")));
                        items.Add(new CommandComboBoxItem(102, Localize.GetString("IDC_DragonEditor_Item_DictationBox")));
                        items.Add(new CommandComboBoxItem(103, Localize.GetString("IDC_DragonEditor_Item_CreateCommand")));
                        break;
                    }

                case (int)CommandGroup.DictationAndCorrection:
                    {
                        commandName = Localize.GetString("IDC_DragonEditor_DragonCommand_Label");
                        showDragonCommand = true;

                        // "Correction" group list
                        items = new List<CommandComboBoxItem>();
                        // The two branches share most numbers but not all: the slide list has nine
                        // items, 201 to 209, while the other list has eleven, adding 210 to 213
                        // and leaving out 202. A stored 202 therefore has no matching item when
                        // the edited button is not a slide button.
                        if (isSlidebutton == true)
                        {
                            // "Dictation and Correction" group list for Slide button.
                            items.Add(new CommandComboBoxItem(201, Localize.GetString("IDC_DragonEditor_Item_MicOn")));
                            items.Add(new CommandComboBoxItem(202, Localize.GetString("IDC_DragonEditor_Item_MicSleep")));

                            // "Correction" group list for Slide button.
                            items.Add(new CommandComboBoxItem(203, Localize.GetString("IDC_DragonEditor_Item_CorrectionMenu")));
                            items.Add(new CommandComboBoxItem(204, Localize.GetString("IDC_DragonEditor_Item_Capitalize")));
                            items.Add(new CommandComboBoxItem(205, Localize.GetString("IDC_DragonEditor_Item_Compound")));
                            items.Add(new CommandComboBoxItem(206, Localize.GetString("IDC_DragonEditor_Item_NewWord")));
                            items.Add(new CommandComboBoxItem(207, Localize.GetString("IDC_DragonEditor_Item_TrainWord")));
                            items.Add(new CommandComboBoxItem(208, Localize.GetString("IDC_DragonEditor_Item_TranscribeRecording")));
                            items.Add(new CommandComboBoxItem(209, Localize.GetString("IDC_DragonEditor_Item_TransferText")));
                        }
                        else
                        {
                            // "Dictation and Correction" group list for Shway or tip button.
                            items.Add(new CommandComboBoxItem(210, Localize.GetString("IDC_DragonEditor_Item_MicToggle")));
                            items.Add(new CommandComboBoxItem(211, Localize.GetString("IDC_DragonEditor_Item_MicDuringPush")));
                            items.Add(new CommandComboBoxItem(201, Localize.GetString("IDC_DragonEditor_Item_MicOn")));
                            items.Add(new CommandComboBoxItem(212, Localize.GetString("IDC_DragonEditor_Item_MicOffStop")));
                            items.Add(new CommandComboBoxItem(213, Localize.GetString("IDC_DragonEditor_Item_MicSleepOn")));

                            // "Correction" group list for Shwat or tip button.
                            items.Add(new CommandComboBoxItem(203, Localize.GetString("IDC_DragonEditor_Item_CorrectionMenu")));
                            items.Add(new CommandComboBoxItem(204, Localize.GetString("IDC_DragonEditor_Item_Capitalize")));
                            items.Add(new CommandComboBoxItem(205, Localize.GetString("IDC_DragonEditor_Item_Compound")));
                            items.Add(new CommandComboBoxItem(206, Localize.GetString("IDC_DragonEditor_Item_NewWord")));
                            items.Add(new CommandComboBoxItem(207, Localize.GetString("IDC_DragonEditor_Item_TrainWord")));
                            items.Add(new CommandComboBoxItem(208, Localize.GetString("IDC_DragonEditor_Item_TranscribeRecording")));
                            items.Add(new CommandComboBoxItem(209, Localize.GetString("IDC_DragonEditor_Item_TransferText")));
                        }

                        break;
                    }

                case (int)CommandGroup.Navigation:
                    {
                        commandName = Localize.GetString("IDC_DragonEditor_DragonCommand_Label");
                        showDragonCommand = true;

                        // "Navigation" group list
                        items = new List<CommandComboBoxItem>();
                        // Numbers 301 to 310 fall in the 301–400 range that LoadProfile maps to
                        // Navigation.
                        items.Add(new CommandComboBoxItem(301, Localize.GetString("IDC_DragonEditor_Item_CursorBackword")));
                        items.Add(new CommandComboBoxItem(302, Localize.GetString("IDC_DragonEditor_Item_CursorForward")));
                        items.Add(new CommandComboBoxItem(303, Localize.GetString("IDC_DragonEditor_Item_SelectBack")));
                        items.Add(new CommandComboBoxItem(304, Localize.GetString("IDC_DragonEditor_Item_SelectForward")));
                        items.Add(new CommandComboBoxItem(305, Localize.GetString("IDC_DragonEditor_Item_PressOK")));
                        items.Add(new CommandComboBoxItem(306, Localize.GetString("IDC_DragonEditor_Item_PressCancel")));
                        items.Add(new CommandComboBoxItem(307, Localize.GetString("IDC_DragonEditor_Item_TabForward")));
                        items.Add(new CommandComboBoxItem(308, Localize.GetString("IDC_DragonEditor_Item_PreviousField")));
                        items.Add(new CommandComboBoxItem(309, Localize.GetString("IDC_DragonEditor_Item_NextField")));
                        items.Add(new CommandComboBoxItem(310, Localize.GetString("IDC_DragonEditor_Item_ClearDelimiters")));
                        break;
                    }

                case (int)CommandGroup.RecognitionMode:
                    {
                        commandName = Localize.GetString("IDC_DragonEditor_DragonCommand_Label");
                        showDragonCommand = true;

                        // "Recognition Mode" group list
                        items = new List<CommandComboBoxItem>();
                        // Numbers 401 to 406 fall in LoadProfile's 401–500 range for
                        // RecognitionMode.
                        items.Add(new CommandComboBoxItem(401, Localize.GetString("IDC_DragonEditor_Item_SwitchNormalMode")));
                        items.Add(new CommandComboBoxItem(402, Localize.GetString("IDC_DragonEditor_Item_SwitchDictationMode")));
                        items.Add(new CommandComboBoxItem(403, Localize.GetString("IDC_DragonEditor_Item_SwitchCommandMode")));
                        items.Add(new CommandComboBoxItem(404, Localize.GetString("IDC_DragonEditor_Item_SwitchNumberMode")));
                        items.Add(new CommandComboBoxItem(405, Localize.GetString("IDC_DragonEditor_Item_SwitchSpellMode")));
                        items.Add(new CommandComboBoxItem(406, Localize.GetString("IDC_DragonEditor_Item_SwitchHiddenMode")));
                        break;
                    }

                case (int)CommandGroup.Playback:
                    {
                        commandName = Localize.GetString("IDC_DragonEditor_DragonCommand_Label");
                        showDragonCommand = true;

                        // "Playback" group list
                        items = new List<CommandComboBoxItem>();
                        // The slide list is a subset here: slide buttons get 501 to 504, while
                        // other buttons also get 505 and 506, placed right after Play.
                        if (isSlidebutton == true)
                        {
                            // "Playback" group list for Slide button.
                            items.Add(new CommandComboBoxItem(501, Localize.GetString("IDC_DragonEditor_Item_Play")));
                            items.Add(new CommandComboBoxItem(502, Localize.GetString("IDC_DragonEditor_Item_FastPlayback")));
                            items.Add(new CommandComboBoxItem(503, Localize.GetString("IDC_DragonEditor_Item_FastForward")));
                            items.Add(new CommandComboBoxItem(504, Localize.GetString("IDC_DragonEditor_Item_Rewind")));
                        }
                        else
                        {
                            // "Playback" group list for Shwat or tip button.
                            items.Add(new CommandComboBoxItem(501, Localize.GetString("IDC_DragonEditor_Item_Play")));
                            items.Add(new CommandComboBoxItem(505, Localize.GetString("IDC_DragonEditor_Item_PlayDuringPush")));
                            items.Add(new CommandComboBoxItem(506, Localize.GetString("IDC_DragonEditor_Item_PlayToggle")));
                            items.Add(new CommandComboBoxItem(502, Localize.GetString("IDC_DragonEditor_Item_FastPlayback")));
                            items.Add(new CommandComboBoxItem(503, Localize.GetString("IDC_DragonEditor_Item_FastForward")));
                            items.Add(new CommandComboBoxItem(504, Localize.GetString("IDC_DragonEditor_Item_Rewind")));
                        }

                        break;
                    }

                case (int)CommandGroup.UserCommand:
                    {
                        // This group has no list; it switches the label to the user-command text
                        // and shows the text box, whose content SaveProfile stores together with
                        // the number 601.
                        commandName = Localize.GetString("IDC_DragonEditor_UserCommand_Label");
                        showUserCommand = true;
                        break;
                    }
            }

            // Update label
            if (lblCommand.Text != commandName)
            {
                // Each property below is written only when its value differs from the new one.
                lblCommand.Text = commandName;
            }

            if (cmbDragonCommand.Visible != showDragonCommand)
            {
                cmbDragonCommand.Visible = showDragonCommand;
            }

            if (txtUserCommand.Visible != showUserCommand)
            {
                // Update Visible
                txtUserCommand.Visible = showUserCommand;
            }

            // The member names are set before DataSource, so the new binding shows Display and
            // returns Value from SelectedValue.
            this.cmbDragonCommand.ValueMember = "Value";
            this.cmbDragonCommand.DisplayMember = "Display";

            ignore = true;

            // Clear contents of combobox
            if (items != null && items.Count > 0)
            {
                // Each group change binds a freshly built list; a missing or empty list unbinds
                // the combo box, which leaves it with no items.
                cmbDragonCommand.DataSource = items;
            }
            else
            {
                cmbDragonCommand.DataSource = null;
            }

            ignore = false;

            // Enabled is adjusted only while the list is shown, so for the user-command group the
            // hidden combo box keeps its previous Enabled state. A bound list enables it; no list
            // disables it.
            if (cmbDragonCommand.Visible)
            {
                bool enable = false;
                if (cmbDragonCommand.Items.Count > 0)
                {
                    enable = true;
                }

                if (cmbDragonCommand.Enabled != enable)
                {
                    cmbDragonCommand.Enabled = enable;
                }
            }

            // Whether OK is allowed depends on the new group, so it is recomputed after every
            // group change.
            this.ResetCommitButtonsState();
        }

        /// <summary>
        /// Commmand TextBox "TextChanged" event handler.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event arguments.</param>
        private void txtUserCommand_TextChanged(object sender, EventArgs e)
        {
            // Typing can move the text length between zero and non-zero, which toggles OK while
            // the user-command group is selected.
            this.ResetCommitButtonsState();
        }

        /// <summary>
        /// Dragon command editor dialog "OK" button's "Click" event handler.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event arguments.</param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // SaveProfile runs before DialogResult is set, so the profile already holds the new
            // command when the caller sees OK.
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            // Update profile from the UI
            this.SaveProfile();
            this.DialogResult = DialogResult.OK;

            // Close itself
            this.Close();
        }

        /// <summary>
        /// Dragon command editor dialog "Cancel" button's "Click" event handler.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event arguments.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            // Cancel skips SaveProfile, so profileCommand keeps what LoadProfile read.
            this.DialogResult = DialogResult.Cancel;

            // Close itself
            this.Close();
        }

        /// <summary>
        /// Localize strings.
        /// </summary>
        private void LocalizeStrings()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            // lblCommand is not set here; the group handler sets it to the command or user-command
            // label once a group is selected.
            this.Text = Localize.GetString("IDC_DragonEditor_Title");

            this.lblMessage.Text = Localize.GetString("IDC_DragonEditor_Message");
            this.lblWarning.Text = Localize.GetString("IDC_DragonEditor_Warning");
            this.lblGroup.Text = Localize.GetString("IDC_DragonEditor_Group_Label");

            this.btnOk.Text = Localize.GetString("IDS_Button_OK");
            this.btnCancel.Text = Localize.GetString("IDS_Button_Cancel");
        }

        /// <summary>
        /// Initialize command group combobox.
        /// </summary>
        private void InitCommandGroupComboBox()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            // Clear all values from combbox
            cmbGroup.Items.Clear();

            // Zero group is treated as special item.
            cmbGroup.Items.Add("");

            // Initialize combobox value by Localized values.
            cmbGroup.Items.Add(Localize.GetString("IDC_DragonEditor_Group_ShowWindow"));
            // Item order must match CommandGroup: the empty string added first sits at index 0 for
            // None, and each following Add takes the next value, ending with UserCommand at 6.
            cmbGroup.Items.Add(Localize.GetString("IDC_DragonEditor_Group_Dictation"));
            cmbGroup.Items.Add(Localize.GetString("IDC_DragonEditor_Group_Navigation"));
            cmbGroup.Items.Add(Localize.GetString("IDC_DragonEditor_Group_RecognitionMode"));
            cmbGroup.Items.Add(Localize.GetString("IDC_DragonEditor_Group_Playback"));
            cmbGroup.Items.Add(Localize.GetString("IDC_DragonEditor_Group_UserCommand"));
        }

        /// <summary>
        /// Load profile value to the UI.
        /// </summary>
        public void LoadProfile()
        {
            // Maps the stored number to its group by hundreds, then selects the group and the
            // command to match.
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            // Find command group index from profile value
            CommandGroup groupIndex = CommandGroup.None;
            // The checks run from the highest bound down, so the first match wins. For example,
            // 305 fails the 601, 501 and 401 tests but passes 301 and becomes Navigation; 650
            // becomes UserCommand; anything below 101, including 0 or negatives, stays None.
            if (this.profileCommand.command >= 601)
            {
                groupIndex = CommandGroup.UserCommand;
            }
            else if (this.profileCommand.command >= 501)
            {
                groupIndex = CommandGroup.Playback;
            }
            else if (this.profileCommand.command >= 401)
            {
                groupIndex = CommandGroup.RecognitionMode;
            }
            else if (this.profileCommand.command >= 301)
            {
                groupIndex = CommandGroup.Navigation;
            }
            else if (this.profileCommand.command >= 201)
            {
                groupIndex = CommandGroup.DictationAndCorrection;
            }
            else if (this.profileCommand.command >= 101)
            {
                groupIndex = CommandGroup.ShowDragonWindow;
            }

            // Select combo box items by found values
            this.cmbGroup.SelectedIndex = (int)groupIndex;

            // Setting SelectedIndex above raises cmbGroup_SelectedIndexChanged when the index
            // changes, which binds the group's list; only after that can SelectedValue find the
            // item whose Value equals the stored number.
            if (groupIndex != CommandGroup.None)
            {
                this.cmbDragonCommand.SelectedValue = this.profileCommand.command;
            }

            // Only exactly 601 restores the text. Other numbers of 601 or more still select the
            // user-command group but leave the text box empty, so OK starts disabled.
            if (this.profileCommand.command == 601)
            {
                this.txtUserCommand.Text = this.profileCommand.userCommand;
            }
        }

        /// <summary>
        /// Save profile value from the UI.
        /// </summary>
        public void SaveProfile()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            // The user-command group always saves the fixed number 601 with the box's text, and
            // LoadProfile needs exactly that number to restore the text.
            if (cmbGroup.SelectedIndex == (int)CommandGroup.UserCommand)
            {
                // Set numerical value to Dragon Command in profile
                this.profileCommand.command = 601;
                this.profileCommand.userCommand = txtUserCommand.Text;
            }
            else
            {
                // With the empty group nothing is written, so the previous command stays; OK is
                // disabled in that case. For the other groups, the bound Value of the selected
                // item is unboxed as an int.
                if (cmbGroup.SelectedIndex != (int)CommandGroup.None)
                {
                    this.profileCommand.command = (int)cmbDragonCommand.SelectedValue;
                }
            }
        }

        /// <summary>
        /// Reset states of OK and Cancel buttons.
        /// </summary>
        private void ResetCommitButtonsState()
        {
            // OK is enabled for any of the five listed groups whether or not a command item is
            // selected. For the user-command group it is enabled only when the text is non-empty,
            // and it is never enabled for the empty group or an unknown index. The Cancel button
            // is not changed here.
            bool enableOkBtn = false;

            if (cmbGroup.SelectedIndex == (int)CommandGroup.UserCommand)
            {
                if (txtUserCommand.Text.Length > 0)
                {
                    // Enable OK button
                    enableOkBtn = true;
                }
            }
            else
            {
                if (cmbGroup.SelectedIndex != (int)CommandGroup.None)
                {
                    enableOkBtn = true;
                }
            }

            this.btnOk.Enabled = enableOkBtn;
        }
    }
}
