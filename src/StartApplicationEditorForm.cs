/*
 * Edits one ProfileStartApplicationCommand: the executable path, command line, start mode and
 * restrict flag. On Load the form localizes its text, runs the shared dialog setup, binds the
 * start-mode list, copies the command into the controls and then sets the OK button's state. OK
 * writes the controls back into the same command object the caller passed in, and Cancel closes
 * without touching it. The path box is read-only, so the browse button is the only way the user
 * can change the path.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace RecMicConfigurationTool
{
    public partial class StartApplicationEditorForm : Form
    {
        private static readonly string className = "StartApplicationEditorForm";

        /// <summary>
        /// One entry of the start-mode drop-down. The property names Value and Display must match
        /// the strings given to ValueMember and DisplayMember in InitStartModeComboBox, or the
        /// binding cannot find them.
        /// </summary>
        public class StartModeComboBoxItem
        {
            public Byte Value { get; set; }
            public string Display { get; set; }

            public StartModeComboBoxItem(Byte startMode, string displayName)
            {
                this.Value = startMode;
                this.Display = displayName;
            }
        }

        private Form frmParent = null;
        private ProfileStartApplicationCommand profileCommand = null;

        /// <summary>
        /// Only stores the parent form, which is used for the shared load step, and the command
        /// that is later read into the controls and written back. The window gets a fixed border
        /// and no icon, minimize or maximize box.
        /// </summary>
        public StartApplicationEditorForm(Form frmParent, ProfileStartApplicationCommand profileCommand)
        {
            InitializeComponent();
            this.frmParent = frmParent;
            this.profileCommand = profileCommand;

            ShowIcon = false;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MinimizeBox = false;
            MaximizeBox = false;

        }

        /// <summary>
        /// The start-mode list must be bound before LoadProfile so that setting SelectedValue can
        /// match an item. The OK state is checked last so that a path already stored in the profile
        /// enables OK.
        /// </summary>
        private void StartApplicationEditorForm_Load(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name));

            // LocalizeStrings
            LocalizeStrings();

            // initialize of executable button
            txtExecutable.ReadOnly = true;

            // Common
            RCTUtility.DialogLoadCommonProc(this, frmParent, this.btnOk, this.btnCancel, this.btnOk);

            // initialize Start Mode Combobox
            InitStartModeComboBox();

            // init controls from the profile
            LoadProfile();

            // Check UI Status
            ResetCommitButtonsState();
        }

        /// <summary>
        /// Copies the controls into the command and then closes with OK. OK is enabled only while
        /// the path box has text.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name));

            // Save the profile
            SaveProfile();

            // Close Form
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name));

            // Close Form
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Picks a single file. If the dialog is not closed with OK, the path and the OK button are
        /// left as they were.
        /// </summary>
        private void btnExecutable_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name));

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = RCTUtility.GetOpenFileDialogFilter(Localize.GetString("IDS_NewTemplate_FileType_Exe") + Localize.GetString("IDS_NewTemplate_FileType_All"));
            ofd.Multiselect = false;

            if (ofd.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            txtExecutable.Text = ofd.FileName;
            
            // check UI status
            ResetCommitButtonsState();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // common
            RCTUtility.DialogPaintCommonProc(this, e, this.btnOk);
        }

        private void LocalizeStrings()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name));

            this.Text = Localize.GetString("IDC_StartAppEditor_Title");
            this.lblMessage.Text = Localize.GetString("IDC_StartAppEditor_Message");
            this.lblExecutable.Text = Localize.GetString("IDC_StartAppEditor_Excutable_Label");
            this.lblCommandLine.Text = Localize.GetString("IDC_StartAppEditor_Parameter_Label");
            this.lblStartMode.Text = Localize.GetString("IDC_StartAppEditor_StartMode_Label");
            this.grpRestrict.Text = Localize.GetString("IDC_StartAppEditor_Restrict_Group");
            this.chkRestrict.Text = Localize.GetString("IDC_StartAppEditor_Restrict_Check");
            this.lblRestrict.Text = Localize.GetString("IDC_StartAppEditor_Restrict_Message");
            this.btnOk.Text = Localize.GetString("IDS_Button_OK");
            this.btnCancel.Text = Localize.GetString("IDS_Button_Cancel");
        }

        // Start Mode Combobox
        private void InitStartModeComboBox()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name));

            // DropDownList stops the user from typing a value that is not one of the items.
            cmbStartMode.DropDownStyle = ComboBoxStyle.DropDownList;

            // The values 0, 1 and 2 stand for the normal, minimized and maximized items, in that
            // order. LoadProfile selects an item by these values, so a stored start mode outside 0
            // to 2 matches no item.
            List<StartModeComboBoxItem> comboBoxItems = new List<StartModeComboBoxItem>();
            comboBoxItems.Add(new StartModeComboBoxItem(0, Localize.GetString("IDC_StartAppEditor_StartMode_Item_Normal")));
            comboBoxItems.Add(new StartModeComboBoxItem(1, Localize.GetString("IDC_StartAppEditor_StartMode_Item_Min")));
            comboBoxItems.Add(new StartModeComboBoxItem(2, Localize.GetString("IDC_StartAppEditor_StartMode_Item_Max")));

            cmbStartMode.ValueMember = "Value";
            cmbStartMode.DisplayMember = "Display";
            cmbStartMode.DataSource = comboBoxItems;
        }

        // Profile -> UI
        public void LoadProfile()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name));

            this.txtExecutable.Text = this.profileCommand.application;
            this.txtCommandLine.Text = this.profileCommand.commandLine;
            this.cmbStartMode.SelectedValue = this.profileCommand.startMode;
            this.chkRestrict.Checked = this.profileCommand.restrict;
        }

        // UI -> Profile
        public void SaveProfile()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name));

            this.profileCommand.application = this.txtExecutable.Text;
            this.profileCommand.commandLine = this.txtCommandLine.Text;
            // SelectedValue holds the boxed Byte from StartModeComboBoxItem.Value, so the unboxing
            // cast to byte matches its exact type.
            this.profileCommand.startMode = (byte)this.cmbStartMode.SelectedValue;
            this.profileCommand.restrict = this.chkRestrict.Checked;
        }

        /// <summary>
        /// Enables OK only when a path is set. It runs at the end of Load and after each successful
        /// browse.
        /// </summary>
        private void ResetCommitButtonsState()
        {
            bool isCommitButtonsEnabled = false;

            // OK Button
            if (this.txtExecutable.Text.Length > 0)
            {
                isCommitButtonsEnabled = true;
            }
            this.btnOk.Enabled = isCommitButtonsEnabled;
        }
    }
}
