/*
 * Runs a modal wizard that edits the keyboard function of one ProfileDeviceButton. The top page
 * picks an operation type. Next shows one of four detail pages, Previous returns to the top, and
 * Finish writes a new function object of the matching type into profileButton.keyboard before
 * closing with OK. All five pages are built on Load and stacked at one position; SetWizardPage
 * switches their visibility and sets currentPage, which drives button enabling, key handling and
 * the Finish switch. On the shortcut page a keyboard hook is registered and keys arriving as a
 * custom window message are added to that page, Pause toggles the capture, and Escape closes the
 * dialog through a posted message.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using Microsoft.Win32;
using System.Reflection;


namespace RecMicConfigurationTool {
	public class KeyboardConfigurationForm : Form {
		/// <summary>
		/// Type name used as a prefix in every trace message.
		/// </summary>
		private static readonly string className = typeof(KeyboardConfigurationForm).Name;
		/// <summary>
		/// Message number that WndProc treats as a key event; its LParam carries the key code.
		/// </summary>
		private const int WM_APP_KEY_DOWN = 1127;
		/// <summary>
		/// Posted by KeyUp on Escape; WndProc routes it to btnCancel_Click, so this close takes the
		/// same path as Cancel.
		/// </summary>
		internal const uint WM_APP_CLOSE_DIALOG = 1139;
		private Form frmParent;
		private ProfileDeviceButton profileButton;

		private Button btnCancel;
		private Button btnFinish;
		private Button btnNext;
		private Button btnPrevious;
		private Label lblButton;

		/// <summary>
		/// Indexed by WizardPageType and sized by Count, so a new page type placed before Count
		/// grows the array; InitWizardPages must fill every slot, because SetWizardPage and the add
		/// loop touch each index.
		/// </summary>
		private UserControl[] wizardPages = new UserControl[(int)WizardPageType.Count];
		private KeyboardConfigurationForm_Top topPage;
		private KeyboardConfigurationForm_Shortcut shortcutPage;
		private KeyboardConfigurationForm_Multimedia multimediaPage;
		private KeyboardConfigurationForm_Microphone microphonePage;
		private KeyboardConfigurationForm_Mouse mousePage;
		public enum WizardPageType {
			Top,
			Shortcut,
			Multimedia,
			Microphone,
			Mouse,
			Count
		};
		/// <summary>
		/// Only SetWizardPage changes this value.
		/// </summary>
		private WizardPageType currentPage = WizardPageType.Top;
		/// <summary>
		/// Mirrors whether shortcut keys are being captured. Entering the shortcut page forces it
		/// to true, and Pause flips it.
		/// </summary>
		private bool capturing = true;
		private KeyboardHook keyboardHook = new KeyboardHook();

		private IContainer components;

		private void InitializeComponent() {
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnFinish = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnPrevious = new System.Windows.Forms.Button();
			this.lblButton = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(372, 420);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 30);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "button1";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnFinish
			// 
			this.btnFinish.Location = new System.Drawing.Point(266, 420);
			this.btnFinish.Name = "btnFinish";
			this.btnFinish.Size = new System.Drawing.Size(100, 30);
			this.btnFinish.TabIndex = 1;
			this.btnFinish.Text = "button2";
			this.btnFinish.UseVisualStyleBackColor = true;
			this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
			// 
			// btnNext
			// 
			this.btnNext.Location = new System.Drawing.Point(160, 420);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(100, 30);
			this.btnNext.TabIndex = 2;
			this.btnNext.Text = "button3";
			this.btnNext.UseVisualStyleBackColor = true;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnPrevious
			// 
			this.btnPrevious.Location = new System.Drawing.Point(54, 420);
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.Size = new System.Drawing.Size(100, 30);
			this.btnPrevious.TabIndex = 3;
			this.btnPrevious.Text = "button4";
			this.btnPrevious.UseVisualStyleBackColor = true;
			this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
			// 
			// lblButton
			// 
			this.lblButton.AutoSize = true;
			this.lblButton.Location = new System.Drawing.Point(20, 20);
			this.lblButton.Name = "lblButton";
			this.lblButton.Size = new System.Drawing.Size(38, 15);
			this.lblButton.TabIndex = 4;
			this.lblButton.Text = "label1";
			// 
			// KeyboardConfigurationForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(484, 462);
			this.Controls.Add(this.lblButton);
			this.Controls.Add(this.btnPrevious);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnFinish);
			this.Controls.Add(this.btnCancel);
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "KeyboardConfigurationForm";
			this.Text = "KeyboardConfigurationForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.KeyboardConfigurationForm_FormClosing);
			this.Load += new System.EventHandler(this.KeyboardConfigurationForm_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyboardConfigurationForm_KeyDown);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.KeyboardConfigurationForm_KeyUp);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		public KeyboardConfigurationForm(Form frmParent, ProfileDeviceButton profileButton) {
			// この呼び出しは、Windows Form Designer で必要です。
			InitializeComponent();
			// InitComponent() 呼び出しの後に、初期化を追加してください。
			this.frmParent = frmParent;
			this.profileButton = profileButton;

			this.ShowIcon = false;
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MinimizeBox = false;
			this.MaximizeBox = false;

			// KeyPreview lets the form's KeyDown and KeyUp see keys even while a child control has
			// focus, which the Pause and Escape handling relies on.
			this.KeyPreview = true;
		}

		private void KeyboardConfigurationForm_Load(object sender, EventArgs e) {
			DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

			LocalizeStrings();//Should be before DialogLoadCommonProc
			RCTUtility.DialogLoadCommonProc(this, frmParent, null, null, btnCancel);

			// The pages must exist before SetWizardPage indexes wizardPages and before
			// shortcutPage and topPage are used on the next lines.
			InitWizardPages();
			SetWizardPage(WizardPageType.Top);

			shortcutPage.ResetCapturingLabel(capturing);
			ResetWizardButtonsState();
		}

		private void KeyboardConfigurationForm_FormClosing(object sender, FormClosingEventArgs e) {
			DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
			// Close() raises FormClosing, so Finish, Cancel, Escape and the close box all reach
			// this unregister.
			keyboardHook.UnregisterKeyboardHook();
		}

		private void KeyboardConfigurationForm_KeyDown(object sender, KeyEventArgs e) {
			string className_Method = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
			DebugLog.TraceDbg(String.Format("{0} {1}", className_Method, e.KeyCode));

			// Pause works only on the shortcut and multimedia pages. For example, on the shortcut
			// page with capturing true, Pause unregisters the hook, sets capturing to false and
			// refreshes the label; on the multimedia page the hook toggles but no label changes.
			if (currentPage == WizardPageType.Shortcut || currentPage == WizardPageType.Multimedia) {
				if (e.KeyCode == Keys.Pause) {
					if (capturing == false) {
						keyboardHook.RegisterKeyboardHook(this.Handle, false);
					} else {
						keyboardHook.UnregisterKeyboardHook();
					}
					// Flipped after the hook call, so the branch above reads the old state.
					capturing = !capturing;

					if (currentPage == WizardPageType.Shortcut) {
						shortcutPage.ResetCapturingLabel(capturing);
					}
				}
			}
		}

		private void KeyboardConfigurationForm_KeyUp(object sender, KeyEventArgs e) {
			string className_Method = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
			DebugLog.TraceDbg(String.Format("{0} {1}", className_Method, e.KeyCode));
			if (e.KeyCode == Keys.Escape) {
				// While the shortcut page is capturing, Escape does not close the dialog. Posting
				// defers the close until the message is dispatched, after this key handler has
				// returned.
				if (!(currentPage == WizardPageType.Shortcut && capturing)) {
					Win32API.PostMessage(this.Handle, WM_APP_CLOSE_DIALOG, IntPtr.Zero, IntPtr.Zero);
				}
			}
		}

		protected override void WndProc(ref System.Windows.Forms.Message m) {
			// The base handler runs first, then the two custom messages are checked.
			base.WndProc(ref m);
			if (m.Msg == WM_APP_KEY_DOWN) {
				string className_Method = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
				// LParam is cast to int and then to Keys; for example, an LParam of 65 gives
				// Keys.A.
				Keys key = (Keys)((int)m.LParam);
				DebugLog.TraceDbg(String.Format("{0} {1}, {2}", className_Method, key, (int)key));

				// Keys that KeyCodeInfo marks invalid are dropped before they reach the page.
				if (KeyCodeInfo.GetInstance().IsInvalidKeyCode(key)) {
					return;
				}

				// Only the shortcut page takes keys; on any other page the message is ignored.
				if (currentPage == WizardPageType.Shortcut) {
					shortcutPage.AddKeyCode(key);
				}
			}

			if (m.Msg == WM_APP_CLOSE_DIALOG) {
				btnCancel_Click(btnCancel, new EventArgs());
			}
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);

			//Should be at the end
			RCTUtility.DialogPaintCommonProc(this, e, btnCancel);
		}

		/// <summary>
		/// Every detail page gets ResetProfile, which for the microphone page stores the radio
		/// choice in profileFunction. The hook is then released, since only the shortcut page
		/// registers it, and the wizard returns to the top page.
		/// </summary>
		private void btnPrevious_Click(object sender, EventArgs e) {
			DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

			shortcutPage.ResetProfile();
			multimediaPage.ResetProfile();
			microphonePage.ResetProfile();
			mousePage.ResetProfile();

			keyboardHook.UnregisterKeyboardHook();
			SetWizardPage(WizardPageType.Top);
			ResetWizardButtonsState();
		}

		private void btnNext_Click(object sender, EventArgs e) {
			string className_Method = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
			DebugLog.TraceDbg(className_Method);
			// Next is valid only from the top page; anywhere else it logs an error and does
			// nothing.
			if (currentPage != WizardPageType.Top) {
				DebugLog.TraceErr(String.Format("{0} Current page is invalid", className_Method));
				return;
			}

			// Later checks override earlier ones. If only no-operation is checked, the value stays
			// Top, but ResetWizardButtonsState keeps Next disabled in that case.
			var nextPageType = WizardPageType.Top;
			if (topPage.rdoShortcutKey.Checked) {
				nextPageType = WizardPageType.Shortcut;
			}
			if (topPage.rdoMultimediaKey.Checked) {
				nextPageType = WizardPageType.Multimedia;
			}
			if (topPage.rdoMicrophoneSwitch.Checked) {
				nextPageType = WizardPageType.Microphone;
			}
			if (topPage.rdoMouseFunction.Checked) {
				nextPageType = WizardPageType.Mouse;
			}
			// Entering the shortcut page always restarts capture with capturing true, whatever
			// state an earlier Pause left.
			if (nextPageType == WizardPageType.Shortcut) {
				capturing = true;
				keyboardHook.RegisterKeyboardHook(this.Handle, false);
				if (nextPageType == WizardPageType.Shortcut) {
					shortcutPage.ResetCapturingLabel(capturing);
				}
			}

			SetWizardPage(nextPageType);
			ResetWizardButtonsState();
		}

		/// <summary>
		/// Each case sets the type code and a fresh function object together. ResetProfile syncs
		/// the page's profileFunction from its controls before Copy, so the latest selection is
		/// what gets stored.
		/// </summary>
		private void btnFinish_Click(object sender, EventArgs e) {
			DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
			switch (currentPage) {
				case WizardPageType.Shortcut:
					profileButton.keyboard.type = (int)interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_SHORTCUT;
					profileButton.keyboard.function = new ProfileKeyboardFunctionShortcut();
					shortcutPage.ResetProfile();
					profileButton.keyboard.function.Copy(shortcutPage.profileFunction);
					break;
				case WizardPageType.Multimedia:
					profileButton.keyboard.type = (int)interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_MULTIMEDIA;
					profileButton.keyboard.function = new ProfileKeyboardFunctionMultimedia();
					multimediaPage.ResetProfile();
					profileButton.keyboard.function.Copy(multimediaPage.profileFunction);
					break;
				case WizardPageType.Microphone:
					profileButton.keyboard.type = (int)interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_MICROPHONE;
					profileButton.keyboard.function = new ProfileKeyboardFunctionMicrophone();
					microphonePage.ResetProfile();
					profileButton.keyboard.function.Copy(microphonePage.profileFunction);
					break;
				case WizardPageType.Mouse:
					profileButton.keyboard.type = (int)interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_MOUSE;
					profileButton.keyboard.function = new ProfileKeyboardFunctionMouse();
					mousePage.ResetProfile();
					profileButton.keyboard.function.Copy(mousePage.profileFunction);
					break;
				// Reached from the top page, where Finish is enabled only when no-operation is
				// checked.
				default:
					profileButton.keyboard.type = (int)interop.SoltaRel.oaRmKeyboardFunctionType.OA_RM_KBD_FUNC_DISABLE;
					profileButton.keyboard.function = new ProfileKeyboardFunctionDisable();
					break;
			}
			// OK is the result the caller sees from this dialog; Cancel sets Cancel instead.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void btnCancel_Click(object sender, EventArgs e) {
			DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// All three change handlers only recompute which wizard buttons are enabled.
		/// </summary>
		private void topPage_OperationTypeChanged() {
			DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
			ResetWizardButtonsState();
		}

		private void shortcutPage_settingsChanged() {
			DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
			ResetWizardButtonsState();
		}

		private void multimediaPage_settingsChanged() {
			DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
			ResetWizardButtonsState();
		}

		private void LocalizeStrings() {
			DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
			this.Text = Localize.GetString("IDS_KCD_Title");

			lblButton.Text = Localize.GetString("IDS_KCD_ButtonLabel");
			lblButton.Text += " ";
			// Enum.ToObject turns the integer id into oaButtonID for the name lookup; the label
			// reads as the localized prefix, a space, then the button name.
			lblButton.Text += RecMicConstant.GetButtonName((interop.SoltaRel.oaButtonID)Enum.ToObject(typeof(interop.SoltaRel.oaButtonID), profileButton.id));

			this.btnPrevious.Text = Localize.GetString("IDS_Wiz_Button_Previous");
			this.btnNext.Text = Localize.GetString("IDS_Wiz_Button_Next");
			this.btnFinish.Text = Localize.GetString("IDS_Wiz_Button_Finish");
			this.btnCancel.Text = Localize.GetString("IDS_Button_Cancel");
		}

		/// <summary>
		/// Every page gets the same profileButton. Only the top, shortcut and multimedia pages
		/// raise change events, because the microphone and mouse pages can always finish.
		/// </summary>
		private void InitWizardPages() {
			DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
			topPage = new KeyboardConfigurationForm_Top(profileButton);
			topPage.OperationTypeChanged += this.topPage_OperationTypeChanged;
			wizardPages[(int)WizardPageType.Top] = topPage;

			shortcutPage = new KeyboardConfigurationForm_Shortcut(profileButton);
			shortcutPage.settingsChanged += this.shortcutPage_settingsChanged;
			wizardPages[(int)WizardPageType.Shortcut] = shortcutPage;

			multimediaPage = new KeyboardConfigurationForm_Multimedia(profileButton);
			multimediaPage.settingsChanged += this.multimediaPage_settingsChanged;
			wizardPages[(int)WizardPageType.Multimedia] = multimediaPage;

			microphonePage = new KeyboardConfigurationForm_Microphone(profileButton);
			wizardPages[(int)WizardPageType.Microphone] = microphonePage;

			mousePage = new KeyboardConfigurationForm_Mouse(profileButton);
			wizardPages[(int)WizardPageType.Mouse] = mousePage;

			// Only the page matching the stored function type is seeded by Copy; a type with no
			// case here, such as a disabled function, leaves every page at its defaults.
			switch (profileButton.keyboard.function.functionType) {
				case ProfileKeyboardFunction.FunctionType.Shortcut:
					shortcutPage.profileFunction.Copy((ProfileKeyboardFunctionShortcut)profileButton.keyboard.function);
					break;
				case ProfileKeyboardFunction.FunctionType.Multimedia:
					multimediaPage.profileFunction.Copy((ProfileKeyboardFunctionMultimedia)profileButton.keyboard.function);
					break;
				case ProfileKeyboardFunction.FunctionType.Microphone:
					microphonePage.profileFunction.Copy((ProfileKeyboardFunctionMicrophone)profileButton.keyboard.function);
					break;
				case ProfileKeyboardFunction.FunctionType.Mouse:
					mousePage.profileFunction.Copy((ProfileKeyboardFunctionMouse)profileButton.keyboard.function);
					break;
			}

			// All pages sit at (0, 30), below lblButton at y 20, and overlap; visibility alone
			// decides which one shows.
			for (int i = 0; i < (int)WizardPageType.Count; i++) {
				this.Controls.Add(wizardPages[i]);
				wizardPages[i].Location = new Point(0, 30);
			}
		}

		/// <summary>
		/// Exactly one page ends up visible. For example, Multimedia (2) shows index 2 and hides 0,
		/// 1, 3 and 4.
		/// </summary>
		private void SetWizardPage(WizardPageType type) {
			string className_Method = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name); 
			DebugLog.TraceDbg(String.Format("{0} {1}", className_Method, type));
			for (int i = 0; i < (int)WizardPageType.Count; i++) {
				if (i == (int)type) {
					wizardPages[i].Visible = true;
				} else {
					wizardPages[i].Visible = false;
				}
			}
			currentPage = type;
		}

		/// <summary>
		/// Recomputed from scratch for currentPage; any button not set below stays disabled.
		/// </summary>
		private void ResetWizardButtonsState() {
			bool enablePrevious = false;
			bool enableNext = false;
			bool enableFinish = false;

			switch (currentPage) {
				case WizardPageType.Top:
					// If no radio on the top page is checked, both Next and Finish stay disabled.
					if (topPage.rdoShortcutKey.Checked ||
						topPage.rdoMultimediaKey.Checked ||
						topPage.rdoMicrophoneSwitch.Checked||
						topPage.rdoMouseFunction.Checked) {
						enableNext = true;
					}
					if (topPage.rdoNoOperation.Checked) {
						enableFinish = true;
					}
					break;
				case WizardPageType.Shortcut:
					enablePrevious = true;
					if (shortcutPage.CanFinish()) {
						enableFinish = true;
					}
					break;
				case WizardPageType.Multimedia:
					enablePrevious = true;
					if (multimediaPage.CanFinish()) {
						enableFinish = true;
					}
					break;
				// These two pages have no completeness check, so Finish is always enabled on them.
				case WizardPageType.Microphone:
				case WizardPageType.Mouse:
					enablePrevious = true;
					enableFinish = true;
					break;
			}
			btnPrevious.Enabled = enablePrevious;
			btnNext.Enabled = enableNext;
			btnFinish.Enabled = enableFinish;
		}
	}
}
