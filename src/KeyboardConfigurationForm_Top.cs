/*
 * Lets the user pick a button's keyboard function type (shortcut, multimedia, microphone, mouse or
 * none) with one group of radio buttons. On Load the control localizes the captions, disables the
 * mouse option when the current device reports no mouse, then checks the radio that matches
 * profileButton.keyboard.function.functionType. Every radio's CheckedChanged raises
 * OperationTypeChanged, so a listener is told of the initial selection as well as of user changes.
 * The choice is read through the public radio fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;

namespace RecMicConfigurationTool
{
	public class KeyboardConfigurationForm_Top : UserControl
	{
		private static readonly string className = "KeyboardConfigurationForm_Top";
		public delegate void OperationTypeChangedEventHandler();
		public event OperationTypeChangedEventHandler OperationTypeChanged;

		private ProfileDeviceButton profileButton;

		private IContainer components = null;
		public RadioButton rdoShortcutKey;
		public RadioButton rdoMultimediaKey;
		public RadioButton rdoMicrophoneSwitch;
		public RadioButton rdoMouseFunction;
		public RadioButton rdoNoOperation;
		public Label lblSelect;

		/// <summary>
		/// The button is only stored here; its function type is read later, in ResetDisplay during
		/// Load.
		/// </summary>
		public KeyboardConfigurationForm_Top(ProfileDeviceButton profileButton)
		{
			InitializeComponent();
			this.profileButton = profileButton;
		}

		private void KeyboardConfigurationForm_Top_Load(object sender, EventArgs e)
		{
			string strLog = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod()?.Name);
			DebugLog.TraceDbg(strLog);

			// Localization
			LocalizeStrings();

			// Device Capability that affects to UI
			RecMic currentRecMic = RecMicList.GetInstance().CurrentRecMic;
			// Without a current device Load returns before ResetDisplay, so no radio is checked.
			if (currentRecMic == null)
			{
				DebugLog.TraceErr(string.Format("{0}, no currentRecMic", strLog));
				return;
			}

			if (currentRecMic.mouseAvailable == false)
			{
				rdoMouseFunction.Enabled = false;
			}

			// Display
			ResetDisplay();
		}

		/// <summary>
		/// A radio raises CheckedChanged when it is checked and when it is unchecked, so moving the
		/// choice from one radio to another fires OperationTypeChanged twice.
		/// </summary>
		private void rdoShortcutKey_CheckedChanged(object sender, EventArgs e)
		{
			if (OperationTypeChanged != null) OperationTypeChanged();
		}

		private void rdoMultimediaKey_CheckedChanged(object sender, EventArgs e)
		{
			if (OperationTypeChanged != null) OperationTypeChanged();
		}

		private void rdoMicrophoneSwitch_CheckedChanged(object sender, EventArgs e)
		{
			if (OperationTypeChanged != null) OperationTypeChanged();
		}

		private void rdoMouseFunction_CheckedChanged(object sender, EventArgs e)
		{
			if (OperationTypeChanged != null) OperationTypeChanged();
		}

		private void rdoNoOperation_CheckedChanged(object sender, EventArgs e)
		{
			if (OperationTypeChanged != null) OperationTypeChanged();
		}

		private void LocalizeStrings()
		{
			DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod()?.Name));

			lblSelect.Text = Localize.GetString("IDS_KCD_OperationType_Message");
			rdoShortcutKey.Text = Localize.GetString("IDS_KCD_Type_Shortcut");
			rdoMultimediaKey.Text = Localize.GetString("IDS_KCD_Type_Multimedia");
			rdoMicrophoneSwitch.Text = Localize.GetString("IDS_KCD_Type_Microphone");
			rdoMouseFunction.Text = Localize.GetString("IDS_KCD_Type_Miouse");
			rdoNoOperation.Text = Localize.GetString("IDS_KCD_Type_NoOperation");
		}

		private void ResetDisplay()
		{
			DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod()?.Name));

			// Any function type not listed, including an unknown value, shows as No Operation.
			switch (profileButton.keyboard.function.functionType)
			{
				case ProfileKeyboardFunction.FunctionType.Shortcut:
					rdoShortcutKey.Checked = true;
					break;
				case ProfileKeyboardFunction.FunctionType.Multimedia:
					rdoMultimediaKey.Checked = true;
					break;
				case ProfileKeyboardFunction.FunctionType.Microphone:
					rdoMicrophoneSwitch.Checked = true;
					break;
				case ProfileKeyboardFunction.FunctionType.Mouse:
					rdoMouseFunction.Checked = true;
					break;
				default:
					rdoNoOperation.Checked = true;
					break;
			}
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
		/// All radios share this control as their parent, which makes them one group in which only
		/// one can be checked.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblSelect = new Label();
			this.rdoShortcutKey = new RadioButton();
			this.rdoMultimediaKey = new RadioButton();
			this.rdoMicrophoneSwitch = new RadioButton();
			this.rdoMouseFunction = new RadioButton();
			this.rdoNoOperation = new RadioButton();
			this.SuspendLayout();
			// 
			// lblSelect
			// 
			this.lblSelect.AutoSize = true;
			this.lblSelect.Location = new Point(20, 20);
			this.lblSelect.Name = "lblSelect";
			this.lblSelect.Size = new Size(38, 15);
			this.lblSelect.TabIndex = 0;
			this.lblSelect.Text = "label1";
			// 
			// rdoShortcutKey
			// 
			this.rdoShortcutKey.AutoSize = true;
			this.rdoShortcutKey.Location = new Point(41, 48);
			this.rdoShortcutKey.Name = "rdoShortcutKey";
			this.rdoShortcutKey.Size = new Size(94, 19);
			this.rdoShortcutKey.TabIndex = 1;
			this.rdoShortcutKey.TabStop = true;
			this.rdoShortcutKey.Text = "radioButton1";
			this.rdoShortcutKey.UseVisualStyleBackColor = true;
			this.rdoShortcutKey.CheckedChanged += new EventHandler(this.rdoShortcutKey_CheckedChanged);
			// 
			// rdoMultimediaKey
			// 
			this.rdoMultimediaKey.AutoSize = true;
			this.rdoMultimediaKey.Location = new Point(41, 76);
			this.rdoMultimediaKey.Name = "rdoMultimediaKey";
			this.rdoMultimediaKey.Size = new Size(94, 19);
			this.rdoMultimediaKey.TabIndex = 2;
			this.rdoMultimediaKey.TabStop = true;
			this.rdoMultimediaKey.Text = "radioButton2";
			this.rdoMultimediaKey.UseVisualStyleBackColor = true;
			this.rdoMultimediaKey.CheckedChanged += new EventHandler(this.rdoMultimediaKey_CheckedChanged);
			// 
			// rdoMicrophoneSwitch
			// 
			this.rdoMicrophoneSwitch.AutoSize = true;
			this.rdoMicrophoneSwitch.Location = new Point(41, 104);
			this.rdoMicrophoneSwitch.Name = "rdoMicrophoneSwitch";
			this.rdoMicrophoneSwitch.Size = new Size(94, 19);
			this.rdoMicrophoneSwitch.TabIndex = 3;
			this.rdoMicrophoneSwitch.TabStop = true;
			this.rdoMicrophoneSwitch.Text = "radioButton3";
			this.rdoMicrophoneSwitch.UseVisualStyleBackColor = true;
			this.rdoMicrophoneSwitch.CheckedChanged += new EventHandler(this.rdoMicrophoneSwitch_CheckedChanged);
			// 
			// rdoMouseFunction
			// 
			this.rdoMouseFunction.AutoSize = true;
			this.rdoMouseFunction.Location = new Point(41, 132);
			this.rdoMouseFunction.Name = "rdoMouseFunction";
			this.rdoMouseFunction.Size = new Size(94, 19);
			this.rdoMouseFunction.TabIndex = 4;
			this.rdoMouseFunction.TabStop = true;
			this.rdoMouseFunction.Text = "radioButton4";
			this.rdoMouseFunction.UseVisualStyleBackColor = true;
			this.rdoMouseFunction.CheckedChanged += new EventHandler(this.rdoMouseFunction_CheckedChanged);
			// 
			// rdoNoOperation
			// 
			this.rdoNoOperation.AutoSize = true;
			this.rdoNoOperation.Location = new Point(41, 160);
			this.rdoNoOperation.Name = "rdoNoOperation";
			this.rdoNoOperation.Size = new Size(94, 19);
			this.rdoNoOperation.TabIndex = 5;
			this.rdoNoOperation.TabStop = true;
			this.rdoNoOperation.Text = "radioButton5";
			this.rdoNoOperation.UseVisualStyleBackColor = true;
			this.rdoNoOperation.CheckedChanged += new EventHandler(this.rdoNoOperation_CheckedChanged);
			// 
			// KeyboardConfigurationForm_Top
			// 
			this.AutoScaleDimensions = new SizeF(7F, 15F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.rdoNoOperation);
			this.Controls.Add(this.rdoMouseFunction);
			this.Controls.Add(this.rdoMicrophoneSwitch);
			this.Controls.Add(this.rdoMultimediaKey);
			this.Controls.Add(this.rdoShortcutKey);
			this.Controls.Add(this.lblSelect);
			this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new Padding(3, 4, 3, 4);
			this.Name = "KeyboardConfigurationForm_Top";
			this.Size = new Size(485, 363);
			this.Load += new EventHandler(this.KeyboardConfigurationForm_Top_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
