/*
 * Lets the user pick a multimedia key from a drop-down list and choose whether the advanced
 * behavior applies, storing both in profileFunction. Load sets the captions, binds the key list to
 * the combo box, and then shows the stored key and output type. Each accepted combo box change
 * writes the key at once and raises settingsChanged. ResetProfile writes the key again and derives
 * outputType from the checkbox and the device button, and CanFinish reports whether a key other
 * than the blank entry is chosen. The ignore flag keeps the binding step from counting as a user
 * change.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.Resources;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Drawing;
using System.ComponentModel;

namespace RecMicConfigurationTool
{
	public class KeyboardConfigurationForm_Multimedia : UserControl
	{
		static readonly string className = "KeyboardConfigurationForm_Multimedia";
		private ProfileDeviceButton profileButton = null;
		/// <summary>
		/// ResetDisplay reads this on Load; both the combo box handler and ResetProfile write to
		/// it.
		/// </summary>
		public ProfileKeyboardFunctionMultimedia profileFunction = new ProfileKeyboardFunctionMultimedia();
		public delegate void SettingsChangedEventHandler();
		/// <summary>
		/// Raised with no arguments after each combo box change the handler accepts; it stays null
		/// when no listener is attached, which the handler checks.
		/// </summary>
		public event SettingsChangedEventHandler settingsChanged;

		/// <summary>
		/// Being one bool rather than a count, an inner clear would also end the suppression for an
		/// outer caller; only InitMultimediaKeyComboBox sets it.
		/// </summary>
		private bool ignore = false;			// Instead of ref-count'ing

		private IContainer components = null;
		public GroupBox grpMultimediaKey;
		public GroupBox grpAdvancedBehavior;
		public CheckBox chkAdvancedBehavior;
		public ComboBox cmbMultimediaKey;


		public KeyboardConfigurationForm_Multimedia(ProfileDeviceButton profileButton)
		{
			// profileButton is kept for ResetProfile, which reads its type and id to choose the
			// output method.
			InitializeComponent();
			this.profileButton = profileButton;
		}

		private void KeyboardConfigurationForm_Multimedia_Load(object sender, EventArgs e)
		{
			DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
			LocalizeStrings();
			// The list must be bound before ResetDisplay, which selects by value and needs the
			// items in place.
			InitMultimediaKeyComboBox();
			ResetDisplay();
		}

		private void cmbMultimediaKey_SelectedIndexChanged(object sender, EventArgs e)
		{
			DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
			if (ignore)
			{
				return;
			}

			// Because ValueMember is "Value", SelectedValue is the bound item's Value; picking the
			// first, blank entry stores 0.
			profileFunction.multimediaKey = (int)cmbMultimediaKey.SelectedValue;
			if (settingsChanged != null)
			{
				settingsChanged.Invoke();
			}
		}

		private void LocalizeStrings()
		{
			DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

			grpMultimediaKey.Text = Localize.GetString("IDS_KCD_Type_Multimedia");
			grpAdvancedBehavior.Text = Localize.GetString("IDS_KCD_Advanced_Group");
			chkAdvancedBehavior.Text = Localize.GetString("IDS_KCD_Advanced_Check");
		}

		/// <summary>
		/// One list entry: Value is the number stored in multimediaKey, and Display is the
		/// localized caption shown to the user.
		/// </summary>
		public class MultimediaKeyComboBoxItem
		{
			public int Value { get; set; }
			public string Display { get; set; }
			public MultimediaKeyComboBoxItem(int multimediaKey, string displayName)
			{
				Value = multimediaKey;
				Display = displayName;
			}
		}

		private void InitMultimediaKeyComboBox()
		{
			DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

			// DropDownList blocks typed text, so the user can pick only listed items.
			cmbMultimediaKey.DropDownStyle = ComboBoxStyle.DropDownList;
			List<MultimediaKeyComboBoxItem> items = new List<MultimediaKeyComboBoxItem>();

			// Entry 0 with an empty caption means no key; ResetDisplay selects it for a stored 0,
			// and CanFinish returns false for it.
			items.Add(new MultimediaKeyComboBoxItem(0, ""));
			items.Add(new MultimediaKeyComboBoxItem(181, Localize.GetString("IDS_MediaKey_NextTrack")));
			items.Add(new MultimediaKeyComboBoxItem(182, Localize.GetString("IDS_MediaKey_PreviousTrack")));
			items.Add(new MultimediaKeyComboBoxItem(183, Localize.GetString("IDS_MediaKey_StopMedia")));
			items.Add(new MultimediaKeyComboBoxItem(205, Localize.GetString("IDS_MediaKey_PlayMedia")));
			items.Add(new MultimediaKeyComboBoxItem(226, Localize.GetString("IDS_MediaKey_Mute")));
			items.Add(new MultimediaKeyComboBoxItem(233, Localize.GetString("IDS_MediaKey_VolumeUp")));
			items.Add(new MultimediaKeyComboBoxItem(234, Localize.GetString("IDS_MediaKey_VolumeDown")));
			items.Add(new MultimediaKeyComboBoxItem(387, Localize.GetString("IDS_MediaKey_MediaPlayer")));
			items.Add(new MultimediaKeyComboBoxItem(394, Localize.GetString("IDS_MediaKey_Mail")));
			items.Add(new MultimediaKeyComboBoxItem(402, Localize.GetString("IDS_MediaKey_Calculator")));
			items.Add(new MultimediaKeyComboBoxItem(404, Localize.GetString("IDS_MediaKey_MyComputer")));
			items.Add(new MultimediaKeyComboBoxItem(545, Localize.GetString("IDS_MediaKey_Browser_Search")));
			items.Add(new MultimediaKeyComboBoxItem(547, Localize.GetString("IDS_MediaKey_Browser_Home")));
			items.Add(new MultimediaKeyComboBoxItem(548, Localize.GetString("IDS_MediaKey_Browser_Back")));
			items.Add(new MultimediaKeyComboBoxItem(549, Localize.GetString("IDS_MediaKey_Browser_Forward")));
			items.Add(new MultimediaKeyComboBoxItem(550, Localize.GetString("IDS_MediaKey_Browser_Stop")));
			items.Add(new MultimediaKeyComboBoxItem(551, Localize.GetString("IDS_MediaKey_Browser_Refresh")));
			items.Add(new MultimediaKeyComboBoxItem(554, Localize.GetString("IDS_MediaKey_Browser_Favorites")));

			cmbMultimediaKey.ValueMember = "Value";
			cmbMultimediaKey.DisplayMember = "Display";
			// Assigning DataSource selects the first item and fires SelectedIndexChanged; with
			// ignore set, the handler returns early instead of writing 0 into multimediaKey and
			// raising settingsChanged.
			ignore = true;
			cmbMultimediaKey.DataSource = items;
			ignore = false;
		}

		private void ResetDisplay()
		{
			DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
			// A stored 0 selects the blank first item by index; any other key is looked up by
			// value among the bound items.
			if (profileFunction.multimediaKey == 0)
			{
				cmbMultimediaKey.SelectedIndex = 0;
			}
			else
			{
				// When this changes the selection, the handler runs because ignore is clear,
				// writes the same key back, and raises settingsChanged.
				cmbMultimediaKey.SelectedValue = profileFunction.multimediaKey;
			}

			Boolean advancedBehavior = false;
			// Only the DOUBLE output method ticks the checkbox; every other outputType leaves it
			// clear.
			if (profileFunction.outputType == (int)interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_DOUBLE)
			{
				advancedBehavior = true;
			}
			if (chkAdvancedBehavior.Checked != advancedBehavior)
			{
				chkAdvancedBehavior.Checked = advancedBehavior;
			}
		}

		public void ResetProfile()
		{
			DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
			// The key is copied here as well, so it is current even if no selection change was
			// accepted.
			profileFunction.multimediaKey = (int)cmbMultimediaKey.SelectedValue;

			// outputType is 2 when the checkbox is ticked, and 0 for button type 0. Otherwise it
			// follows the button id: 1, 2 or 5 give 1, and 12 gives 0. Any other id leaves
			// outputType unchanged, but for 2 (the unticked checkbox), which becomes 0.
			if (chkAdvancedBehavior.Checked)
			{
				profileFunction.outputType = (int)interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_DOUBLE;
			}
			else if (profileButton.type == (int)interop.SoltaRel.oaButtonWheelType.OA_BUTTONWHEEL_TYPE_BUTTON)
			{
				profileFunction.outputType = (int)interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG;
			}
			else
			{
				switch (profileButton.id)
				{
					case (int)interop.SoltaRel.oaButtonID.OA_BUTTONID_STOP:
					case (int)interop.SoltaRel.oaButtonID.OA_BUTTONID_PLAY:
					case (int)interop.SoltaRel.oaButtonID.OA_BUTTONID_REC:
						profileFunction.outputType = (int)interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_SINGLE;
						break;
					case (int)interop.SoltaRel.oaButtonID.OA_BUTTONID_REV:
						profileFunction.outputType = (int)interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG;
						break;
					default:
						if (profileFunction.outputType == (int)interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_DOUBLE)
						{
							profileFunction.outputType = (int)interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG;
						}
						break;
				}
			}
		}
		/// <summary>
		/// Returns true only when the selected item's Value is not 0, the blank entry.
		/// </summary>
		public bool CanFinish()
		{
			if ((int)cmbMultimediaKey.SelectedValue != 0)
			{
				return true;
			}
			else
			{
				return false;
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
		/// The key group sits at y=20 and is 80 pixels tall, and the advanced group starts at y=111
		/// below it; the Text set here is replaced by LocalizeStrings on Load.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpMultimediaKey = new GroupBox();
			this.cmbMultimediaKey = new ComboBox();
			this.grpAdvancedBehavior = new GroupBox();
			this.chkAdvancedBehavior = new CheckBox();
			this.grpMultimediaKey.SuspendLayout();
			this.grpAdvancedBehavior.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpMultimediaKey
			// 
			this.grpMultimediaKey.Controls.Add(this.cmbMultimediaKey);
			this.grpMultimediaKey.Location = new Point(20, 20);
			this.grpMultimediaKey.Name = "grpMultimediaKey";
			this.grpMultimediaKey.Size = new Size(441, 80);
			this.grpMultimediaKey.TabIndex = 8;
			this.grpMultimediaKey.TabStop = false;
			this.grpMultimediaKey.Text = "groupBox1";
			// 
			// cmbMultimediaKey
			// 
			this.cmbMultimediaKey.FormattingEnabled = true;
			this.cmbMultimediaKey.Location = new Point(29, 34);
			this.cmbMultimediaKey.Name = "cmbMultimediaKey";
			this.cmbMultimediaKey.Size = new Size(385, 23);
			this.cmbMultimediaKey.TabIndex = 0;
			this.cmbMultimediaKey.SelectedIndexChanged += new EventHandler(this.cmbMultimediaKey_SelectedIndexChanged);
			// 
			// grpAdvancedBehavior
			// 
			this.grpAdvancedBehavior.Controls.Add(this.chkAdvancedBehavior);
			this.grpAdvancedBehavior.Location = new Point(20, 111);
			this.grpAdvancedBehavior.Name = "grpAdvancedBehavior";
			this.grpAdvancedBehavior.Size = new Size(441, 70);
			this.grpAdvancedBehavior.TabIndex = 10;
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
			// KeyboardConfigurationForm_Multimedia
			// 
			this.AutoScaleDimensions = new SizeF(7F, 15F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.grpMultimediaKey);
			this.Controls.Add(this.grpAdvancedBehavior);
			this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new Padding(3, 4, 3, 4);
			this.Name = "KeyboardConfigurationForm_Multimedia";
			this.Size = new Size(485, 363);
			this.Load += new EventHandler(this.KeyboardConfigurationForm_Multimedia_Load);
			this.grpMultimediaKey.ResumeLayout(false);
			this.grpAdvancedBehavior.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
