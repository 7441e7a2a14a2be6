/*
 * Non-resizable modal dialog that edits a ProfileWaitingCommand: a wait time from 1 to 999 and a
 * flag to show the time remaining. The numeric box is created with the form but added and
 * configured only in Load, after which LoadProfile copies the command's values in. OK copies them
 * back into the command and Cancel closes without writing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    public partial class WaitingEditorForm : Form
    {
        private static readonly String className = "WaitingEditorForm";
        private Form frmParent;
        /// <summary>
        /// Shared with the caller; SaveProfile writes into it directly.
        /// </summary>
        private ProfileWaitingCommand profileCommand;

        /// <summary>
        /// Not part of the designer layout; Load adds it and sets its range, position and tab
        /// order.
        /// </summary>
        private CustomNumericUpDown numWaitTime = new CustomNumericUpDown();

        // Load:
        private void WaitingEditorForm_Load(object sender, EventArgs e)
        {
            String thisMethod = String.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(thisMethod);

            // Localize strings.
            LocalizeStrings();

            // Common proc for load.
            RCTUtility.DialogLoadCommonProc(this, this.frmParent, this.btnOk, this.btnCancel, this.btnOk);

            // Create wait time numeric.
            this.Controls.Add(numWaitTime);
            // The range is set before any value is assigned, so LoadProfile can put up to 999 into
            // it.
            this.numWaitTime.type = CustomNumericUpDown.TYPE.WaitingCommandTime;
            this.numWaitTime.Increment = 1;
            this.numWaitTime.Maximum = 999;
            this.numWaitTime.Minimum = 1;
            this.numWaitTime.Value = 1;
            this.numWaitTime.defaultValue = 1;
            // With lblTime at tab index 4 this gives 5, after the checkbox at 3.
            this.numWaitTime.TabIndex = lblTime.TabIndex + 1; //last index of controls tab order in this window
            this.numWaitTime.Location = new System.Drawing.Point(40, 79);
            this.numWaitTime.Size = new System.Drawing.Size(71, 23);

            // Load profile of main form.
            LoadProfile();
        }

        // Load profile:
        public void LoadProfile()
        {
            String thisMethod = String.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(thisMethod);

            Int32 waitTime = profileCommand.time;
            // A stored time outside 1 to 999, such as 0 or 1500, is shown as 1.
            if (waitTime <= 999 && waitTime >= 1)
            {
                numWaitTime.Value = waitTime;
            }
            else
            {
                numWaitTime.Value = 1;
            }

            chkShowTimeRemaining.Checked = profileCommand.showTimeRemaining;
        }

        // Save profile:
        public void SaveProfile()
        {
            String thisMethod = String.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(thisMethod);

            // Value is cast to Int32; with Increment 1 and limits of 1 and 999 it always fits.
            profileCommand.time = (Int32)numWaitTime.Value;
            profileCommand.showTimeRemaining = chkShowTimeRemaining.Checked;
        }

        // OK:
        private void btnOk_Click(object sender, EventArgs e)
        {
            String thisMethod = String.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(thisMethod);

            // Only OK writes to the command.
            SaveProfile();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        // Cancel:
        private void btnCancel_Click(object sender, EventArgs e)
        {
            String thisMethod = String.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(thisMethod);

            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            RCTUtility.DialogPaintCommonProc(this, e, btnOk);
        }

        public WaitingEditorForm(Form frmParent, ProfileWaitingCommand profileCommand)
        {
            InitializeComponent();
            this.frmParent = frmParent;
            this.profileCommand = profileCommand;

            this.ShowIcon = false;
            // The border style does not allow resizing, so unlike the text editor this dialog has
            // no resize handling.
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
        }

        private void LocalizeStrings()
        {
            String thisMethod = String.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(thisMethod);

            this.Text = Localize.GetString("IDC_WaitingEditor_Title");
            this.lblMessage.Text = Localize.GetString("IDC_WaitingEditor_Message");
            this.lblTime.Text = Localize.GetString("IDC_WaitingEditor_Seconds");
            this.chkShowTimeRemaining.Text = Localize.GetString("IDC_WaitingEditor_Check");

            this.btnOk.Text = Localize.GetString("IDS_Button_OK");
            this.btnCancel.Text = Localize.GetString("IDS_Button_Cancel");
        }
    }
}
