/*
 * Modal dialog that edits the text of one ProfileTextCommand. Load localizes labels, runs the
 * shared dialog setup, sets the minimum size, measures margins from the laid-out controls and then
 * fills the box from the command. Resize reuses those margins to stretch the text box and pin the
 * buttons to the bottom-right corner. OK is enabled only while the box holds text and copies it
 * back into the command; Cancel leaves the command untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    public partial class TextEditorForm : Form
    {
        private static readonly String className = "TextEditorForm";

        /// <summary>
        /// Object shared with the caller; SaveProfile writes into it directly.
        /// </summary>
        private Form frmParent;
        private ProfileTextCommand profileCommand;

        /// <summary>
        /// Measured once in Load: text box bottom to client bottom, Cancel to client bottom (also
        /// used as its right gap), and the gap between OK and Cancel.
        /// </summary>
        private int marginText;
        private int marginCancelButton;
        private int marginButtons;

        public TextEditorForm(Form frmParent, ProfileTextCommand profileCommand)
        {
            InitializeComponent();
            this.frmParent = frmParent;
            this.profileCommand = profileCommand;

            this.ShowIcon = false;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
        }

        private void TextEditorForm_Load(object sender, EventArgs e)
        {
            String thisMethod = String.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(thisMethod);

            // Localize strings.
            LocalizeStrings();

            // Common proc for load.
            RCTUtility.DialogLoadCommonProc(this, frmParent, null, btnCancel, btnOk);

            // Set minimum size of this form.
            this.MinimumSize = Size;

            // Get vertical margins.
            this.marginText = this.ClientRectangle.Bottom - this.txtText.Bounds.Bottom;
            // At designer size Cancel's bottom is 245 + 30 = 275 in a 287-high client, giving 12,
            // and 386 - 380 gives a button gap of 6.
            this.marginCancelButton = this.ClientRectangle.Bottom - this.btnCancel.Bottom;
            this.marginButtons = this.btnCancel.Left - this.btnOk.Right;
            // No wrapping, so long lines scroll sideways with the horizontal scroll bar set in the
            // designer.
            this.txtText.WordWrap = false;

            // Load profile of main form.
            LoadProfile();

            // Set status for commit buttons.
            ResetCommitButtonsState();
        }

        private void LocalizeStrings()
        {
            String thisMethod = String.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(thisMethod);

            this.Text = Localize.GetString("IDC_TextEditor_Title");
            lblMessage.Text = Localize.GetString("IDC_TextEditor_Message");
            lblText.Text = Localize.GetString("IDC_TextEditor_Text_Label");

            btnOk.Text = Localize.GetString("IDS_Button_OK");
            btnCancel.Text = Localize.GetString("IDS_Button_Cancel");
        }

        private void TextEditorForm_Resize(object sender, EventArgs e)
        {
            // Mono's autoscale resizes inside InitializeComponent, before Load has measured the
            // margins.
            if (!this.IsHandleCreated)
            {
                return;
            }
            AdjustLayout();
        }

        private void AdjustLayout()
        {
            Rectangle clientRectangle = this.ClientRectangle;
            // A minimized form has an empty client area; sizing from it would give negative
            // widths.
            if (clientRectangle.Width <= 0 || clientRectangle.Height <= 0)
            {
                return;
            }

            // Adjust width and height.
            lblMessage.Width = clientRectangle.Width - (lblMessage.Left * 2);
            // Keeps equal left and right margins, e.g. 498 - 2 × 23 = 452 for the text box.
            txtText.Width = clientRectangle.Width - (txtText.Left * 2);
            // Leaves marginText between the box and the bottom edge.
            txtText.Height = clientRectangle.Bottom - txtText.Top - this.marginText;

            // Adjust command button locations.
            this.btnCancel.Location = new Point(
                clientRectangle.Right - this.marginCancelButton - btnCancel.Width,
                clientRectangle.Bottom - this.marginCancelButton - btnCancel.Height);
            // OK sits one button width plus marginButtons left of Cancel: at designer size 386 - 6
            // - 100 = 280.
            this.btnOk.Location = new Point(
                btnCancel.Left - this.marginButtons - btnCancel.Width,
                clientRectangle.Bottom - this.marginCancelButton - btnOk.Height);
        }

        // Load profile:
        public void LoadProfile()
        {
            String thisMethod = String.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(thisMethod);

            txtText.Text = profileCommand.text;
        }

        // Save profile:
        public void SaveProfile()
        {
            String thisMethod = String.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(thisMethod);

            profileCommand.text = txtText.Text;
        }

        private void ResetCommitButtonsState()
        {
            // Set enable/disable to commit buttons.
            Boolean commitButtonEnabled = false;
            // OK is enabled only while the box is non-empty; this runs after loading and on every
            // TextChanged.
            if (txtText.Text.Length > 0)
            {
                commitButtonEnabled = true;
            }
            btnOk.Enabled = commitButtonEnabled;
        }

        private void txtText_TextChanged(object sender, EventArgs e)
        {
            ResetCommitButtonsState();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            String thisMethod = String.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(thisMethod);

            // The command changes only on OK; Cancel closes without writing.
            SaveProfile();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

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
            RCTUtility.DialogPaintCommonProc(this, e, this.btnOk);
        }
    }
}
