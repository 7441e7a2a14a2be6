/*
 * Edits one button's keyboard shortcut as a byte of modifier flags (0x01 Ctrl, 0x02 Shift, 0x04
 * Alt, 0x08 Windows) plus a list of up to six captured non-modifier keys. On Load the control
 * copies the modifiers and key codes from profileFunction into local fields and calls
 * ResetDisplay, which shows them in the check boxes and the key text box. The check boxes, the
 * Clear button and AddKeyCode change only the local fields, and each raises settingsChanged. The
 * local state is written back to profileFunction only when ResetProfile is called, which also
 * picks the output type. Because Load reads profileFunction, a profile assigned after Load is not
 * shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;

namespace RecMicConfigurationTool
{
	public class KeyboardConfigurationForm_Shortcut : UserControl
	{
		/// <summary>
		/// Used only to tag trace messages with the class name.
		/// </summary>
		private static readonly string className = "KeyboardConfigurationForm_Shortcut";
		public delegate void SettingsChangedEventHandler();
		public event SettingsChangedEventHandler settingsChanged;

		private ProfileDeviceButton profileButton;
		/// <summary>
		/// Non-modifier keys in capture order, duplicates allowed; AddKeyCode stops at six, while
		/// Load copies the profile's list as it is.
		/// </summary>
		private List<Keys> lstKeyCode = new List<Keys>();
		private byte modifierKeys = 0;
		/// <summary>
		/// Cleared while the code itself writes txtKeyCode, so txtKeyCode_TextChanged lets that
		/// write stand instead of reverting it.
		/// </summary>
		private bool editKeyCodeText = true;
		/// <summary>
		/// The last string ResetDisplay rendered; txtKeyCode_TextChanged restores it after any
		/// other edit.
		/// </summary>
		private string strLastKeyCodeText = string.Empty;

		private IContainer components = null;
		private GroupBox grpShortcurKey;
		private Button btnClear;
		private TextBox txtKeyCode;
		private CheckBox chkWindows;
		private CheckBox chkShift;
		private CheckBox chkAlt;
		private CheckBox chkCtrl;
		private GroupBox grpAdvancedBehavior;
		private CheckBox chkAdvancedBehavior;
		private Label lblCaptureMessage;
		private Label lblCapturing;
		private Label lblKeyCode;
		private Label lblModifiers;

		/// <summary>
		/// Read once on Load and written by ResetProfile; between those calls it can differ from
		/// what the controls show.
		/// </summary>
		public ProfileKeyboardFunctionShortcut profileFunction = new ProfileKeyboardFunctionShortcut();
		public KeyboardConfigurationForm_Shortcut(ProfileDeviceButton profileButton)
		{
			InitializeComponent();
			this.profileButton = profileButton;
		}

		private void KeyboardConfigurationForm_Shortcut_Load(object sender, EventArgs e)
		{
			DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod()?.Name));

			// Localization
			LocalizeStrings();
			
			// Create Objects
			Font fontItalic = new Font(lblCaptureMessage.Font, FontStyle.Italic);
			lblCaptureMessage.Font = fontItalic;

			// Read Profile
			modifierKeys = this.profileFunction.modifierKeys;

			for (int i = 0; i < this.profileFunction.keyCodeList.Count; ++i)
			{
				// Enum.ToObject turns the stored int into Keys without checking that it names a
				// defined member.
				lstKeyCode.Add((Keys)Enum.ToObject(typeof(Keys), this.profileFunction.keyCodeList[i]));
			}

			// Display
			ResetDisplay();
		}

		/// <summary>
		/// The write below raises TextChanged again; editKeyCodeText is false at that moment, so
		/// the nested call returns at once instead of recursing.
		/// </summary>
		private void txtKeyCode_TextChanged(object sender, EventArgs e)
		{
			DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod()?.Name));

			// 텍스트 직접 수정은 금지. 원래 텍스트로 되돌림
			if (!editKeyCodeText) return;

			editKeyCodeText = false;
			txtKeyCode.Text = strLastKeyCodeText;
			editKeyCodeText = true;
		}

		/// <summary>
		/// Only the captured keys are cleared; the modifier flags stay set.
		/// </summary>
		private void btnClear_Click(object sender, EventArgs e)
		{
			DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod()?.Name));

			// 키 캡쳐 목록 제거
			lstKeyCode.Clear();

			// Update Display
			ResetDisplay();

			// Fire Event
			if (settingsChanged != null) settingsChanged();
		}

		/// <summary>
		/// Keeps bit 0x01 in step with the box: XOR clears it only when set and unchecked, OR sets
		/// it only when clear and checked. The event fires even when the bit already matched,
		/// including when ResetDisplay sets the box.
		/// </summary>
		private void chkCtrl_CheckedChanged(object sender, EventArgs e)
		{
			byte flag = 0x01;

			if ((modifierKeys & flag) == flag)
			{
				if (!chkCtrl.Checked)
				{
					modifierKeys ^= flag;
				}
			}
			else if (chkCtrl.Checked)
			{
				modifierKeys |= flag;
			}

			// Fire Event
			if (settingsChanged != null) settingsChanged();
		}

		/// <summary>
		/// Same rule as chkCtrl_CheckedChanged, for bit 0x02.
		/// </summary>
		private void chkShift_CheckedChanged(object sender, EventArgs e)
		{
			byte flag = 0x02;

			if ((modifierKeys & flag) == flag)
			{
				if (!chkShift.Checked)
				{
					modifierKeys ^= flag;
				}
			}
			else if (chkShift.Checked)
			{
				modifierKeys |= flag;
			}

			// Fire Event
			if (settingsChanged != null) settingsChanged();
		}

		/// <summary>
		/// Same rule, for bit 0x04.
		/// </summary>
		private void chkAlt_CheckedChanged(object sender, EventArgs e)
		{
			byte flag = 0x04;

			if ((modifierKeys & flag) == flag)
			{
				if (!chkAlt.Checked)
				{
					modifierKeys ^= flag;
				}
			}
			else if (chkAlt.Checked)
			{
				modifierKeys |= flag;
			}

			// Fire Event
			if (settingsChanged != null) settingsChanged();
		}

		/// <summary>
		/// Same rule, for bit 0x08.
		/// </summary>
		private void chkWindows_CheckedChanged(object sender, EventArgs e)
		{
			byte flag = 0x08;

			if ((modifierKeys & flag) == flag)
			{
				if (!chkWindows.Checked)
				{
					modifierKeys ^= flag;
				}
			}
			else if (chkWindows.Checked)
			{
				modifierKeys |= flag;
			}

			// Fire Event
			if (settingsChanged != null) settingsChanged();
		}

		private void LocalizeStrings()
		{
			DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod()?.Name));

			grpShortcurKey.Text = Localize.GetString("IDS_KCD_ShortcurKey_Group");
			lblKeyCode.Text = Localize.GetString("IDS_KCD_Keycode_Group");
			btnClear.Text = Localize.GetString("IDS_Button_Clear");

			lblModifiers.Text = Localize.GetString("IDS_KCD_Modifiers_Group");
			chkCtrl.Text = Localize.GetString("IDS_Modifier_Ctrl");
			chkShift.Text = Localize.GetString("IDS_Modifier_Shift");
			chkAlt.Text = Localize.GetString("IDS_Modifier_Alt");
			chkWindows.Text = Localize.GetString("IDS_Modifier_Windows");

			grpAdvancedBehavior.Text = Localize.GetString("IDS_KCD_Advanced_Group");
			chkAdvancedBehavior.Text = Localize.GetString("IDS_KCD_Advanced_Check");
		}

		/// <summary>
		/// Renders modifierKeys, lstKeyCode and profileFunction.outputType into the controls
		/// without changing any of them.
		/// </summary>
		private void ResetDisplay()
		{
			DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod()?.Name));

			// Set Modifier CheckBox
			bool ctrl = false;
			bool shift = false;
			bool alt = false;
			bool windows = false;

			byte flag = 0x01;
			if ((modifierKeys & flag) == flag) ctrl = true;
			flag = 0x02;
			if ((modifierKeys & flag) == flag) shift = true;
			flag = 0x04;
			if ((modifierKeys & flag) == flag) alt = true;
			flag = 0x08;
			if ((modifierKeys & flag) == flag) windows = true;

			// Checked is assigned only when it differs, so unchanged boxes raise no
			// CheckedChanged. A changed box runs its handler, which leaves modifierKeys as it is
			// because box and bit now agree, but still fires settingsChanged.
			if (chkCtrl.Checked != ctrl) chkCtrl.Checked = ctrl;
			if (chkShift.Checked != shift) chkShift.Checked = shift;
			if (chkAlt.Checked != alt) chkAlt.Checked = alt;
			if (chkWindows.Checked != windows) chkWindows.Checked = windows;

			// Set KeyCode TextBox
			string strKeyCode = string.Empty;
			// Keys are joined with ", ", and OEM keys are wrapped in brackets. If GetKeyName gives
			// "A" and "B" and only the second key is OEM, the text becomes "A, [B]"; an empty list
			// gives "".
			for (int i = 0; i < lstKeyCode.Count; ++i)
			{
				if (strKeyCode.Length > 0) strKeyCode += ", ";

				Keys keycode = lstKeyCode[i];
				if (KeyCodeInfo.GetInstance().IsOemKeyCode(keycode))
				{
					// [X]로 표기해야하는 키
					strKeyCode += "[";
					strKeyCode += KeyCodeInfo.GetInstance().GetKeyName(keycode);
					strKeyCode += "]";
				}
				else
				{
					strKeyCode += KeyCodeInfo.GetInstance().GetKeyName(keycode);
				}
			}

			if (txtKeyCode.Text != strKeyCode)
			{
				// Guard off so the handler keeps this new text instead of putting back the old
				// strLastKeyCodeText.
				editKeyCodeText = false;
				txtKeyCode.Text = strKeyCode;
				editKeyCodeText = true;

				// 포커스로 인한 변경방지를 위해 최종 문자열 별도 저장
				strLastKeyCodeText = txtKeyCode.Text;
			}

			// Advanced Behavior
			bool advanced = false;
			// The advanced box is checked only when the stored output type is SHORTCUT_KEY.
			if (profileFunction.outputType == ProfileKeyboardFunctionShortcut.OutputType.SHORTCUT_KEY)
			{
				advanced = true;
			}
			
			if (chkAdvancedBehavior.Checked != advanced)
				chkAdvancedBehavior.Checked = advanced;
		}

		/// <summary>
		/// Copies the local modifiers and keys into profileFunction, replacing its key list
		/// outright. It then sets outputType by the first rule that applies: advanced box checked
		/// gives SHORTCUT_KEY, a DIY_KEY button gives KEY_STROKE, and otherwise the button id
		/// decides.
		/// </summary>
		public void ResetProfile()
		{
			DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod()?.Name));

			// Modifier
			profileFunction.modifierKeys = modifierKeys;

			// KeyCode
			profileFunction.keyCodeList.Clear();
			for (int i = 0; i < lstKeyCode.Count; ++i)
			{
				profileFunction.keyCodeList.Add((int)lstKeyCode[i]);
			}

			// Output Type
			if (chkAdvancedBehavior.Checked)
			{
				profileFunction.outputType = ProfileKeyboardFunctionShortcut.OutputType.SHORTCUT_KEY;
				return;
			}

			if (profileButton.type == ProfileDeviceButton.TrackButtonType.DIY_KEY)
			{
				profileFunction.outputType = ProfileKeyboardFunctionShortcut.OutputType.KEY_STROKE;
				return;
			}

			// Ids not listed here keep whatever outputType the profile already had, but for the
			// advanced one: the unchecked box gives them KEY_STROKE.
			switch (profileButton.id)
			{
				case (int)interop.SoltaRel.oaButtonID.OA_BUTTONID_STOP:
				case (int)interop.SoltaRel.oaButtonID.OA_BUTTONID_PLAY:
				case (int)interop.SoltaRel.oaButtonID.OA_BUTTONID_REC:
					profileFunction.outputType = ProfileKeyboardFunctionShortcut.OutputType.INPUT_EVENT;
					break;

				case (int)interop.SoltaRel.oaButtonID.OA_BUTTONID_REV:
					profileFunction.outputType = ProfileKeyboardFunctionShortcut.OutputType.KEY_STROKE;
					break;

				default:
					if (profileFunction.outputType == ProfileKeyboardFunctionShortcut.OutputType.SHORTCUT_KEY)
						profileFunction.outputType = ProfileKeyboardFunctionShortcut.OutputType.KEY_STROKE;
					break;
			}
		}

		/// <summary>
		/// A left or right modifier key toggles its shared bit, so capturing Ctrl twice removes
		/// Ctrl again. Any other key is appended; with six keys already held it returns early, with
		/// no display update and no event.
		/// </summary>
		public void AddKeyCode(Keys keyCode)
		{
			// 키보드 모디파이어 키 체크
			if (keyCode == Keys.LControlKey || keyCode == Keys.RControlKey)
			{
				byte flag = 0x01;
				if ((modifierKeys & flag) == flag)
					modifierKeys ^= flag;
				else
					modifierKeys |= flag;
			}
			else if (keyCode == Keys.LShiftKey || keyCode == Keys.RShiftKey)
			{
				byte flag = 0x02;
				if ((modifierKeys & flag) == flag)
					modifierKeys ^= flag;
				else
					modifierKeys |= flag;
			}
			else if (keyCode == Keys.LMenu || keyCode == Keys.RMenu)
			{
				byte flag = 0x04;
				if ((modifierKeys & flag) == flag)
					modifierKeys ^= flag;
				else
					modifierKeys |= flag;
			}
			else if (keyCode == Keys.LWin || keyCode == Keys.RWin)
			{
				byte flag = 0x08;
				if ((modifierKeys & flag) == flag)
					modifierKeys ^= flag;
				else
					modifierKeys |= flag;
			}
			else
			{
				// Analog Key는 6개 까지만 지원
				if (lstKeyCode.Count >= 6) return;

				// 키 캡쳐 목록에 추가
				lstKeyCode.Add(keyCode);
			}

			// Update Display
			ResetDisplay();

			// Fire Event
			if (settingsChanged != null) settingsChanged();
		}

		/// <summary>
		/// Swaps both capture labels between their localized on and off texts.
		/// </summary>
		public void ResetCapturingLabel(bool capturing)
		{
			DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod()?.Name));

			if (capturing)
			{
				// ON 메시지
				lblCapturing.Text = Localize.GetString("IDS_KDC_Capture_State_On1");
				lblCaptureMessage.Text = Localize.GetString("IDS_KDC_Capture_State_On2");
			}
			else
			{
				// OFF 메시지
				lblCapturing.Text = Localize.GetString("IDS_KDC_Capture_State_Off1");
				lblCaptureMessage.Text = Localize.GetString("IDS_KDC_Capture_State_Off2");
			}
		}

		/// <summary>
		/// A shortcut needs at least one modifier or one key; a lone modifier such as Ctrl
		/// (modifierKeys 0x01, empty list) is enough.
		/// </summary>
		public bool CanFinish()
		{
			if (modifierKeys == 0 && lstKeyCode.Count <= 0)
			{
				return false;
			}
			return true;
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
		/// chkAdvancedBehavior gets no CheckedChanged handler here, so toggling it raises no
		/// settingsChanged and takes effect only when ResetProfile reads it.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpShortcurKey = new GroupBox();
			this.lblModifiers = new Label();
			this.lblKeyCode = new Label();
			this.lblCaptureMessage = new Label();
			this.chkWindows = new CheckBox();
			this.lblCapturing = new Label();
			this.btnClear = new Button();
			this.chkShift = new CheckBox();
			this.txtKeyCode = new TextBox();
			this.chkAlt = new CheckBox();
			this.chkCtrl = new CheckBox();
			this.grpAdvancedBehavior = new GroupBox();
			this.chkAdvancedBehavior = new CheckBox();
			this.grpShortcurKey.SuspendLayout();
			this.grpAdvancedBehavior.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpShortcurKey
			// 
			this.grpShortcurKey.Controls.Add(this.lblModifiers);
			this.grpShortcurKey.Controls.Add(this.lblKeyCode);
			this.grpShortcurKey.Controls.Add(this.lblCaptureMessage);
			this.grpShortcurKey.Controls.Add(this.chkWindows);
			this.grpShortcurKey.Controls.Add(this.lblCapturing);
			this.grpShortcurKey.Controls.Add(this.btnClear);
			this.grpShortcurKey.Controls.Add(this.chkShift);
			this.grpShortcurKey.Controls.Add(this.txtKeyCode);
			this.grpShortcurKey.Controls.Add(this.chkAlt);
			this.grpShortcurKey.Controls.Add(this.chkCtrl);
			this.grpShortcurKey.Location = new Point(20, 20);
			this.grpShortcurKey.Name = "grpShortcurKey";
			this.grpShortcurKey.Size = new Size(441, 231);
			this.grpShortcurKey.TabIndex = 2;
			this.grpShortcurKey.TabStop = false;
			this.grpShortcurKey.Text = "groupBox1";
			// 
			// lblModifiers
			// 
			this.lblModifiers.AutoSize = true;
			this.lblModifiers.Location = new Point(20, 89);
			this.lblModifiers.Name = "lblModifiers";
			this.lblModifiers.Size = new Size(38, 15);
			this.lblModifiers.TabIndex = 9;
			this.lblModifiers.Text = "label2";
			// 
			// lblKeyCode
			// 
			this.lblKeyCode.AutoSize = true;
			this.lblKeyCode.Location = new Point(20, 28);
			this.lblKeyCode.Name = "lblKeyCode";
			this.lblKeyCode.Size = new Size(38, 15);
			this.lblKeyCode.TabIndex = 8;
			this.lblKeyCode.Text = "label1";
			// 
			// lblCaptureMessage
			// 
			this.lblCaptureMessage.AutoSize = true;
			this.lblCaptureMessage.Location = new Point(26, 193);
			this.lblCaptureMessage.Name = "lblCaptureMessage";
			this.lblCaptureMessage.Size = new Size(38, 15);
			this.lblCaptureMessage.TabIndex = 7;
			this.lblCaptureMessage.Text = "label2";
			// 
			// chkWindows
			// 
			this.chkWindows.AutoSize = true;
			this.chkWindows.Location = new Point(159, 136);
			this.chkWindows.Name = "chkWindows";
			this.chkWindows.Size = new Size(82, 19);
			this.chkWindows.TabIndex = 4;
			this.chkWindows.Text = "checkBox3";
			this.chkWindows.UseVisualStyleBackColor = true;
			this.chkWindows.CheckedChanged += new EventHandler(this.chkWindows_CheckedChanged);
			// 
			// lblCapturing
			// 
			this.lblCapturing.AutoSize = true;
			this.lblCapturing.Location = new Point(26, 173);
			this.lblCapturing.Name = "lblCapturing";
			this.lblCapturing.Size = new Size(38, 15);
			this.lblCapturing.TabIndex = 6;
			this.lblCapturing.Text = "label1";
			// 
			// btnClear
			// 
			this.btnClear.Location = new Point(322, 45);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new Size(100, 30);
			this.btnClear.TabIndex = 1;
			this.btnClear.Text = "button1";
			this.btnClear.UseVisualStyleBackColor = true;
			this.btnClear.Click += new EventHandler(this.btnClear_Click);
			// 
			// chkShift
			// 
			this.chkShift.AutoSize = true;
			this.chkShift.Location = new Point(159, 111);
			this.chkShift.Name = "chkShift";
			this.chkShift.Size = new Size(82, 19);
			this.chkShift.TabIndex = 2;
			this.chkShift.Text = "checkBox2";
			this.chkShift.UseVisualStyleBackColor = true;
			this.chkShift.CheckedChanged += new EventHandler(this.chkShift_CheckedChanged);
			// 
			// txtKeyCode
			// 
			this.txtKeyCode.Location = new Point(24, 50);
			this.txtKeyCode.Name = "txtKeyCode";
			this.txtKeyCode.Size = new Size(279, 23);
			this.txtKeyCode.TabIndex = 0;
			this.txtKeyCode.TextChanged += new EventHandler(this.txtKeyCode_TextChanged);
			// 
			// chkAlt
			// 
			this.chkAlt.AutoSize = true;
			this.chkAlt.Location = new Point(29, 136);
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
			this.chkCtrl.Location = new Point(29, 111);
			this.chkCtrl.Name = "chkCtrl";
			this.chkCtrl.Size = new Size(82, 19);
			this.chkCtrl.TabIndex = 0;
			this.chkCtrl.Text = "checkBox1";
			this.chkCtrl.UseVisualStyleBackColor = true;
			this.chkCtrl.CheckedChanged += new EventHandler(this.chkCtrl_CheckedChanged);
			// 
			// grpAdvancedBehavior
			// 
			this.grpAdvancedBehavior.Controls.Add(this.chkAdvancedBehavior);
			this.grpAdvancedBehavior.Location = new Point(20, 260);
			this.grpAdvancedBehavior.Name = "grpAdvancedBehavior";
			this.grpAdvancedBehavior.Size = new Size(441, 70);
			this.grpAdvancedBehavior.TabIndex = 4;
			this.grpAdvancedBehavior.TabStop = false;
			this.grpAdvancedBehavior.Text = "groupBox2";
			// 
			// chkAdvancedBehavior
			// 
			this.chkAdvancedBehavior.Location = new Point(29, 23);
			this.chkAdvancedBehavior.Name = "chkAdvancedBehavior";
			this.chkAdvancedBehavior.Size = new Size(393, 34);
			this.chkAdvancedBehavior.TabIndex = 0;
			this.chkAdvancedBehavior.Text = "checkBox1";
			this.chkAdvancedBehavior.UseVisualStyleBackColor = true;
			// 
			// KeyboardConfigurationForm_Shortcut
			// 
			this.AutoScaleDimensions = new SizeF(7F, 15F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.grpAdvancedBehavior);
			this.Controls.Add(this.grpShortcurKey);
			this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new Padding(3, 4, 3, 4);
			this.Name = "KeyboardConfigurationForm_Shortcut";
			this.Size = new Size(485, 363);
			this.Load += new EventHandler(this.KeyboardConfigurationForm_Shortcut_Load);
			this.grpShortcurKey.ResumeLayout(false);
			this.grpShortcurKey.PerformLayout();
			this.grpAdvancedBehavior.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
