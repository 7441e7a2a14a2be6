/*
 * Shows a two-way microphone-switch choice for one profile button and keeps the chosen event in
 * profileFunction. The owning form may seed profileFunction from the stored profile. On Load the
 * radio labels are localized and a radio is checked from micEvent, and ResetProfile writes the
 * selection back to micEvent before the owner copies it out.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using Microsoft.Win32;
using System.Reflection;


namespace RecMicConfigurationTool
{
	/// <summary>
	/// Two radio choices. A button entry other than OA_BUTTONID_REC shows Mic on/off and stores the
	/// MICON/MICOFF events. Any other shows Toggle/Push to talk and stores TOGGLE/PUSH_TO_TALK.
	/// rdoButton1 always maps to MICON or TOGGLE and rdoButton2 to MICOFF or PUSH_TO_TALK.
	/// </summary>
	public class KeyboardConfigurationForm_Microphone : UserControl
	{
		private static readonly string className = typeof(KeyboardConfigurationForm_Microphone).Name;
		/// <summary>
		/// Its type and id choose which event pair and labels apply; LocalizeStrings and
		/// ResetProfile test the same condition and must stay in step.
		/// </summary>
		private ProfileDeviceButton profileButton;

		//Resources
		public GroupBox grpMicrophoneSwitch;
		public RadioButton rdoButton1;
		public RadioButton rdoButton2;

		/// <summary>
		/// Created up front so the owner can Copy into it and read it before this page loads.
		/// </summary>
		public ProfileKeyboardFunctionMicrophone profileFunction = new ProfileKeyboardFunctionMicrophone();
	
		private IContainer components;

		private void InitializeComponent() {
			this.grpMicrophoneSwitch = new System.Windows.Forms.GroupBox();
			this.rdoButton2 = new System.Windows.Forms.RadioButton();
			this.rdoButton1 = new System.Windows.Forms.RadioButton();
			this.grpMicrophoneSwitch.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpMicrophoneSwitch
			// 
			this.grpMicrophoneSwitch.Controls.Add(this.rdoButton2);
			this.grpMicrophoneSwitch.Controls.Add(this.rdoButton1);
			this.grpMicrophoneSwitch.Location = new System.Drawing.Point(20, 20);
			this.grpMicrophoneSwitch.Name = "grpMicrophoneSwitch";
			this.grpMicrophoneSwitch.Size = new System.Drawing.Size(441, 99);
			this.grpMicrophoneSwitch.TabIndex = 0;
			this.grpMicrophoneSwitch.TabStop = false;
			this.grpMicrophoneSwitch.Text = "groupBox1";
			// 
			// rdoButton2
			// 
			this.rdoButton2.AutoSize = true;
			this.rdoButton2.Location = new System.Drawing.Point(30, 55);
			this.rdoButton2.Name = "rdoButton2";
			this.rdoButton2.Size = new System.Drawing.Size(94, 19);
			this.rdoButton2.TabIndex = 1;
			this.rdoButton2.TabStop = true;
			this.rdoButton2.Text = "radioButton2";
			this.rdoButton2.UseVisualStyleBackColor = true;
			// 
			// rdoButton1
			// 
			this.rdoButton1.AutoSize = true;
			this.rdoButton1.Location = new System.Drawing.Point(30, 30);
			this.rdoButton1.Name = "rdoButton1";
			this.rdoButton1.Size = new System.Drawing.Size(94, 19);
			this.rdoButton1.TabIndex = 0;
			this.rdoButton1.TabStop = true;
			this.rdoButton1.Text = "radioButton1";
			this.rdoButton1.UseVisualStyleBackColor = true;
			// 
			// KeyboardConfigurationForm_Microphone
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grpMicrophoneSwitch);
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "KeyboardConfigurationForm_Microphone";
			this.Size = new System.Drawing.Size(485, 363);
			this.Load += new System.EventHandler(this.KeyboardConfigurationForm_Microphone_Load);
			this.grpMicrophoneSwitch.ResumeLayout(false);
			this.grpMicrophoneSwitch.PerformLayout();
			this.ResumeLayout(false);

		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		public KeyboardConfigurationForm_Microphone(ProfileDeviceButton profileButton) {
			// この呼び出しは、Windows Form Designer で必要です。
			InitializeComponent();
			// InitComponent() 呼び出しの後に、初期化を追加してください。
			this.profileButton = profileButton;
		}

		private void KeyboardConfigurationForm_Microphone_Load(object sender, EventArgs e) {
			DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

			LocalizeStrings();
			// The radios reflect whatever micEvent holds when Load fires.
			ResetDisplay();
		}

		private void LocalizeStrings() {
			DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
			this.grpMicrophoneSwitch.Text = Localize.GetString("IDS_KCD_Mic_Group");
			if (profileButton.type == (int)interop.SoltaRel.oaButtonWheelType.OA_BUTTONWHEEL_TYPE_BUTTON &&
				profileButton.id != (int)interop.SoltaRel.oaButtonID.OA_BUTTONID_REC) {
				rdoButton1.Text = Localize.GetString("IDS_KCD_Mic_MicOn");
				rdoButton2.Text = Localize.GetString("IDS_KCD_Mic_MicOff");
			} else {
				rdoButton1.Text = Localize.GetString("IDS_KCD_Mic_Toggle");
				rdoButton2.Text = Localize.GetString("IDS_KCD_Mic_PushToTalk");
			}
		}

		private void ResetDisplay() {
			DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
			// Events map to radios by position, whatever the button kind. A stored MICOFF on a REC
			// button checks rdoButton2, which ResetProfile then saves as PUSH_TO_TALK. Any unknown
			// value checks rdoButton1.
			switch (profileFunction.micEvent) {
				case (int)interop.SoltaRel.oaMicFunctionEvent.OA_MIC_EVENT_TOGGLE:
					rdoButton1.Checked = true;
					break;
				case (int)interop.SoltaRel.oaMicFunctionEvent.OA_MIC_EVENT_PUSH_TO_TALK:
					rdoButton2.Checked = true;
					break;
				case (int)interop.SoltaRel.oaMicFunctionEvent.OA_MIC_EVENT_MICON:
					rdoButton1.Checked = true;
					break;
				case (int)interop.SoltaRel.oaMicFunctionEvent.OA_MIC_EVENT_MICOFF:
					rdoButton2.Checked = true;
					break;
				default:
					rdoButton1.Checked = true;
					break;
			}
		}

		public void ResetProfile() {
			DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
			if (profileButton.type == (int)interop.SoltaRel.oaButtonWheelType.OA_BUTTONWHEEL_TYPE_BUTTON &&
				profileButton.id != (int)interop.SoltaRel.oaButtonID.OA_BUTTONID_REC) {
				// If neither radio is checked, micEvent keeps its previous value.
				if (rdoButton1.Checked) {
					profileFunction.micEvent = (int)interop.SoltaRel.oaMicFunctionEvent.OA_MIC_EVENT_MICON;
				} else if (rdoButton2.Checked) {
					profileFunction.micEvent = (int)interop.SoltaRel.oaMicFunctionEvent.OA_MIC_EVENT_MICOFF;
				}
			} else {
				if (rdoButton1.Checked) {
					profileFunction.micEvent = (int)interop.SoltaRel.oaMicFunctionEvent.OA_MIC_EVENT_TOGGLE;
				} else if (rdoButton2.Checked) {
					profileFunction.micEvent = (int)interop.SoltaRel.oaMicFunctionEvent.OA_MIC_EVENT_PUSH_TO_TALK;
				}
			}
		}
	}
}
