/*
 * A modal dialog that edits one shortcut, made of a modifier bit set and a list of up to six other
 * key codes. Load copies the command's values into local state and registers a keyboard hook on
 * the window handle, so each captured key arrives in WndProc as WM_APP_KEY_DOWN and is passed to
 * AddKeyCode. Every change to the keys or modifiers is followed by ResetKeyCodeDisplay and
 * ResetCommitButtonsState, which keep the check boxes, the text box and the OK button in step with
 * that state. Pause turns capturing on and off, Escape cancels only while capturing is off, and
 * only OK writes the local state back into the command.
 */
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Drawing;

namespace RecMicConfigurationTool
{
    public class ShortcutEditorForm : Form
    {
        /// <summary>
        /// Prefix for the trace messages written by each handler.
        /// </summary>
        private static readonly string className = "ShortcutEditorForm";

        private Form frmParent;
        /// <summary>
        /// Registered in Load and when Pause resumes capturing; unregistered when Pause stops it
        /// and again in FormClosing.
        /// </summary>
        private KeyboardHook keyboardHook = new KeyboardHook();
        /// <summary>
        /// Not changed until btnOk_Click, so Cancel and Escape leave the command exactly as it was
        /// passed in.
        /// </summary>
        private ProfileShortcutCommand profileCommand;
        /// <summary>
        /// Non-modifier keys in the order they were captured; AddKeyCode stops at six entries and
        /// does not check for duplicates, so pressing the same key twice stores it twice.
        /// </summary>
        private List<Keys> lstKeyCode = new List<Keys>();
        /// <summary>
        /// Tracks whether the hook is registered; it decides whether Pause registers or unregisters
        /// the hook and whether Escape closes the dialog.
        /// </summary>
        private bool capturing;
        /// <summary>
        /// Bit set of 1 for Ctrl, 2 for Shift, 4 for Alt and 8 for Windows, so Ctrl+Alt is stored
        /// as 5.
        /// </summary>
        private byte modifiers;
        /// <summary>
        /// Cleared while code writes txtKeyCode, so txtKeyCode_TextChanged does not undo the
        /// program's own update.
        /// </summary>
        private bool editKeyCodeText = true;
        /// <summary>
        /// The last text the code put in txtKeyCode; any other edit is reverted to this value.
        /// </summary>
        private string strLastKeyCodeText = string.Empty;

        private IContainer components;
        private GroupBox grpKeyCode;
        private Button btnClear;
        private TextBox txtKeyCode;
        private GroupBox grpModifiers;
        private CheckBox chkWindows;
        private CheckBox chkShift;
        private CheckBox chkAlt;
        private CheckBox chkCtrl;
        private Button btnCancel;
        private Button btnOk;
        private Label lblCapturing;
        private Label lblCaptureMessage;

        public ShortcutEditorForm(Form frmParent, ProfileShortcutCommand profileCommand)
        {
            InitializeComponent();

            this.frmParent = frmParent;
            this.profileCommand = profileCommand;

            this.ShowIcon = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            // KeyPreview lets the form's KeyDown and KeyUp handlers see Pause and Escape before
            // the focused control does.
            this.KeyPreview = true;
        }

        private void ShortcutEditorForm_Load(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            // Change string translation
            LocalizeStrings();

            // Due to the pecularities of the layout this style has to be set here, not in the designer
            Font labelFont = new Font(lblCaptureMessage.Font, FontStyle.Italic);
            lblCaptureMessage.Font = labelFont;

            // Perform standard help, tooltip, resize and repaint processing
            RCTUtility.DialogLoadCommonProc(this, frmParent, null, null, btnOk);

            // Work on copies so that nothing reaches the command until OK is pressed.
            modifiers = profileCommand.modifierKeys;
            for (int i = 0; i < profileCommand.keyCodeList.Count; i++)
            {
                // The command stores key codes as ints; they are turned back into Keys values for
                // display and editing.
                lstKeyCode.Add((Keys)Enum.ToObject(typeof(Keys), profileCommand.keyCodeList[i]));
            }

            // Setting the check boxes here fires their CheckedChanged handlers, but modifiers
            // already matches them, so those handlers change no bits.
            ResetKeyCodeDisplay();
            ResetCommitButtonsState();
            // With an empty shortcut the OK button selected above is disabled now and cannot keep
            // the focus: the next control takes it, so that Pause and Escape reach the form (Mono
            // would leave the focus on the disabled button, where no key arrives).
            if (!btnOk.Enabled)
            {
                this.SelectNextControl(btnOk, true, true, true, true);
            }

            // Enter key capturing initial state is on
            capturing = true;
            // Capturing is already on when the dialog opens, so keys reach WndProc without any
            // Pause press.
            keyboardHook.RegisterKeyboardHook(this.Handle, false);

            // Display message on whether key capturing is on or off
            ResetCapturingLabel();
        }

        protected override void WndProc(ref Message m)
        {
            // The base handler runs first, so normal window processing happens for every message,
            // including the custom ones.
            base.WndProc(ref m);

            if (m.Msg == KeyboardHook.WM_APP_KEY_DOWN)
            {
                // Key capture has stronger priority that key cancel
                // But purpose of this dialog is to edit the shortcut key, 
                // so no processing is needed here for "Esc" key
                // cf. Escape key cancel processing in ShortcutEditorForm_KeyUp

                string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
                // The hook carries the key code in LParam, so a value of 65 there becomes Keys.A.
                Keys keyCode = (Keys)(int)m.LParam;

                DebugLog.TraceDbg(string.Format("{0} {1}, {2}", traceData, keyCode, (int)keyCode));

                // Checks for whether the key code that has entered is valid or not
                if (KeyCodeInfo.GetInstance().IsInvalidKeyCode(keyCode))
                {
                    // Keys that KeyCodeInfo reports as invalid are dropped silently, with no
                    // display refresh.
                    return;
                }

                // This application uses interception driver
                // Interception driver can handle only scan codes.
                // So once send data to driver and repost keyboard messages.
                // CapsLock key is special case because its behaviour of Windows is one time one translation
                // Thus CpasLock key will be ignored.
                // Also messages sent by the mouse utility carry a special key code,
                // such messages will be ignored in this process.
                if (keyCode == Keys.Capital || keyCode == (Keys.F1 | Keys.F17))
                {
                    // The second test compares against the combined value as a whole, not against
                    // either key alone.
                    return;
                }

                // Add key code
                AddKeyCode(keyCode);
            }
            else if (m.Msg == KeyboardConfigurationForm.WM_APP_CLOSE_DIALOG)
            {
                // btnCancel_Click(null, null) didn't work on Windows 10 version 1803
                // Issue hasn't occurred on Windows 10 version 1709 and earlier
                // OnClose() didn't work, either
                btnCancel_Click(btnCancel, new EventArgs());
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Runs the shared dialog painting after the standard paint.
            RCTUtility.DialogPaintCommonProc(this, e, btnOk);
        }

        private void ShortcutEditorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            // Restore keyboard filter object
            keyboardHook.UnregisterKeyboardHook();
        }

        private void ShortcutEditorForm_KeyDown(object sender, KeyEventArgs e)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(string.Format("{0} {1}", traceData, e.KeyCode));

            // Toggle key capturing on and off
            if (e.KeyCode == Keys.Pause)
            {
                // The same key turns capturing on and off: the hook is registered when capturing
                // is off and released when it is on.
                if (!capturing)
                {
                    // Register to driver
                    // "Clear" button go to focus, but Application.AddMessageFilter() doesn't work for the event
                    keyboardHook.RegisterKeyboardHook(this.Handle, false);
                }
                else
                {
                    keyboardHook.UnregisterKeyboardHook();
                }

                // The flag flips only after the hook call, and the label is refreshed to show the
                // new state.
                capturing = !capturing;
                ResetCapturingLabel();
            }
        }

        private void ShortcutEditorForm_KeyUp(object sender, KeyEventArgs e)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(string.Format("{0} {1}", traceData, e.KeyCode));

            // Esc key is now cancel button press if key capture is now off.
            // If not, key capturing has stronger priority
            // It conforms to handling for "Pause" key cancel
            if (e.KeyCode == Keys.Escape)
            {
                // While capturing, nothing happens here, so Escape goes through the hook path like
                // any other key.
                if (!capturing)
                {
                    // btnCancel_Click(null, null) didn't work on Windows 10 version 1803
                    // Issue hasn't occurred on Windows 10 version 1709 and earlier
                    // OnClose() didn't work, either
                    Win32API.PostMessage(this.Handle, KeyboardConfigurationForm.WM_APP_CLOSE_DIALOG, IntPtr.Zero, IntPtr.Zero);
                    return;
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            // The command's key list is cleared and refilled in capture order, with each Keys
            // value stored as an int.
            profileCommand.modifierKeys = modifiers;
            profileCommand.keyCodeList.Clear();
            for (int i = 0; i < lstKeyCode.Count; i++)
            {
                profileCommand.keyCodeList.Add((int)lstKeyCode[i]);
            }

            // This handler only runs while OK is enabled, which ResetCommitButtonsState allows
            // only when there is at least one modifier or key.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            // Only the key list is cleared; the modifiers stay set, so OK stays enabled if any
            // modifier is still checked.
            lstKeyCode.Clear();

            ResetKeyCodeDisplay();
            ResetCommitButtonsState();
        }

        private void txtKeyCode_TextChanged(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            // Setting Text below raises TextChanged again, and this guard makes that nested call
            // return at once instead of looping.
            if (!editKeyCodeText)
            {
                return;
            }
            editKeyCodeText = false;
            // User typing is undone, so the box only displays what the capture produced.
            txtKeyCode.Text = strLastKeyCodeText;
            editKeyCodeText = true;
        }

        private void chkCtrl_CheckedChanged(object sender, EventArgs e)
        {
            // A bit changes only when the check box and the bit disagree. For example, with
            // modifiers at 5, unchecking Ctrl gives 5 & 1 == 1, and 5 ^ 1 leaves 4; the XOR only
            // runs when the bit is set, so it always clears it.
            byte flag = 1;

            if ((modifiers & flag) == flag)
            {
                if (!chkCtrl.Checked)
                {
                    modifiers ^= flag;
                }
            }
            else
            {
                if (chkCtrl.Checked)
                {
                    modifiers |= flag;
                }
            }

            ResetCommitButtonsState();
        }

        private void chkShift_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern as Ctrl, using bit 2.
            byte flag = 2;

            if ((modifiers & flag) == flag)
            {
                if (!chkShift.Checked)
                {
                    modifiers ^= flag;
                }
            }
            else
            {
                if (chkShift.Checked)
                {
                    modifiers |= flag;
                }
            }

            ResetCommitButtonsState();
        }

        private void chkAlt_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern as Ctrl, using bit 4.
            byte flag = 4;

            if ((modifiers & flag) == flag)
            {
                if (!chkAlt.Checked)
                {
                    modifiers ^= flag;
                }
            }
            else
            {
                if (chkAlt.Checked)
                {
                    modifiers |= flag;
                }
            }

            ResetCommitButtonsState();
        }

        private void chkWindows_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern as Ctrl, using bit 8.
            byte flag = 8;

            if ((modifiers & flag) == flag)
            {
                if (!chkWindows.Checked)
                {
                    modifiers ^= flag;
                }
            }
            else
            {
                if (chkWindows.Checked)
                {
                    modifiers |= flag;
                }
            }

            ResetCommitButtonsState();
        }

        private void LocalizeStrings()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            // Replaces the placeholder texts set in InitializeComponent, so it must run after it.
            this.Text = Localize.GetString("IDC_ShortcutEditor_Title");

            // Keycode
            grpKeyCode.Text = Localize.GetString("IDS_KCD_Keycode_Group");
            btnClear.Text = Localize.GetString("IDS_Button_Clear");

            // Modifiers
            grpModifiers.Text = Localize.GetString("IDS_KCD_Modifiers_Group");
            chkCtrl.Text = Localize.GetString("IDS_Modifier_Ctrl");
            chkShift.Text = Localize.GetString("IDS_Modifier_Shift");
            chkAlt.Text = Localize.GetString("IDS_Modifier_Alt");
            chkWindows.Text = Localize.GetString("IDS_Modifier_Windows");

            // Commiting
            btnOk.Text = Localize.GetString("IDS_Button_OK");
            btnCancel.Text = Localize.GetString("IDS_Button_Cancel");
        }

        private void ResetCapturingLabel()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            // Each state sets two strings, a short status in lblCapturing and an italic hint in
            // lblCaptureMessage.
            if (capturing)
            {
                lblCapturing.Text = Localize.GetString("IDS_KDC_Capture_State_On1");
                lblCaptureMessage.Text = Localize.GetString("IDS_KDC_Capture_State_On2");
            }
            else
            {
                lblCapturing.Text = Localize.GetString("IDS_KDC_Capture_State_Off1");
                lblCaptureMessage.Text = Localize.GetString("IDS_KDC_Capture_State_Off2");
            }
        }

        /// <summary>
        /// Change key binding display in keycode group box
        /// </summary>
        private void AddKeyCode(Keys keyCode)
        {
            // Modifiers double check, because Windows modifier keys might not be able to detect
            // in case other modifier keys were booting
            if (keyCode == Keys.LControlKey || keyCode == Keys.RControlKey)
            {
                byte bvalLCtrl = 1;

                if ((modifiers & bvalLCtrl) == bvalLCtrl)
                {
                    modifiers ^= bvalLCtrl;
                }
                else
                {
                    modifiers |= bvalLCtrl;
                }
            }
            else if (keyCode == Keys.LShiftKey || keyCode == Keys.RShiftKey)
            {
                byte bvalLShift = 2;

                if ((modifiers & bvalLShift) == bvalLShift)
                {
                    modifiers ^= bvalLShift;
                }
                else
                {
                    modifiers |= bvalLShift;
                }
            }
            else if (keyCode == Keys.LMenu || keyCode == Keys.RMenu)
            {
                byte bvalLAlt = 4;

                if ((modifiers & bvalLAlt) == bvalLAlt)
                {
                    modifiers ^= bvalLAlt;
                }
                else
                {
                    modifiers |= bvalLAlt;
                }
            }
            else if (keyCode == Keys.LWin || keyCode == Keys.RWin)
            {
                byte bvalLWindows = 8;

                if ((modifiers & bvalLWindows) == bvalLWindows)
                {
                    modifiers ^= bvalLWindows;
                }
                else
                {
                    modifiers |= bvalLWindows;
                }
            }
            else
            {
                // Once six keys are stored, further keys are ignored; returning here also skips
                // the display refresh because nothing changed.
                if (lstKeyCode.Count >= 6)
                {
                    return;
                }
                lstKeyCode.Add(keyCode);
            }

            // Both refreshes run after any change, so the check boxes, the text and the OK button
            // follow the new state.
            ResetKeyCodeDisplay();
            ResetCommitButtonsState();
        }

        private void ResetKeyCodeDisplay()
        {
            // Reset modifier display
            bool isCtrl = false;
            bool isShift = false;
            bool isAlt = false;
            bool isWindows = false;
            byte bval;

            // Each bit is tested on its own, so modifiers 6 gives Shift and Alt checked and Ctrl
            // and Windows unchecked.
            bval = 1;
            if ((modifiers & bval) == bval)
            {
                isCtrl = true;
            }

            bval = 2;
            if ((modifiers & bval) == bval)
            {
                isShift = true;
            }

            bval = 4;
            if ((modifiers & bval) == bval)
            {
                isAlt = true;
            }

            bval = 8;
            if ((modifiers & bval) == bval)
            {
                isWindows = true;
            }

            // Checked is written only when it differs, which avoids firing CheckedChanged for
            // boxes that are already correct.
            if (chkCtrl.Checked != isCtrl)
            {
                chkCtrl.Checked = isCtrl;
            }
            if (chkShift.Checked != isShift)
            {
                chkShift.Checked = isShift;
            }
            if (chkAlt.Checked != isAlt)
            {
                chkAlt.Checked = isAlt;
            }
            if (chkWindows.Checked != isWindows)
            {
                chkWindows.Checked = isWindows;
            }

            // Reset key code display
            string strTmp = string.Empty;

            // Names are joined with ", ", and keys that KeyCodeInfo marks as OEM are wrapped in
            // brackets, so two keys give "name1, name2" and an OEM key appears as "[name]".
            for (int i = 0; i < lstKeyCode.Count; i++)
            {
                if (strTmp.Length > 0)
                {
                    strTmp += ", ";
                }
                Keys keyCode = lstKeyCode[i];

                // OEM key
                if (KeyCodeInfo.GetInstance().IsOemKeyCode(keyCode))
                {
                    strTmp += "[";
                    strTmp += KeyCodeInfo.GetInstance().GetKeyName(keyCode);
                    strTmp += "]";
                }
                // Not OEM key
                else
                {
                    strTmp += KeyCodeInfo.GetInstance().GetKeyName(keyCode);
                }
            }

            // The text is written only when it changes, with the guard cleared around the write;
            // strLastKeyCodeText is updated afterwards, so it becomes the value
            // txtKeyCode_TextChanged restores.
            if (txtKeyCode.Text != strTmp)
            {
                editKeyCodeText = false;
                txtKeyCode.Text = strTmp;
                editKeyCodeText = true;
                strLastKeyCodeText = txtKeyCode.Text;
            }
        }

        private void ResetCommitButtonsState()
        {
            bool isValid = false;

            // Key code is valid if either of these conditions is met
            // - At least one modifier key is specified
            // - At least one key code entered
            if (modifiers != 0
                || lstKeyCode.Count > 0)
            {
                isValid = true;
            }

            btnOk.Enabled = isValid;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls and wires every event handler; the texts set here are
        /// placeholders that LocalizeStrings replaces in Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpKeyCode = new GroupBox();
            this.btnClear = new Button();
            this.txtKeyCode = new TextBox();
            this.grpModifiers = new GroupBox();
            this.chkWindows = new CheckBox();
            this.chkShift = new CheckBox();
            this.chkAlt = new CheckBox();
            this.chkCtrl = new CheckBox();
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.lblCapturing = new Label();
            this.lblCaptureMessage = new Label();
            this.grpKeyCode.SuspendLayout();
            this.grpModifiers.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpKeyCode
            // 
            this.grpKeyCode.Controls.Add(this.btnClear);
            this.grpKeyCode.Controls.Add(this.txtKeyCode);
            this.grpKeyCode.Location = new Point(21, 16);
            this.grpKeyCode.Name = "grpKeyCode";
            this.grpKeyCode.Size = new Size(441, 80);
            this.grpKeyCode.TabIndex = 0;
            this.grpKeyCode.TabStop = false;
            this.grpKeyCode.Text = "groupBox1";
            // 
            // btnClear
            // 
            this.btnClear.Location = new Point(322, 28);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new Size(100, 30);
            this.btnClear.TabIndex = 1;
            this.btnClear.Text = "button1";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // txtKeyCode
            // 
            this.txtKeyCode.Location = new Point(24, 33);
            this.txtKeyCode.Name = "txtKeyCode";
            this.txtKeyCode.Size = new Size(279, 23);
            this.txtKeyCode.TabIndex = 0;
            this.txtKeyCode.TextChanged += new EventHandler(this.txtKeyCode_TextChanged);
            // 
            // grpModifiers
            // 
            this.grpModifiers.Controls.Add(this.chkWindows);
            this.grpModifiers.Controls.Add(this.chkShift);
            this.grpModifiers.Controls.Add(this.chkAlt);
            this.grpModifiers.Controls.Add(this.chkCtrl);
            this.grpModifiers.Location = new Point(21, 107);
            this.grpModifiers.Name = "grpModifiers";
            this.grpModifiers.Size = new Size(441, 92);
            this.grpModifiers.TabIndex = 1;
            this.grpModifiers.TabStop = false;
            this.grpModifiers.Text = "groupBox2";
            // 
            // chkWindows
            // 
            this.chkWindows.AutoSize = true;
            this.chkWindows.Location = new Point(221, 53);
            this.chkWindows.Name = "chkWindows";
            this.chkWindows.Size = new Size(82, 19);
            this.chkWindows.TabIndex = 4;
            this.chkWindows.Text = "checkBox3";
            this.chkWindows.UseVisualStyleBackColor = true;
            this.chkWindows.CheckedChanged += new EventHandler(this.chkWindows_CheckedChanged);
            // 
            // chkShift
            // 
            this.chkShift.AutoSize = true;
            this.chkShift.Location = new Point(221, 28);
            this.chkShift.Name = "chkShift";
            this.chkShift.Size = new Size(82, 19);
            this.chkShift.TabIndex = 2;
            this.chkShift.Text = "checkBox2";
            this.chkShift.UseVisualStyleBackColor = true;
            this.chkShift.CheckedChanged += new EventHandler(this.chkShift_CheckedChanged);
            // 
            // chkAlt
            // 
            this.chkAlt.AutoSize = true;
            this.chkAlt.Location = new Point(29, 53);
            this.chkAlt.Name = "chkAlt";
            this.chkAlt.Size = new Size(82, 19);
            this.chkAlt.TabIndex = 3;
            this.chkAlt.Text = "checkBox4";
            this.chkAlt.UseVisualStyleBackColor = true;
            this.chkAlt.CheckedChanged += new EventHandler(this.chkAlt_CheckedChanged);
            // 
            // chkCtrl
            // 
            this.chkCtrl.AutoSize = true;
            this.chkCtrl.Location = new Point(29, 28);
            this.chkCtrl.Name = "chkCtrl";
            this.chkCtrl.Size = new Size(82, 19);
            this.chkCtrl.TabIndex = 0;
            this.chkCtrl.Text = "checkBox1";
            this.chkCtrl.UseVisualStyleBackColor = true;
            this.chkCtrl.CheckedChanged += new EventHandler(this.chkCtrl_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(372, 293);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(100, 30);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "button2";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(266, 293);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(100, 30);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "button3";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // lblCapturing
            // 
            this.lblCapturing.AutoSize = true;
            this.lblCapturing.Location = new Point(32, 219);
            this.lblCapturing.Name = "lblCapturing";
            this.lblCapturing.Size = new Size(38, 15);
            this.lblCapturing.TabIndex = 4;
            this.lblCapturing.Text = "label1";
            // 
            // lblCaptureMessage
            // 
            this.lblCaptureMessage.AutoSize = true;
            this.lblCaptureMessage.Location = new Point(32, 239);
            this.lblCaptureMessage.Name = "lblCaptureMessage";
            this.lblCaptureMessage.Size = new Size(38, 15);
            this.lblCaptureMessage.TabIndex = 5;
            this.lblCaptureMessage.Text = "label2";
            // 
            // ShortcutEditorForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(484, 335);
            this.Controls.Add(this.lblCaptureMessage);
            this.Controls.Add(this.lblCapturing);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpModifiers);
            this.Controls.Add(this.grpKeyCode);
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "ShortcutEditorForm";
            this.Text = "ShortcutEditorForm";
            this.FormClosing += new FormClosingEventHandler(this.ShortcutEditorForm_FormClosing);
            this.Load += new EventHandler(this.ShortcutEditorForm_Load);
            this.KeyDown += new KeyEventHandler(this.ShortcutEditorForm_KeyDown);
            this.KeyUp += new KeyEventHandler(this.ShortcutEditorForm_KeyUp);
            this.grpKeyCode.ResumeLayout(false);
            this.grpKeyCode.PerformLayout();
            this.grpModifiers.ResumeLayout(false);
            this.grpModifiers.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
