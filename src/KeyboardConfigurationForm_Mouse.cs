/*
 * Shows five radio buttons in one group box that pick a mouse action, and copies that choice to
 * and from profileFunction.mouseEvent. On Load the captions come from Localize and ResetDisplay
 * checks the button that matches the stored value; ResetProfile later writes the checked button
 * back. ResetDisplay runs only from Load, so profileFunction must be filled before the control is
 * first shown for its value to appear.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Text;
using System.Resources;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Drawing;
using System.ComponentModel;

namespace RecMicConfigurationTool
{
	public class KeyboardConfigurationForm_Mouse : UserControl
	{
		/// <summary>
		/// Prefixes every trace line, giving text such as
		/// "(KeyboardConfigurationForm_Mouse:ResetDisplay)".
		/// </summary>
		static readonly string className = "KeyboardConfigurationForm_Mouse";
		private ProfileDeviceButton profileButton = null;
		/// <summary>
		/// A caller may replace or fill this before Load; ResetProfile writes the user's choice
		/// into it.
		/// </summary>
		public ProfileKeyboardFunctionMouse profileFunction = new ProfileKeyboardFunctionMouse();

		private IContainer components = null;
		public GroupBox grpMouseFunction;
		public RadioButton rdoScrollDown;
		public RadioButton rdoScrollUp;
		public RadioButton rdoScrollWheelButton;
		public RadioButton rdoRightMouseButton;
		public RadioButton rdoLeftMouseButton;

		public   KeyboardConfigurationForm_Mouse(ProfileDeviceButton profileButton)
		{
			// Creates the controls and hooks Load, so the captions and the checked button are set
			// when the control is first shown, not here.
			InitializeComponent();
			this.profileButton = profileButton;
		}

		private void KeyboardConfigurationForm_Mouse_Load(object sender, EventArgs e)
		{
			DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
			LocalizeStrings();
			ResetDisplay();
		}

		private void LocalizeStrings()
		{
			DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

			grpMouseFunction.Text = Localize.GetString("IDS_KCD_Mouse_Group");
			rdoLeftMouseButton.Text = Localize.GetString("IDS_KCD_Mouse_LeftMouse");
			rdoRightMouseButton.Text = Localize.GetString("IDS_KCD_Mouse_RightMouse");
			rdoScrollWheelButton.Text = Localize.GetString("IDS_KCD_Mouse_WheelClick");
			rdoScrollUp.Text = Localize.GetString("IDS_KCD_Mouse_ScrollUp");
			rdoScrollDown.Text = Localize.GetString("IDS_KCD_Mouse_ScrollDown");
		}

		private void ResetDisplay()
		{
			DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

			// Each branch checks exactly one button, and an unknown mouseEvent falls to the
			// default, so after this some button is always checked.
			switch (profileFunction.mouseEvent)
			{
				case (int)interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_LEFT:
					rdoLeftMouseButton.Checked = true;
					break;
				case (int)interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_RIGHT:
					rdoRightMouseButton.Checked = true;
					break;
				case (int)interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_MIDDLE:
					rdoScrollWheelButton.Checked = true;
					break;
				case (int)interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_SCROLLUP:
					rdoScrollUp.Checked = true;
					break;
				case (int)interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_SCROLLDOWN:
					rdoScrollDown.Checked = true;
					break;
				default:
					rdoLeftMouseButton.Checked = true;
					break;
			}
		}

		/// <summary>
		/// The radio buttons share one group box, so checking one clears the others and at most one
		/// branch applies; if none is checked, mouseEvent keeps its prior value.
		/// </summary>
		public void ResetProfile()
		{
			DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

			if (rdoLeftMouseButton.Checked == true)
			{
				profileFunction.mouseEvent = (int)interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_LEFT;
			}
			if (rdoRightMouseButton.Checked == true)
			{
				profileFunction.mouseEvent = (int)interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_RIGHT;
			}
			if (rdoScrollWheelButton.Checked == true)
			{
				profileFunction.mouseEvent = (int)interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_MIDDLE;
			}
			if (rdoScrollUp.Checked == true)
			{
				profileFunction.mouseEvent = (int)interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_SCROLLUP;
			}
			if (rdoScrollDown.Checked == true)
			{
				profileFunction.mouseEvent = (int)interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_SCROLLDOWN;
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
		/// The buttons stack 28 pixels apart, from y=30 to y=142, with tab order running top to
		/// bottom; the Text set here is overwritten by LocalizeStrings on Load.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpMouseFunction = new GroupBox();
			this.rdoScrollDown = new RadioButton();
			this.rdoScrollUp = new RadioButton();
			this.rdoScrollWheelButton = new RadioButton();
			this.rdoRightMouseButton = new RadioButton();
			this.rdoLeftMouseButton = new RadioButton();
			this.grpMouseFunction.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpMouseFunction
			// 
			this.grpMouseFunction.Controls.Add(this.rdoScrollDown);
			this.grpMouseFunction.Controls.Add(this.rdoScrollUp);
			this.grpMouseFunction.Controls.Add(this.rdoScrollWheelButton);
			this.grpMouseFunction.Controls.Add(this.rdoRightMouseButton);
			this.grpMouseFunction.Controls.Add(this.rdoLeftMouseButton);
			this.grpMouseFunction.Location = new Point(20, 20);
			this.grpMouseFunction.Name = "grpMouseFunction";
			this.grpMouseFunction.Size = new Size(441, 188);
			this.grpMouseFunction.TabIndex = 1;
			this.grpMouseFunction.TabStop = false;
			this.grpMouseFunction.Text = "groupBox1";
			// 
			// rdoScrollDown
			// 
			this.rdoScrollDown.AutoSize = true;
			this.rdoScrollDown.Location = new Point(30, 142);
			this.rdoScrollDown.Name = "rdoScrollDown";
			this.rdoScrollDown.Size = new Size(94, 19);
			this.rdoScrollDown.TabIndex = 4;
			this.rdoScrollDown.TabStop = true;
			this.rdoScrollDown.Text = "radioButton2";
			this.rdoScrollDown.UseVisualStyleBackColor = true;
			// 
			// rdoScrollUp
			// 
			this.rdoScrollUp.AutoSize = true;
			this.rdoScrollUp.Location = new Point(30, 114);
			this.rdoScrollUp.Name = "rdoScrollUp";
			this.rdoScrollUp.Size = new Size(94, 19);
			this.rdoScrollUp.TabIndex = 3;
			this.rdoScrollUp.TabStop = true;
			this.rdoScrollUp.Text = "radioButton2";
			this.rdoScrollUp.UseVisualStyleBackColor = true;
			// 
			// rdoScrollWheelButton
			// 
			this.rdoScrollWheelButton.AutoSize = true;
			this.rdoScrollWheelButton.Location = new Point(30, 86);
			this.rdoScrollWheelButton.Name = "rdoScrollWheelButton";
			this.rdoScrollWheelButton.Size = new Size(94, 19);
			this.rdoScrollWheelButton.TabIndex = 2;
			this.rdoScrollWheelButton.TabStop = true;
			this.rdoScrollWheelButton.Text = "radioButton2";
			this.rdoScrollWheelButton.UseVisualStyleBackColor = true;
			// 
			// rdoRightMouseButton
			// 
			this.rdoRightMouseButton.AutoSize = true;
			this.rdoRightMouseButton.Location = new Point(30, 58);
			this.rdoRightMouseButton.Name = "rdoRightMouseButton";
			this.rdoRightMouseButton.Size = new Size(94, 19);
			this.rdoRightMouseButton.TabIndex = 1;
			this.rdoRightMouseButton.TabStop = true;
			this.rdoRightMouseButton.Text = "radioButton2";
			this.rdoRightMouseButton.UseVisualStyleBackColor = true;
			// 
			// rdoLeftMouseButton
			// 
			this.rdoLeftMouseButton.AutoSize = true;
			this.rdoLeftMouseButton.Location = new Point(30, 30);
			this.rdoLeftMouseButton.Name = "rdoLeftMouseButton";
			this.rdoLeftMouseButton.Size = new Size(94, 19);
			this.rdoLeftMouseButton.TabIndex = 0;
			this.rdoLeftMouseButton.TabStop = true;
			this.rdoLeftMouseButton.Text = "radioButton1";
			this.rdoLeftMouseButton.UseVisualStyleBackColor = true;
			// 
			// KeyboardConfigurationForm_Mouse
			// 
			this.AutoScaleDimensions = new SizeF(7F, 15F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.grpMouseFunction);
			this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new Padding(3, 4, 3, 4);
			this.Name = "KeyboardConfigurationForm_Mouse";
			this.Size = new Size(485, 363);
			this.Load += new EventHandler(this.KeyboardConfigurationForm_Mouse_Load);
			this.grpMouseFunction.ResumeLayout(false);
			this.grpMouseFunction.PerformLayout();
			this.ResumeLayout(false);
		}
   }
}
