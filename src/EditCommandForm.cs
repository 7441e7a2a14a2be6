/*
 * Edits the ordered operation steps of one stored button or wheel entry, or of one motion event,
 * for the target application taken from the preferences. Each constructor sets the mode by
 * creating one working object, profileButton or profileMotion. On load, LoadProfile finds the
 * stored entry through the current RecMic, passes it to that object's Copy, and points
 * lstProfileCommand at the object's command list. Add, Edit, Delete, Up and Down change that list
 * through per-type editor dialogs and redraw lvOperationSteps, whose rows follow the list by
 * index. OK writes the result back and saves the profile; both OK and Cancel record the chosen
 * command type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// EditCommandForm
    /// Display(TYPE:EDIT COMMAND)
    /// <summary>
    public class EditCommandForm : Form
    {
        /// <summary>
        /// Prefix for every trace line, which is formatted with the current method name, as in
        /// "(EditCommandForm:btnOk_Click)".
        /// </summary>
        private static readonly String className = "EditCommandForm";

        #region Constructor
        /// <summary>
        /// Constructor Normal
        /// </summary>
        /// <parameter>
        /// frmParent  : Parent form
        /// buttonType : OA_BUTTONWHEEL_TYPE_BUTTON or OA_BUTTONWHEEL_TYPE_WHEEL
        /// buttonId   : button id
        /// shift      :
        /// ctrl       :
        /// </parameter>
        public EditCommandForm(Form frmParent, int buttonType, int buttonId, Boolean shift, Boolean ctrl)
        {
            // The controls must exist before the fields and window style below are set, and before
            // the Load handler runs its setup.
            InitializeComponent();

            this.frmParent = frmParent;
            // The target application is read once, here. GetProfileApplicationControlButton and
            // GetProfileApplicationControlMotion use it as a lookup key, so a later change to the
            // preference does not affect a form that is already open.
            target = ApplicationData.GetInstance().preference.targetApp;
            this.buttonType = buttonType;
            this.buttonId = buttonId;
            this.shift = shift;
            this.ctrl = ctrl;
            // A fresh, empty working object that LoadProfile fills from the stored entry. Its
            // being non-null also puts the form in button mode, because this constructor leaves
            // profileMotion null and the rest of the form branches on which of the two is set.
            profileButton = new ProfileApplicationControlButton();
            // Makes this a fixed-size dialog without an icon or minimize and maximize boxes; the
            // motion constructor repeats the same four settings.
            this.ShowIcon = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
        }
        /// <summary>
        /// Constructor Motion
        /// </summary>
        /// <parameter>
        /// frmParent   : Parent form
        /// motionEvent : OA_EVENT_MOTION_LAIDDOWN or OA_EVENT_MOTION_PICKEDUP
        /// <summary>
        public EditCommandForm(Form frmParent, int motionEvent)
        {
            // Same setup order as the button constructor, but only motionEvent is recorded.
            // buttonType, buttonId, shift and ctrl keep their defaults of 0 and false in this
            // mode.
            InitializeComponent();

            this.frmParent = frmParent;
            target = ApplicationData.GetInstance().preference.targetApp;
            this.motionEvent = motionEvent;
            // Non-null only in motion mode, with profileButton left null, so LoadProfile,
            // SaveProfile and the OK handler take only their motion branches.
            profileMotion = new ProfileApplicationControlMotion();
            this.ShowIcon = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
        }
        #endregion

        #region EventHandler
        /// <summary>
        /// OnLoad
        /// <summary>
        private void EditCommandForm_Load(object sender, EventArgs e)
        {
            // The order of setup matters. Strings and the combo box come first. LoadProfile must
            // run before the name box and list view are filled, because it is what points
            // lstProfileCommand at the loaded steps. The button states are reset last so that they
            // see the filled list.
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            LocalizeStrings();

            // Init ComboBox of command type
            InitCommandTypeComboBox();

            // Init ListView of operation steps
            InitOperationStepsListView();

            // Shared dialog setup with the parent form and the OK and Cancel buttons.
            RCTUtility.DialogLoadCommonProc(this, frmParent, btnOk, btnCancel, btnOk);

            // Load Profile
            LoadProfile();

            // Only one of the two working objects is non-null, so at most one of these assignments
            // runs. The name is shown in its localized form, and btnOk_Click compares against the
            // same form to decide whether the user renamed it. If LoadProfile failed, the name
            // comes from the empty working object and the list stays empty.
            if (profileButton != null)
            {
                txtName.Text = Localize.GetInstance().GetLocalizeCommandName(profileButton.name);
            }
            if (profileMotion != null)
            {
                txtName.Text = Localize.GetInstance().GetLocalizeCommandName(profileMotion.name);
            }

            // Init ListView(Reset)
            ResetOperationStepsListView();

            // Init buttons state
            ResetButtonsState();

            // Restores the last used command type, but only if it matches one of the five combo
            // box items. A stored value that is not offered falls back to Dragon.
            Boolean bExist = false;

            foreach (var item in cmbCommandType.Items)
            {
                // The items are the CommandTypeComboBoxItem objects bound in
                // InitCommandTypeComboBox, compared by their integer Value.
                if (((CommandTypeComboBoxItem)item).Value == ApplicationData.GetInstance().preference.commandType)
                {
                    bExist = true;
                    break;
                }
            }
            if (bExist)
            {
                cmbCommandType.SelectedValue = ApplicationData.GetInstance().preference.commandType;
            }
            else
            {
                cmbCommandType.SelectedValue = (int)ProfileCommand.COMMAND_TYPE.Dragon;
            }
        }

        /// <summary>
        /// OnPaint
        /// <summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Base painting runs first, then the shared dialog drawing for the OK button is done
            // on top of it.
            base.OnPaint(e);

            RCTUtility.DialogPaintCommonProc(this, e, btnOk);
        }

        /// <summary>
        /// Column width of lvOperationSteps is changing (keep fixed)
        /// <summary>
        private void lvOperationSteps_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            // Restores the current width and cancels the change, so the user cannot drag the
            // column borders. The widths stay as set in InitOperationStepsListView.
            e.NewWidth = lvOperationSteps.Columns[e.ColumnIndex].Width;
            e.Cancel = true;
        }

        /// <summary>
        /// Index of listview item was changed
        /// <summary>
        private void lvOperationSteps_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selection decides which of Add, Edit, Delete, Up and Down are enabled.
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            ResetButtonsState();
        }

        /// <summary>
        /// Button "OK" : Click
        /// <summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The OK path writes the name, copies the working object back to the stored entry,
            // saves the whole profile, records the chosen command type and closes with
            // DialogResult.OK.
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            if (profileButton != null)
            {
                // The name is replaced only when the text differs from the localized form of the
                // current name. Leaving the displayed name untouched therefore keeps the stored
                // name as it was, rather than writing the localized text over it.
                if (txtName.Text != Localize.GetInstance().GetLocalizeCommandName(profileButton.name))
                {
                    profileButton.name = txtName.Text;
                }
            }
            if (profileMotion != null)
            {
                if (txtName.Text != Localize.GetInstance().GetLocalizeCommandName(profileMotion.name))
                {
                    profileMotion.name = txtName.Text;
                }
            }

            // Save Profile
            SaveProfile();
            // Runs after SaveProfile so that the saved profile includes the entry just written
            // back. The result of SaveProfile is not checked, so this save also runs when the
            // stored entry was not found.
            ApplicationData.GetInstance().SaveProfile();

            // SelectedValue is the int Value of the bound item, which this cast relies on.
            ApplicationData.GetInstance().preference.commandType = (int)cmbCommandType.SelectedValue;
            // DialogResult is set before Close so that the caller of ShowDialog receives OK.
            DialogResult = System.Windows.Forms.DialogResult.OK;

            Close();
        }

        /// <summary>
        /// Button "Cancel" : Click
        /// <summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel does not call SaveProfile, so this form does not pass the working object back
            // to the stored entry. The chosen command type is still recorded.
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            ApplicationData.GetInstance().preference.commandType = (int)cmbCommandType.SelectedValue;
            DialogResult = System.Windows.Forms.DialogResult.Cancel;

            Close();
        }

        /// <summary>
        /// Button "Add" : Click
        /// <summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Creates an empty command of the type chosen in the combo box and lets its editor
            // dialog fill it. The command is appended to the list only if the editor returns OK.
            String strFunctionName = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strFunctionName);

            // SelectedValue arrives as a boxed int from the bound items, so Enum.ToObject turns it
            // into the enum for the comparisons below.
            ProfileCommand.COMMAND_TYPE commandType = (ProfileCommand.COMMAND_TYPE)Enum.ToObject(typeof(ProfileCommand.COMMAND_TYPE), cmbCommandType.SelectedValue);
            ProfileCommand newCommand = null;
            Form frmEditor = null;

            if (commandType == ProfileCommand.COMMAND_TYPE.Dragon)
            {
                // Check the existence of dragon commands in lstProfileCommand
                for (int i = 0; i < lstProfileCommand.Count; i++)
                {
                    // A list may hold at most one Dragon step. If one already exists, an error is
                    // shown, owned by the parent form, and nothing is added.
                    ProfileCommand command = lstProfileCommand[i];
                    if (command.commandType == ProfileCommand.COMMAND_TYPE.Dragon)
                    {
                        // Error (already exist)
                        MessageForm.Show(frmParent,
                                        Localize.GetString("IDS_AppName_Title"),
                                        Localize.GetString("IDS_ECD_AddOperation_ErrMsg"),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error,
                                        MessageBoxDefaultButton.Button1,
                                        MessageBoxDefaultButton.Button1);
                        return;
                    }
                }

                newCommand = new ProfileDragonCommand();
                // The Dragon editor is the only editor that also receives buttonId; in motion mode
                // buttonId is 0.
                frmEditor = new DragonEditorForm(this, (ProfileDragonCommand)newCommand, buttonId);
            }
            else if (commandType == ProfileCommand.COMMAND_TYPE.Shortcut)
            {
                newCommand = new ProfileShortcutCommand();
                frmEditor = new ShortcutEditorForm(this, (ProfileShortcutCommand)newCommand);
            }
            else if (commandType == ProfileCommand.COMMAND_TYPE.StartApplication)
            {
                newCommand = new ProfileStartApplicationCommand();
                frmEditor = new StartApplicationEditorForm(this, (ProfileStartApplicationCommand)newCommand);
            }
            else if (commandType == ProfileCommand.COMMAND_TYPE.Text)
            {
                newCommand = new ProfileTextCommand();
                frmEditor = new TextEditorForm(this, (ProfileTextCommand)newCommand);
            }
            else if (commandType == ProfileCommand.COMMAND_TYPE.Waiting)
            {
                newCommand = new ProfileWaitingCommand();
                frmEditor = new WaitingEditorForm(this, (ProfileWaitingCommand)newCommand);
            }

            // Error
            if (newCommand == null
             || frmEditor == null)
            {
                // Reached only if the enum value matches none of the five branches above.
                DebugLog.TraceErr(String.Format("{0} error", strFunctionName));
                return;
            }

            // Display editor dialog
            if (frmEditor.ShowDialog() != DialogResult.OK)
            {
                // The editor is disposed on both paths. On any result other than OK, the new
                // command is dropped.
                frmEditor.Dispose();
                return;
            }
            frmEditor.Dispose();

            // New steps are appended at the end. The whole list view is then rebuilt so that its
            // rows match lstProfileCommand by index again.
            lstProfileCommand.Add(newCommand);
            ResetOperationStepsListView();
        }

        /// <summary>
        /// Button "Edit" : Click
        /// <summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Opens the editor on the selected step's own command object. On OK, only that row is
            // refreshed instead of the whole list view.
            String strFunctionName = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strFunctionName);

            // ResetButtonsState disables Edit without a selection, but the handler still checks
            // before reading the index.
            if (lvOperationSteps.SelectedItems.Count <= 0)
            {
                // Error
                DebugLog.TraceErr(String.Format("{0} Not selected", strFunctionName));
                return;
            }

            // MultiSelect is off, so the first selected index is the only one, and it doubles as
            // the index into lstProfileCommand.
            int row = lvOperationSteps.SelectedIndices[0];

            // Guards against a list view that has more rows than there are commands.
            if (row >= lstProfileCommand.Count)
            {
                // Error
                DebugLog.TraceErr(String.Format("{0} Invalid index", strFunctionName));
                return;
            }

            ProfileCommand command = lstProfileCommand[row];
            Form frmEditor = null;

            // The command object itself is handed to the editor, so the edit applies directly to
            // the step held in lstProfileCommand.
            if (command.commandType == ProfileCommand.COMMAND_TYPE.Dragon)
            {
                frmEditor = new DragonEditorForm(this, (ProfileDragonCommand)command, buttonId);
            }
            else if (command.commandType == ProfileCommand.COMMAND_TYPE.Shortcut)
            {
                frmEditor = new ShortcutEditorForm(this, (ProfileShortcutCommand)command);
            }
            else if (command.commandType == ProfileCommand.COMMAND_TYPE.StartApplication)
            {
                frmEditor = new StartApplicationEditorForm(this, (ProfileStartApplicationCommand)command);
            }
            else if (command.commandType == ProfileCommand.COMMAND_TYPE.Text)
            {
                frmEditor = new TextEditorForm(this, (ProfileTextCommand)command);
            }
            else if (command.commandType == ProfileCommand.COMMAND_TYPE.Waiting)
            {
                frmEditor = new WaitingEditorForm(this, (ProfileWaitingCommand)command);
            }
            // Error
            if (frmEditor == null)
            {
                // Reached only for a command whose type matches none of the five branches.
                DebugLog.TraceErr(String.Format("{0} error", strFunctionName));
                return;
            }

            // Display editor dialog
            if (frmEditor.ShowDialog() != DialogResult.OK)
            {
                frmEditor.Dispose();
                return;
            }
            frmEditor.Dispose();

            // Reset ListView item
            ResetOperationStepsListViewItem(row);
        }

        /// <summary>
        /// Button "Delete" : Click
        /// <summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Removes the selected step after a Yes/No confirmation whose default button is No,
            // then keeps a nearby row selected.
            String strFunctionName = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strFunctionName);

            if (lvOperationSteps.SelectedItems.Count <= 0)
            {
                // Error
                DebugLog.TraceErr(String.Format("{0} Not selected", strFunctionName));
                return;
            }

            int row = lvOperationSteps.SelectedIndices[0];
            if (row >= lstProfileCommand.Count)
            {
                // Error
                DebugLog.TraceErr(String.Format("{0} Invalid index", strFunctionName));
                return;
            }

            // Check whether to delete
            if (MessageForm.Show(this,
                                Localize.GetString("IDS_AppName_Title"),
                                Localize.GetString("IDS_ECD_DeleteOperation_Confirmation"),
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.None,
                                MessageBoxDefaultButton.Button1,
                                MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }

            // Reset
            lstProfileCommand.RemoveAt(row);
            // Rebuilding clears the selection, so a row is reselected below.
            ResetOperationStepsListView();

            // The row above the deleted one gets the selection. Deleting row 3 selects row 2,
            // while deleting row 0 selects the new row 0 if any rows are left.
            if (row > 0)
            {
                row--;
            }
            // Focus returns to the list view so that the reselected row is shown as selected.
            lvOperationSteps.Focus();
            // If the last remaining step was deleted, the list view is empty and nothing is
            // selected.
            if (lvOperationSteps.Items.Count > row)
            {
                lvOperationSteps.Items[row].Selected = true;
            }
            // Called directly here. Up and Down do not call it; they leave the update to the
            // SelectedIndexChanged event that fires when a row is selected.
            ResetButtonsState();
        }

        /// <summary>
        /// Button "Up" : Click
        /// <summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            // Moves the selected step one place earlier by removing it and reinserting it, then
            // selects it at its new row.
            String strFunctionName = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strFunctionName);

            if (lvOperationSteps.SelectedItems.Count <= 0)
            {
                // Error
                DebugLog.TraceErr(String.Format("{0} Not selected", strFunctionName));
                return;
            }

            int row = lvOperationSteps.SelectedIndices[0];
            // Row 0 has no earlier place, so it is rejected along with any index past the end of
            // the list.
            if (row == 0 || row >= lstProfileCommand.Count)
            {
                // Error
                DebugLog.TraceErr(String.Format("{0} Invalid index", strFunctionName));
                return;
            }

            // Change index
            ProfileCommand command = lstProfileCommand[row];
            // For row 2, the step is removed from index 2 and inserted at index 1, which swaps it
            // with the step that was at index 1.
            lstProfileCommand.RemoveAt(row);
            lstProfileCommand.Insert(row - 1, command);

            ResetOperationStepsListView();

            // Follows the moved step so that the selection stays on it.
            row--;
            lvOperationSteps.Focus();

            if (lvOperationSteps.Items.Count > row)
            {
                lvOperationSteps.Items[row].Selected = true;
            }
        }

        /// <summary>
        /// Button "Down" : Click
        /// <summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            // Mirror of btnUp_Click that moves the selected step one place later.
            String strFunctionName = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strFunctionName);

            if (lvOperationSteps.SelectedItems.Count <= 0)
            {
                // Error
                DebugLog.TraceErr(String.Format("{0} Not selected", strFunctionName));
                return;
            }

            int row = lvOperationSteps.SelectedIndices[0];
            // The last row cannot move down. With an empty list, Count - 1 is -1, which no
            // selected row can equal; the second test covers indices past the end.
            if (row == lstProfileCommand.Count - 1 || row >= lstProfileCommand.Count)
            {
                // Error
                DebugLog.TraceErr(String.Format("{0} Invalid index", strFunctionName));
                return;
            }

            // Change index
            ProfileCommand command = lstProfileCommand[row];
            lstProfileCommand.RemoveAt(row);
            // For row 1 in a list of 3, the step is removed from index 1 and inserted at index 2,
            // so it ends up last.
            lstProfileCommand.Insert(row + 1, command);

            ResetOperationStepsListView();

            row++;
            lvOperationSteps.Focus();

            if (lvOperationSteps.Items.Count > row)
            {
                lvOperationSteps.Items[row].Selected = true;
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// Localize Strings
        /// <summary>
        private void LocalizeStrings()
        {
            // Replaces the designer placeholder texts, such as "button1", with localized strings
            // for the title, labels and buttons.
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            Text = Localize.GetString("IDS_ECD_Title");

            lblName.Text = Localize.GetString("IDS_ECD_Name_Label");
            grpOperationSteps.Text = Localize.GetString("IDS_ECD_OperationSteps_Label");
            lblCommandType.Text = Localize.GetString("IDS_ECD_CommandType_Label");

            btnAdd.Text = Localize.GetString("IDS_Button_Add");
            btnEdit.Text = Localize.GetString("IDS_Button_Edit");
            btnDelete.Text = Localize.GetString("IDS_Button_Delete");
            btnUp.Text = Localize.GetString("IDS_Button_Up");
            btnDown.Text = Localize.GetString("IDS_Button_Down");

            btnOk.Text = Localize.GetString("IDS_Button_OK");
            btnCancel.Text = Localize.GetString("IDS_Button_Cancel");
        }

        /// <summary>
        /// Init ComboBox of command type
        /// <summary>
        private void InitCommandTypeComboBox()
        {
            // DropDownList stops the user from typing a value, so they can only pick one of the
            // bound items.
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            cmbCommandType.DropDownStyle = ComboBoxStyle.DropDownList;

            // Init items
            List<CommandTypeComboBoxItem> lstTypes = new List<CommandTypeComboBoxItem>();
            // Five command types, each pairing its enum value as an int with its localized name.
            // btnAdd_Click converts Value back to the enum.
            lstTypes.Add(new CommandTypeComboBoxItem((int)ProfileCommand.COMMAND_TYPE.Dragon, Localize.GetString("IDS_ECD_Type_Item_Dragon")));
            lstTypes.Add(new CommandTypeComboBoxItem((int)ProfileCommand.COMMAND_TYPE.Shortcut, Localize.GetString("IDS_ECD_Type_Item_Shortcut")));
            lstTypes.Add(new CommandTypeComboBoxItem((int)ProfileCommand.COMMAND_TYPE.StartApplication, Localize.GetString("IDS_ECD_Type_Item_StartApp")));
            lstTypes.Add(new CommandTypeComboBoxItem((int)ProfileCommand.COMMAND_TYPE.Text, Localize.GetString("IDS_ECD_Type_Item_Text")));
            lstTypes.Add(new CommandTypeComboBoxItem((int)ProfileCommand.COMMAND_TYPE.Waiting, Localize.GetString("IDS_ECD_Type_Item_Waiting")));

            // These strings name properties of CommandTypeComboBoxItem, so renaming Value or
            // Display breaks the binding.
            cmbCommandType.ValueMember = "Value";
            cmbCommandType.DisplayMember = "Display";
            cmbCommandType.DataSource = lstTypes;
        }

        /// <summary>
        /// Init ListView of operation steps
        /// <summary>
        private void InitOperationStepsListView()
        {
            // Details view with one selectable row at a time. Edit, Delete, Up and Down all read
            // only the first selected index.
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            lvOperationSteps.View = View.Details;
            lvOperationSteps.FullRowSelect = true;
            lvOperationSteps.GridLines = true;
            lvOperationSteps.MultiSelect = false;

            // [memo] For maintaining the row height of the ListView ItemHeight is fixed at 22
            lvOperationSteps.SmallImageList = new ImageList();
            // No images are added to this list; it is assigned only for its image size.
            lvOperationSteps.SmallImageList.ImageSize = new System.Drawing.Size(1, 22);

            // Add columns
            lvOperationSteps.Columns.Add(Localize.GetString("IDS_ECD_Steps_Column_Type"));
            // Column 0 holds the step type and column 1 its value, matching the two strings each
            // row gets from BaseCmd.
            lvOperationSteps.Columns.Add(Localize.GetString("IDS_ECD_Steps_Column_Value"));

            // Adjust width of columns
            bool isDCTab = ApplicationData.GetInstance().preference.deviceConfigurationTab != null;

            // Splits the width evenly between the two columns, less a margin of 2 each. For
            // example, a width of 526 gives 526 / 2 = 263, minus 2, so 261 per column; integer
            // division drops any odd pixel.
            int width = lvOperationSteps.Width;

            width = width / 2;
            width -= 2; // Margin

            lvOperationSteps.Columns[0].Width = width;
            lvOperationSteps.Columns[1].Width = width;
        }

        /// <summary>
        /// Reset ListView item
        /// <summary>
        private Boolean ResetOperationStepsListViewItem(int row)
        {
            // Refreshes the two cells of one existing row from its command without rebuilding the
            // list. Returns false if the row is out of range for either the list view or
            // lstProfileCommand, or if the command type is not one of the five.
            String strFunctionName = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(String.Format("{0} row: {1}", strFunctionName, row));

            if (row >= lvOperationSteps.Items.Count
             || row >= lstProfileCommand.Count)
            {
                DebugLog.TraceErr(String.Format("{0} Parameter error", strFunctionName));
                return false;
            }

            ProfileCommand command = lstProfileCommand[row];
            BaseCmd baseCmd = null;
            if (command.commandType == ProfileCommand.COMMAND_TYPE.Dragon)
            {
                baseCmd = new DragonCmd((ProfileDragonCommand)command);
            }
            else if (command.commandType == ProfileCommand.COMMAND_TYPE.Shortcut)
            {
                baseCmd = new ShortcutCmd((ProfileShortcutCommand)command);
            }
            else if (command.commandType == ProfileCommand.COMMAND_TYPE.StartApplication)
            {
                // Here the object is used only for its type and value strings, and IntPtr.Zero is
                // passed as the second argument.
                baseCmd = new StartApplicationCmd((ProfileStartApplicationCommand)command, IntPtr.Zero);
            }
            else if (command.commandType == ProfileCommand.COMMAND_TYPE.Text)
            {
                baseCmd = new TextCmd((ProfileTextCommand)command);
            }
            else if (command.commandType == ProfileCommand.COMMAND_TYPE.Waiting)
            {
                baseCmd = new WaitingCmd((ProfileWaitingCommand)command);
            }

            if (baseCmd == null)
            {
                DebugLog.TraceErr(String.Format("{0} Not found command", strFunctionName));
                return false;
            }

            // Writes into the existing subitems, so the row keeps its position and its selection.
            lvOperationSteps.Items[row].SubItems[0].Text = baseCmd.GetTypeString();
            lvOperationSteps.Items[row].SubItems[1].Text = baseCmd.GetValueString();

            return true;
        }

        /// <summary>
        /// Reset(Create) ListView
        /// <summary>
        private void ResetOperationStepsListView()
        {
            // Clears and refills every row from lstProfileCommand in list order, so row i shows
            // command i as long as each command has one of the five types. A command of any other
            // type gets no row.
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            lvOperationSteps.Items.Clear();

            for (int i = 0; i < lstProfileCommand.Count; i++)
            {
                ProfileCommand command = lstProfileCommand[i];
                BaseCmd baseCmd = null;

                if (command.commandType == ProfileCommand.COMMAND_TYPE.Dragon)
                {
                    baseCmd = new DragonCmd((ProfileDragonCommand)command);
                }
                else if (command.commandType == ProfileCommand.COMMAND_TYPE.Shortcut)
                {
                    baseCmd = new ShortcutCmd((ProfileShortcutCommand)command);
                }
                else if (command.commandType == ProfileCommand.COMMAND_TYPE.StartApplication)
                {
                    baseCmd = new StartApplicationCmd((ProfileStartApplicationCommand)command, IntPtr.Zero);
                }
                else if (command.commandType == ProfileCommand.COMMAND_TYPE.Text)
                {
                    baseCmd = new TextCmd((ProfileTextCommand)command);
                }
                else if (command.commandType == ProfileCommand.COMMAND_TYPE.Waiting)
                {
                    baseCmd = new WaitingCmd((ProfileWaitingCommand)command);
                }

                if (baseCmd != null)
                {
                    String[] items = new String[] { baseCmd.GetTypeString(), baseCmd.GetValueString() };
                    ListViewItem listItem = new ListViewItem(items);
                    lvOperationSteps.Items.Add(listItem);
                }
            }
        }

        /// <summary>
        /// Get ProfileApplicationControlButton
        /// <summary>
        private ProfileApplicationControlButton GetProfileApplicationControlButton()
        {
            // Finds the stored entry for this button: first the current RecMic, then the template
            // application for the target and that device's generation, then the entry matching
            // buttonType, buttonId, shift and ctrl. Any missing link is logged and yields null.
            String strFunctionName = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strFunctionName);

            RecMic recMic = RecMicList.GetInstance().CurrentRecMic;
            if (recMic == null)
            {
                DebugLog.TraceErr(String.Format("{0}, No currentRecMic", strFunctionName));
                return null;
            }

            // The template lookup takes both the target application and the generation of the
            // current device.
            ProfileTemplateApplication profileTemplateApplication = ApplicationData.GetInstance().profile.appCtrlConfiguration.GetTemplateApplication(target, recMic.Generation);
            if (profileTemplateApplication == null)
            {
                DebugLog.TraceErr(String.Format("{0}, No ProfileTemplateApplication", strFunctionName));
                return null;
            }

            ProfileApplicationControlButton profileApplicationControlButton = profileTemplateApplication.GetApplicationControlButton(buttonType, buttonId, shift, ctrl);
            if (profileApplicationControlButton == null)
            {
                DebugLog.TraceErr(String.Format("{0}, No ProfileApplicationControlButton", strFunctionName));
                return null;
            }

            return profileApplicationControlButton;
        }

        /// <summary>
        /// Get ProfileApplicationControlMotion
        /// <summary>
        private ProfileApplicationControlMotion GetProfileApplicationControlMotion()
        {
            // Same lookup chain as GetProfileApplicationControlButton, ending with the entry for
            // motionEvent instead of a button.
            String strFunctionName = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strFunctionName);

            RecMic recMic = RecMicList.GetInstance().CurrentRecMic;
            if (recMic == null)
            {
                DebugLog.TraceErr(String.Format("{0}, No currentRecMic", strFunctionName));
                return null;
            }

            ProfileTemplateApplication profileTemplateApplication = ApplicationData.GetInstance().profile.appCtrlConfiguration.GetTemplateApplication(target, recMic.Generation);
            if (profileTemplateApplication == null)
            {
                DebugLog.TraceErr(String.Format("{0}, No ProfileTemplateApplication", strFunctionName));
                return null;
            }

            ProfileApplicationControlMotion profileApplicationControlMotion = profileTemplateApplication.GetApplicationControlMotion(motionEvent);
            if (profileApplicationControlMotion == null)
            {
                DebugLog.TraceErr(String.Format("{0}, No ProfileApplicationControlMotion", strFunctionName));
                return null;
            }

            return profileApplicationControlMotion;
        }

        /// <summary>
        /// Load Profile
        /// <summary>
        private Boolean LoadProfile()
        {
            // Passes the stored entry to the working object's Copy, then makes lstProfileCommand
            // refer to the working object's commandList, so every later add, edit, delete or move
            // changes that list directly. Returns false when the entry is not found, leaving the
            // list empty. EditCommandForm_Load ignores the result.
            String strFunctionName = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strFunctionName);

            if (profileButton != null)
            {
                ProfileApplicationControlButton profileApplicationControlButton = GetProfileApplicationControlButton();
                if (profileApplicationControlButton == null)
                {
                    DebugLog.TraceErr(String.Format("{0}, No ProfileApplicationControlButton", strFunctionName));
                    return false;
                }
                // Copy is called on the working object with the stored entry as its argument;
                // SaveProfile reverses the direction.
                profileButton.Copy(profileApplicationControlButton);
                // This assigns the list reference, so the edited steps already sit in
                // profileButton when SaveProfile runs.
                lstProfileCommand = profileButton.commandList;
            }
            if (profileMotion != null)
            {
                ProfileApplicationControlMotion profileApplicationControlMotion = GetProfileApplicationControlMotion();
                if (profileApplicationControlMotion == null)
                {
                    DebugLog.TraceErr(String.Format("{0}, No ProfileApplicationControlMotion", strFunctionName));
                    return false;
                }
                profileMotion.Copy(profileApplicationControlMotion);
                lstProfileCommand = profileMotion.commandList;
            }

            return true;
        }

        /// <summary>
        /// Save Profile
        /// <summary>
        private Boolean SaveProfile()
        {
            // Looks up the stored entry again rather than keeping it from LoadProfile, then passes
            // the working object to that entry's Copy. Returns false if the lookup fails.
            String strFunctionName = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strFunctionName);

            if (profileButton != null)
            {
                ProfileApplicationControlButton profileApplicationControlButton = GetProfileApplicationControlButton();
                if (profileApplicationControlButton == null)
                {
                    DebugLog.TraceErr(String.Format("{0}, No ProfileApplicationControlButton", strFunctionName));
                    return false;
                }
                profileApplicationControlButton.Copy(profileButton);

                // A button with no steps left also loses its name, so an emptied entry is stored
                // with an empty name whatever the name box held.
                if (profileApplicationControlButton.commandList.Count <= 0)
                {
                    profileApplicationControlButton.name = String.Empty;
                }
            }
            if (profileMotion != null)
            {
                ProfileApplicationControlMotion profileApplicationControlMotion = GetProfileApplicationControlMotion();
                if (profileApplicationControlMotion == null)
                {
                    DebugLog.TraceErr(String.Format("{0}, No ProfileApplicationControlMotion", strFunctionName));
                    return false;
                }
                // Same write-back as in button mode; an emptied motion entry likewise gets an
                // empty name.
                profileApplicationControlMotion.Copy(profileMotion);

                if (profileApplicationControlMotion.commandList.Count <= 0)
                {
                    profileApplicationControlMotion.name = String.Empty;
                }
            }

            return true;
        }

        /// <summary>
        /// Reset state of buttons
        /// <summary>
        private void ResetButtonsState()
        {
            // Add is enabled in every state. Edit and Delete need a selection. Up and Down also
            // need more than one row, and a selection that is not already at the top or the bottom
            // respectively.
            Boolean isAddEnabled = false;
            Boolean isEditEnabled = false;
            Boolean isDeleteEnabled = false;
            Boolean isUpEnabled = false;
            Boolean isDownEnabled = false;

            if (lvOperationSteps.SelectedItems.Count <= 0)
            {
                isAddEnabled = true;
            }
            else
            {
                isAddEnabled = true;
                isEditEnabled = true;
                isDeleteEnabled = true;

                int row = lvOperationSteps.SelectedIndices[0];
                int total = lvOperationSteps.Items.Count;

                // For example, with 3 rows and row 0 selected, Down is enabled and Up is not; with
                // 1 row, both stay disabled.
                if (total > 1)
                {
                    if (row != 0)
                    {
                        isUpEnabled = true;
                    }
                    if (row != (total - 1))
                    {
                        isDownEnabled = true;
                    }
                }
            }

            // Each Enabled property is written only when it differs from the computed value.
            if (btnAdd.Enabled != isAddEnabled)
            {
                btnAdd.Enabled = isAddEnabled;
            }
            if (btnEdit.Enabled != isEditEnabled)
            {
                btnEdit.Enabled = isEditEnabled;
            }
            if (btnDelete.Enabled != isDeleteEnabled)
            {
                btnDelete.Enabled = isDeleteEnabled;
            }
            if (btnUp.Enabled != isUpEnabled)
            {
                btnUp.Enabled = isUpEnabled;
            }
            if (btnDown.Enabled != isDownEnabled)
            {
                btnDown.Enabled = isDownEnabled;
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Dispose process
        /// <summary>
        /// <param name="bool">if true, call from IDisposable.Dispose, else call from finalizer </param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only when called through Dispose, not from the
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region GUI

        #region Designer generated code

        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            lblName = new Label();
            txtName = new TextBox();
            btnCancel = new Button();
            btnOk = new Button();
            btnEdit = new Button();
            btnDelete = new Button();
            btnUp = new Button();
            btnDown = new Button();
            btnAdd = new Button();
            lvOperationSteps = new ListView();
            cmbCommandType = new ComboBox();
            lblCommandType = new Label();
            grpOperationSteps = new GroupBox();
            SuspendLayout();
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.Location = new Point(19, 21);
            lblName.Name = "lblName";
            lblName.Size = new Size(38, 15);
            lblName.TabIndex = 0;
            lblName.Text = "label1";
            // 
            // txtName
            // 
            txtName.Location = new Point(152, 18);
            txtName.Name = "txtName";
            txtName.Size = new Size(396, 23);
            txtName.TabIndex = 1;
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(592, 360);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(100, 30);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "button1";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnOk
            // 
            btnOk.Location = new Point(486, 360);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(100, 30);
            btnOk.TabIndex = 3;
            btnOk.Text = "button2";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += btnOk_Click;
            // 
            // btnEdit
            // 
            btnEdit.Location = new Point(575, 116);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new Size(100, 30);
            btnEdit.TabIndex = 4;
            btnEdit.Text = "button3";
            btnEdit.UseVisualStyleBackColor = true;
            btnEdit.Click += btnEdit_Click;
            // 
            // btnDelete
            // 
            btnDelete.Location = new Point(575, 152);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(100, 30);
            btnDelete.TabIndex = 5;
            btnDelete.Text = "button4";
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += btnDelete_Click;
            // 
            // btnUp
            // 
            btnUp.Location = new Point(575, 188);
            btnUp.Name = "btnUp";
            btnUp.Size = new Size(100, 30);
            btnUp.TabIndex = 6;
            btnUp.Text = "button5";
            btnUp.UseVisualStyleBackColor = true;
            btnUp.Click += btnUp_Click;
            // 
            // btnDown
            // 
            btnDown.Location = new Point(575, 224);
            btnDown.Name = "btnDown";
            btnDown.Size = new Size(100, 30);
            btnDown.TabIndex = 7;
            btnDown.Text = "button6";
            btnDown.UseVisualStyleBackColor = true;
            btnDown.Click += btnDown_Click;
            // 
            // btnAdd
            // 
            btnAdd.Location = new Point(575, 72);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(100, 30);
            btnAdd.TabIndex = 8;
            btnAdd.Text = "button7";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += btnAdd_Click;
            // 
            // lvOperationSteps
            // 
            lvOperationSteps.Location = new Point(32, 114);
            lvOperationSteps.Name = "lvOperationSteps";
            lvOperationSteps.Size = new Size(526, 202);
            lvOperationSteps.TabIndex = 9;
            lvOperationSteps.UseCompatibleStateImageBehavior = false;
            lvOperationSteps.ColumnWidthChanging += lvOperationSteps_ColumnWidthChanging;
            lvOperationSteps.SelectedIndexChanged += lvOperationSteps_SelectedIndexChanged;
            // 
            // cmbCommandType
            // 
            cmbCommandType.FormattingEnabled = true;
            cmbCommandType.Location = new Point(340, 75);
            cmbCommandType.Name = "cmbCommandType";
            cmbCommandType.Size = new Size(218, 23);
            cmbCommandType.TabIndex = 12;
            // 
            // lblCommandType
            // 
            lblCommandType.AutoSize = true;
            lblCommandType.Location = new Point(216, 78);
            lblCommandType.Name = "lblCommandType";
            lblCommandType.Size = new Size(38, 15);
            lblCommandType.TabIndex = 11;
            lblCommandType.Text = "label3";
            // 
            // grpOperationSteps
            // 
            grpOperationSteps.Location = new Point(18, 50);
            grpOperationSteps.Name = "grpOperationSteps";
            grpOperationSteps.Size = new Size(670, 281);
            grpOperationSteps.TabIndex = 13;
            grpOperationSteps.TabStop = false;
            grpOperationSteps.Text = "groupBox1";
            // 
            // EditCommandForm
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(704, 402);
            Controls.Add(lblCommandType);
            Controls.Add(cmbCommandType);
            Controls.Add(lvOperationSteps);
            Controls.Add(btnAdd);
            Controls.Add(btnDown);
            Controls.Add(btnUp);
            Controls.Add(btnDelete);
            Controls.Add(btnEdit);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            Controls.Add(txtName);
            Controls.Add(lblName);
            Controls.Add(grpOperationSteps);
            Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Margin = new Padding(3, 4, 3, 4);
            Name = "EditCommandForm";
            Text = "EditCommandForm";
            Load += EditCommandForm_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// The controls are created and placed in InitializeComponent; LocalizeStrings replaces
        /// their texts at load.
        /// </summary>
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ListView lvOperationSteps;
        private System.Windows.Forms.ComboBox cmbCommandType;
        private System.Windows.Forms.Label lblCommandType;
        private System.Windows.Forms.GroupBox grpOperationSteps;
        #endregion Designer generated code

        /// <summary>
        /// Owner form, passed to DialogLoadCommonProc and to the error message in btnAdd_Click.
        /// </summary>
        private System.Windows.Forms.Form frmParent;
        /// <summary>
        /// This holds the steps being edited, in execution order, and list view rows follow it by
        /// index. It is an empty list until LoadProfile finds the stored entry.
        /// </summary>
        private List<ProfileCommand> lstProfileCommand = new List<ProfileCommand>();
        /// <summary>
        /// Key for the template application lookup, set from the preferences in both constructors.
        /// </summary>
        private String target = String.Empty;

        #region Controlers
        #region Parameter
        /// <summary>
        /// Button mode only. These four fields select the stored entry in
        /// GetProfileApplicationControlButton, and buttonId is also passed to the Dragon editor.
        /// </summary>
        private int buttonType;
        private int buttonId;
        private Boolean shift;
        private Boolean ctrl;
        /// <summary>
        /// Working object in button mode and null in motion mode. Which of profileButton and
        /// profileMotion is non-null decides every button-versus-motion branch.
        /// </summary>
        private ProfileApplicationControlButton profileButton;
        #endregion

        #region Parameter
        /// <summary>
        /// Motion mode only; selects the stored entry in GetProfileApplicationControlMotion.
        /// </summary>
        private int motionEvent;
        /// <summary>
        /// Working object in motion mode and null in button mode.
        /// </summary>
        private ProfileApplicationControlMotion profileMotion;
        #endregion

        #region Definformation
        /// <summary>
        /// Combo box item that pairs a command type value with its display text. Its property names
        /// are bound by string in InitCommandTypeComboBox.
        /// </summary>
        public class CommandTypeComboBoxItem
        {
            public int Value { get; set; }
            public String Display { get; set; }
            /// <summary>
            /// commandId is the command type enum value as an int, not the id of a particular
            /// command.
            /// </summary>
            public CommandTypeComboBoxItem(int commandId, string displayName)
            {
                Value = commandId;
                Display = displayName;
            }
        }
        #endregion
        #endregion Controlers
        #endregion Gui

    }
}
