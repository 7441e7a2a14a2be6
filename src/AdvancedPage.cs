/*
 * Shows and edits the advanced settings of the current RecMic inside a Profile: user ID,
 * button-click suppression, record beep and its volume level, power mode and, for first-generation
 * devices, host volume linking. ResetRecMic binds the profile, picks the general section for the
 * device generation, builds the list of supported beep levels and then sets each control from the
 * stored values. Every change handler writes straight back into the shared editProfile and
 * editProfileGeneral references, so setting a control in ResetRecMic also runs its handler, and
 * editProfileGeneral has to be bound before the controls are set. The Load event only localizes
 * the captions and then moves the user ID box clear of its label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using interop.SoltaRel;

namespace RecMicConfigurationTool
{
    public class AdvancedPage : UserControl
    {
        /// <summary>
        /// Tag prefix for every trace message; with the format used in each method, a call from
        /// AdvancedPage_Load logs "(AdvancedPage:AdvancedPage_Load)".
        /// </summary>
        private static readonly string className = "AdvancedPage";

        /// <summary>
        /// Profile bound by ResetRecMic; the user ID handler writes into it, and it is null until
        /// ResetRecMic has run.
        /// </summary>
        private Profile editProfile;
        /// <summary>
        /// General settings section of the bound profile for the current device generation; the
        /// click, beep, power and volume handlers write here, and only log an error while it is
        /// null.
        /// </summary>
        private ProfileGeneral editProfileGeneral;

        /// <summary>
        /// Beep levels the current device supports, in VOLUME1, VOLUME2, VOLUME3 order; the slider
        /// position indexes this list, so a device supporting only VOLUME1 and VOLUME3 gives
        /// [VOLUME1, VOLUME3] and position 1 means VOLUME3.
        /// </summary>
        private List<oaBeepSounds> volumes = new List<oaBeepSounds>();

        private IContainer components = null;
        private Label lblUserId;
        private TextBox txtUserId;
        private GroupBox grpButtonClick;
        private CheckBox chkButtonClick;
        private GroupBox grpBeepSound;
        private Label lblVolume;
        private CheckBox chkBeepSound;
        private GroupBox grpPowerMode;
        private GroupBox grpVolumeControl;
        private CheckBox chkVolumeControl;
        private Label lblHigh;
        private Label lblLow;
        private TrackBar trkBeepSound;
        private RadioButton rdoLow;
        private RadioButton rdoStandard;

        public AdvancedPage()
        {
            InitializeComponent();
        }

        private void AdvancedPage_Load(object sender, EventArgs e)
        {
            string strMethodName = string.Format("({0}:{1})", AdvancedPage.className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strMethodName);

            //文字列のローカライズ
            LocalizeStrings();

            // Runs after LocalizeStrings because the auto-sized user ID label takes its width from
            // the localized text.
            AdjustLayout();
        }
        #region user id control
        /// <summary>
        /// Limits the user ID to at most 16 upper-case letters, digits and underscores and stores
        /// it in the profile. Assigning Text below raises this handler again; on that pass the text
        /// is already clean, so nothing is reassigned and the recursion ends.
        /// </summary>
        private void txtUserId_TextChanged(object sender, EventArgs e)
        {
            // TextBox テキストボックスのテキスト
            string strText = ((TextBox)sender).Text;

            // TextBox 入力されたカーソルの位置
            int nCursorPos = ((TextBox)sender).SelectionStart;

            // TextBox 入力文字の制御
            Regex regex = new Regex("[^0-9a-zA-Z_]");
            strText = regex.Replace(strText, "");

            // TextBox 大文字変換
            strText = strText.ToUpper();

            if (16 < strText.Length) 
            {   // 入力制限数を超えている場合
                strText = strText.Substring(0, 16);
            }

            if (((TextBox)sender).Text != strText)
            {
                // When characters were dropped, the old cursor position may lie past the new end,
                // so the cursor moves to the end: "ab-c" becomes "ABC" with the cursor at 3. A
                // pure case change such as "abc" to "ABC" keeps the cursor where it was.
                if (((TextBox)sender).Text.Length != strText.Length)
                {   // 制御した文字数が異なる場合
                    nCursorPos = strText.Length;
                }

                ((TextBox)sender).Text = strText;
                ((TextBox)sender).Select(nCursorPos, 0);
            }

            // Runs on every change, including the one raised when ResetRecMic loads the stored ID,
            // so a stored ID is cut and upper-cased the same way.
            editProfile.idInformation.activeDevice.userId = strText;
        }
        #endregion

        #region Button click sounds suppression
        private void chkButtonClick_CheckedChanged(object sender, EventArgs e)
        {
            string strMethodName = string.Format("({0}:{1})", AdvancedPage.className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strMethodName);

            if (editProfileGeneral == null)
            {
                DebugLog.TraceErr(string.Format("{0}, no editProfileGeneral", strMethodName));
                return;
            }

            if (((CheckBox)sender).Checked)
            {
                editProfileGeneral.buttonClickSuppression = (int)oaButtonClickSuppression.OA_BUTTONCLICKSUPPRESSION_ON; // Mute
            }
            else
            {
                editProfileGeneral.buttonClickSuppression = (int)oaButtonClickSuppression.OA_BUTTONCLICKSUPPRESSION_OFF; // Off
            }
        }
        #endregion

        #region Recording button beep
        private void chkBeepSound_CheckedChanged(object sender, EventArgs e)
        {
            string strMethodName = string.Format("({0}:{1})", AdvancedPage.className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strMethodName);

            if (editProfileGeneral == null)
            {
                DebugLog.TraceErr(string.Format("{0}, no editProfileGeneral", strMethodName));
                return;
            }

            // Turning the beep on stores the level at the slider position, so the chosen volume is
            // kept; a device with no levels gets the plain ON value instead.
            if (((CheckBox)sender).Checked)
            {
                // 音量のチェック
                if (volumes.Count > 0)
                {
                    editProfileGeneral.beepSound = (int)volumes[trkBeepSound.Value];
                }
                else
                {
                    editProfileGeneral.beepSound = (int)oaBeepSounds.OA_BEEPSOUND_ON;
                }
            }
            else
            {
                editProfileGeneral.beepSound = (int)oaBeepSounds.OA_BEEPSOUND_OFF; // Mute
            }

            // The volume controls are usable only while the beep is on and the device has levels,
            // so they are refreshed after every toggle.
            ResetBeepSoundVolumeEnable();
        }

        private void trkBeepSound_ValueChanged(object sender, EventArgs e)
        {
            string strMethodName = string.Format("({0}:{1})", AdvancedPage.className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strMethodName);

            if (editProfileGeneral == null)
            {
                DebugLog.TraceErr(string.Format("{0}, no editProfile", strMethodName));
                return;
            }

            // Maps the slider position through volumes to the stored level; the slider is enabled
            // only while volumes has entries.
            editProfileGeneral.beepSound = (int)volumes[trkBeepSound.Value];
        }
        #endregion

        #region Power mode
        private void rdoStandard_CheckedChanged(object sender, EventArgs e)
        {
            string strMethodName = string.Format("({0}:{1})", AdvancedPage.className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strMethodName);

            RadioButton radioButton = (RadioButton)sender;
            // Checking one radio button unchecks the other, raising CheckedChanged on both; only
            // the button that became checked writes the mode.
            if (!radioButton.Checked)
            {
                return;
            }

            if (editProfileGeneral == null)
            {
                DebugLog.TraceErr(string.Format("{0}, no editProfile", strMethodName));
                return;
            }

            editProfileGeneral.powerMode = (int)oaPowerMode.OA_POWERMODE_STANDARD; // Standard mode
        }

        private void rdoLow_CheckedChanged(object sender, EventArgs e)
        {
            string strMethodName = string.Format("({0}:{1})", AdvancedPage.className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strMethodName);

            RadioButton radioButton = (RadioButton)sender;
            // The unchecked event is ignored here for the same reason as in the standard button
            // handler.
            if (!radioButton.Checked)
            {
                return;
            }

            if (editProfileGeneral == null)
            {
                DebugLog.TraceErr(string.Format("{0}, no editProfile", strMethodName));
                return;
            }

            editProfileGeneral.powerMode = (int)oaPowerMode.OA_POWERMODE_LOWPOWER; // Low mode
        }
        #endregion

        #region Volume control syncronization
        private void chkVolumeControl_CheckedChanged(object sender, EventArgs e)
        {
            string strMethodName = string.Format("({0}:{1})", AdvancedPage.className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strMethodName);

            if (editProfileGeneral == null)
            {
                DebugLog.TraceErr(string.Format("{0}, no editProfile", strMethodName));
                return;
            }

            // Checked links the device volume to the host; unchecked keeps volume control on the
            // RecMic itself.
            if (((CheckBox)sender).Checked)
            {
                editProfileGeneral.volumeControl = (int)oaVolumeControl.OA_VOLUMECONTROL_HOST;
            }
            else
            {
                editProfileGeneral.volumeControl = (int)oaVolumeControl.OA_VOLUMECONTROL_RECMIC;
            }
        }
        #endregion

        /// <summary>
        /// 文字列のローカライズ
        /// </summary>
        private void LocalizeStrings()
        {
            string strMethodName = string.Format("({0}:{1})", AdvancedPage.className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strMethodName);

            // ユーザーID
            lblUserId.Text = Localize.GetString("IDS_DC_UserID");

            // ボタンクリック音消し
            grpButtonClick.Text = Localize.GetString("IDS_DC_ButtonClick_Group");
            chkButtonClick.Text = Localize.GetString("IDS_DC_ButtonClick_Check");

            // Recording Start/Stop ビープ音
            grpBeepSound.Text = Localize.GetString("IDS_DC_Beep_Group");
            chkBeepSound.Text = Localize.GetString("IDS_DC_Beep_Check");
            lblVolume.Text = Localize.GetString("IDS_DC_Beep_Volume");
            lblLow.Text = Localize.GetString("IDS_DC_Beep_Low");
            lblHigh.Text = Localize.GetString("IDS_DC_Beep_High");

            // Power mode
            grpPowerMode.Text = Localize.GetString("IDS_DC_Power_Group");
            rdoStandard.Text = Localize.GetString("IDS_DC_Power_Standard");
            rdoLow.Text = Localize.GetString("IDS_DC_Power_LowMode");

            // Volume controll
            grpVolumeControl.Text = Localize.GetString("IDS_DC_VolumeControl_Group");
            chkVolumeControl.Text = Localize.GetString("IDS_DC_VolumeControl_Check");
        }
        private void AdjustLayout()
        {
            string strMethodName = string.Format("({0}:{1})", AdvancedPage.className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strMethodName);

            // User Id
            int x = lblUserId.Right + 10;
            // Overlap between the wanted left edge (label right edge plus 10 px) and the box's
            // current left edge. Example: a localized label ending at 100 gives x = 110 and width
            // = 12, so the box moves from 98 to 110 and shrinks from 267 to 255, keeping its right
            // edge at 365. Zero or negative overlap leaves the box as it is.
            int width = x - txtUserId.Left;
            if (0 < width)
            {
                txtUserId.Left = x;
                txtUserId.Width -= width;
            }

        }

        /// <summary>
        /// 音量の有効化
        /// </summary>
        private void ResetBeepSoundVolumeEnable()
        {
            bool isEnable = false;
            if (chkBeepSound.Checked && volumes.Count > 0)
            {   // チックボックスがチェック状態で、レベルの値がある場合
                isEnable = true;
            }

            lblVolume.Enabled = isEnable;
            lblLow.Enabled = isEnable;
            lblHigh.Enabled = isEnable;
            trkBeepSound.Enabled = isEnable;
        }

        /// <summary>
        /// RecMic情報のセット
        /// </summary>
        public void ResetRecMic(ref Profile editProfile)
        {
            string strMethodName = string.Format("({0}:{1})", AdvancedPage.className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strMethodName);

            // Stored before the device check, so the user ID handler has a profile even when there
            // is no current RecMic; in that case editProfileGeneral keeps whatever it held before.
            this.editProfile = editProfile;

            RecMic currentRecMic = RecMicList.GetInstance().CurrentRecMic;
            if (currentRecMic == null)
            {
                DebugLog.TraceErr(string.Format("{0}, no currentRecMic", strMethodName));
                return;
            }

            // Generation 1 uses the recMic1 section; every other generation number uses the
            // recMic2 section.
            if (currentRecMic.Generation == 1)
            {
                editProfileGeneral = editProfile.deviceConfigurations.recMic1Configuraton.general;
            }
            else
            {
                editProfileGeneral = editProfile.deviceConfigurations.recMic2Configuraton.general;
            }

            // 音量のセット
            volumes.Clear();
            // Each flag is tested in ascending order, so list position follows volume level.
            if (currentRecMic.beepSoundsSupported.HasFlag(oaBeepSounds.OA_BEEPSOUND_VOLUME1))
            {
                volumes.Add(oaBeepSounds.OA_BEEPSOUND_VOLUME1);
            }
            if (currentRecMic.beepSoundsSupported.HasFlag(oaBeepSounds.OA_BEEPSOUND_VOLUME2))
            {
                volumes.Add(oaBeepSounds.OA_BEEPSOUND_VOLUME2);
            }
            if (currentRecMic.beepSoundsSupported.HasFlag(oaBeepSounds.OA_BEEPSOUND_VOLUME3))
            {
                volumes.Add(oaBeepSounds.OA_BEEPSOUND_VOLUME3);
            }
            trkBeepSound.Minimum = 0;
            // The slider range matches the list: three supported levels give positions 0 to 2, and
            // a single level gives only position 0.
            trkBeepSound.Maximum = volumes.Count - 1;
            trkBeepSound.TickFrequency = 1;
            trkBeepSound.SmallChange = 1;
            trkBeepSound.LargeChange = 1;

            // ユーザーID
            txtUserId.Text = this.editProfile.idInformation.activeDevice.userId;

            // ボタンクリック音消し
            if (editProfileGeneral.buttonClickSuppression == (int)oaButtonClickSuppression.OA_BUTTONCLICKSUPPRESSION_OFF)
            {   // Off
                chkButtonClick.Checked = false;
            }
            else
            {   // Mute
                // Any value other than OFF shows as checked; when the box changes from unchecked,
                // its handler rewrites the stored value as ON.
                chkButtonClick.Checked = true;
            }

            // ビープ音
            if (editProfileGeneral.beepSound == (int)oaBeepSounds.OA_BEEPSOUND_OFF)
            {   // Mute
                // If the box was checked, its handler runs and stores OFF again; the slider
                // position is left unchanged.
                chkBeepSound.Checked = false;
            }
            else if (editProfileGeneral.beepSound == (int)oaBeepSounds.OA_BEEPSOUND_ON)
            {   // Bellsong
                chkBeepSound.Checked = true;
                // Checking the box runs CheckedChanged, which on a device with volume levels
                // stores the slider's level; the profile keeps its bell song.
                editProfileGeneral.beepSound = (int)oaBeepSounds.OA_BEEPSOUND_ON;
            }
            else if (editProfileGeneral.beepSound == (int)oaBeepSounds.OA_BEEPSOUND_VOLUME1 || editProfileGeneral.beepSound == (int)oaBeepSounds.OA_BEEPSOUND_VOLUME2 || editProfileGeneral.beepSound == (int)oaBeepSounds.OA_BEEPSOUND_VOLUME3)
            {   // 音量
                // Finds the stored level in volumes; with volumes [VOLUME1, VOLUME3] and a stored
                // VOLUME3 the loop stops at index 1. A level the device does not support ends the
                // loop with index equal to Count, and the slider keeps its position.
                int index = 0;
                for (index = 0; index < volumes.Count; index++)
                {
                    if (editProfileGeneral.beepSound == (int)volumes[index])
                    {
                        break;
                    }
                }
                if (index < volumes.Count)
                {
                    // Moving the slider runs trkBeepSound_ValueChanged, which writes back the same
                    // level.
                    trkBeepSound.Value = index;
                }

                // If the box was unchecked, its handler stores the level at the slider position,
                // so an unsupported stored level is replaced by the slider's level, or by ON when
                // the device has no levels.
                chkBeepSound.Checked = true;
            }

            //音量の有効化
            ResetBeepSoundVolumeEnable();

            // パワーモード
            if (editProfileGeneral.powerMode == (int)oaPowerMode.OA_POWERMODE_STANDARD)
            {   // 標準モード
                // Checking a button runs its handler, which writes the same mode back; a stored
                // mode matching neither value leaves both buttons as they were.
                rdoStandard.Checked = true;
            }
            if (editProfileGeneral.powerMode == (int)oaPowerMode.OA_POWERMODE_LOWPOWER)
            {   //低電力モード
                rdoLow.Checked = true;
            }

            // ボリュームコントロール
            if (2 <= currentRecMic.Generation)
            {  // 第２世代
                // From generation 2 on the linking option is hidden, and its stored value is
                // neither shown nor changed.
                grpVolumeControl.Visible = false;
                chkVolumeControl.Visible = false;
            }
            else
            { // 第１世代
                grpVolumeControl.Visible = true;
                chkVolumeControl.Visible = true;

                // 連動有効無効
                if (editProfileGeneral.volumeControl == (int)oaVolumeControl.OA_VOLUMECONTROL_RECMIC)
                {
                    // Any value other than RECMIC counts as host-linked.
                    chkVolumeControl.Checked = false;
                }
                else
                {
                    chkVolumeControl.Checked = true;
                }
            }

            // セットアップモードの場合
            if (ApplicationData.GetInstance().isSetupMode)
            {
                // フィールドを非有効にする
                txtUserId.Enabled = false;
                // Runs after every value is loaded and after ResetBeepSoundVolumeEnable, so the
                // slider ends up disabled even when that call enabled it.
                chkButtonClick.Enabled = false;
                chkBeepSound.Enabled = false;
                trkBeepSound.Enabled = false;
                rdoStandard.Enabled = false;
                rdoLow.Enabled = false;
                chkVolumeControl.Enabled = false;
            }
        }

        /// <summary>
        /// Disposes the designer component container, then lets the base control release its child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Creates and places the controls and wires each change handler; the handlers can
        /// therefore fire before ResetRecMic binds a profile, and the general-setting handlers
        /// check editProfileGeneral for that case. Layout stays suspended, and the slider's
        /// BeginInit/EndInit pair brackets its setup, until everything is added.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblUserId = new Label();
            this.txtUserId = new TextBox();
            this.grpButtonClick = new GroupBox();
            this.chkButtonClick = new CheckBox();
            this.grpBeepSound = new GroupBox();
            this.lblHigh = new Label();
            this.lblLow = new Label();
            this.trkBeepSound = new TrackBar();
            this.lblVolume = new Label();
            this.chkBeepSound = new CheckBox();
            this.grpPowerMode = new GroupBox();
            this.rdoLow = new RadioButton();
            this.rdoStandard = new RadioButton();
            this.grpVolumeControl = new GroupBox();
            this.chkVolumeControl = new CheckBox();
            this.grpButtonClick.SuspendLayout();
            this.grpBeepSound.SuspendLayout();
            ((ISupportInitialize)(this.trkBeepSound)).BeginInit();
            this.grpPowerMode.SuspendLayout();
            this.grpVolumeControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblUserId
            // 
            this.lblUserId.AutoSize = true;
            this.lblUserId.Location = new Point(37, 32);
            this.lblUserId.Name = "lblUserId";
            this.lblUserId.Size = new Size(38, 15);
            this.lblUserId.TabIndex = 0;
            this.lblUserId.Text = "label1";
            // 
            // txtUserId
            // 
            this.txtUserId.Location = new Point(98, 28);
            this.txtUserId.Name = "txtUserId";
            this.txtUserId.Size = new Size(267, 23);
            this.txtUserId.TabIndex = 1;
            this.txtUserId.TextChanged += new EventHandler(this.txtUserId_TextChanged);
            // 
            // grpButtonClick
            // 
            this.grpButtonClick.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.grpButtonClick.Controls.Add(this.chkButtonClick);
            this.grpButtonClick.Location = new Point(27, 77);
            this.grpButtonClick.Name = "grpButtonClick";
            this.grpButtonClick.Size = new Size(369, 60);
            this.grpButtonClick.TabIndex = 2;
            this.grpButtonClick.TabStop = false;
            this.grpButtonClick.Text = "groupBox1";
            // 
            // chkButtonClick
            // 
            this.chkButtonClick.AutoSize = true;
            this.chkButtonClick.Location = new Point(30, 25);
            this.chkButtonClick.Name = "chkButtonClick";
            this.chkButtonClick.Size = new Size(82, 19);
            this.chkButtonClick.TabIndex = 0;
            this.chkButtonClick.Text = "checkBox1";
            this.chkButtonClick.UseVisualStyleBackColor = true;
            this.chkButtonClick.CheckedChanged += new EventHandler(this.chkButtonClick_CheckedChanged);
            // 
            // grpBeepSound
            // 
            this.grpBeepSound.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.grpBeepSound.Controls.Add(this.lblHigh);
            this.grpBeepSound.Controls.Add(this.lblLow);
            this.grpBeepSound.Controls.Add(this.trkBeepSound);
            this.grpBeepSound.Controls.Add(this.lblVolume);
            this.grpBeepSound.Controls.Add(this.chkBeepSound);
            this.grpBeepSound.Location = new Point(27, 152);
            this.grpBeepSound.Name = "grpBeepSound";
            this.grpBeepSound.Size = new Size(369, 130);
            this.grpBeepSound.TabIndex = 3;
            this.grpBeepSound.TabStop = false;
            this.grpBeepSound.Text = "groupBox2";
            // 
            // lblHigh
            // 
            this.lblHigh.AutoSize = true;
            this.lblHigh.Location = new Point(250, 77);
            this.lblHigh.Name = "lblHigh";
            this.lblHigh.Size = new Size(38, 15);
            this.lblHigh.TabIndex = 9;
            this.lblHigh.Text = "label4";
            // 
            // lblLow
            // 
            this.lblLow.Location = new Point(35, 77);
            this.lblLow.Name = "lblLow";
            this.lblLow.Size = new Size(70, 15);
            this.lblLow.TabIndex = 8;
            this.lblLow.Text = "label3";
            this.lblLow.TextAlign = ContentAlignment.TopRight;
            // 
            // trkBeepSound
            // 
            this.trkBeepSound.Location = new Point(110, 77);
            this.trkBeepSound.Name = "trkBeepSound";
            this.trkBeepSound.Size = new Size(134, 45);
            this.trkBeepSound.TabIndex = 7;
            this.trkBeepSound.ValueChanged += new EventHandler(this.trkBeepSound_ValueChanged);
            // 
            // lblVolume
            // 
            this.lblVolume.AutoSize = true;
            this.lblVolume.Location = new Point(27, 53);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new Size(38, 15);
            this.lblVolume.TabIndex = 6;
            this.lblVolume.Text = "label2";
            // 
            // chkBeepSound
            // 
            this.chkBeepSound.AutoSize = true;
            this.chkBeepSound.Location = new Point(30, 25);
            this.chkBeepSound.Name = "chkBeepSound";
            this.chkBeepSound.Size = new Size(82, 19);
            this.chkBeepSound.TabIndex = 1;
            this.chkBeepSound.Text = "checkBox2";
            this.chkBeepSound.UseVisualStyleBackColor = true;
            this.chkBeepSound.CheckedChanged += new EventHandler(this.chkBeepSound_CheckedChanged);
            // 
            // grpPowerMode
            // 
            this.grpPowerMode.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.grpPowerMode.Controls.Add(this.rdoLow);
            this.grpPowerMode.Controls.Add(this.rdoStandard);
            this.grpPowerMode.Location = new Point(27, 297);
            this.grpPowerMode.Name = "grpPowerMode";
            this.grpPowerMode.Size = new Size(369, 87);
            this.grpPowerMode.TabIndex = 4;
            this.grpPowerMode.TabStop = false;
            this.grpPowerMode.Text = "groupBox3";
            // 
            // rdoLow
            // 
            this.rdoLow.AutoSize = true;
            this.rdoLow.Location = new Point(30, 50);
            this.rdoLow.Name = "rdoLow";
            this.rdoLow.Size = new Size(94, 19);
            this.rdoLow.TabIndex = 1;
            this.rdoLow.TabStop = true;
            this.rdoLow.Text = "radioButton2";
            this.rdoLow.UseVisualStyleBackColor = true;
            this.rdoLow.CheckedChanged += new EventHandler(this.rdoLow_CheckedChanged);
            // 
            // rdoStandard
            // 
            this.rdoStandard.AutoSize = true;
            this.rdoStandard.Location = new Point(30, 25);
            this.rdoStandard.Name = "rdoStandard";
            this.rdoStandard.Size = new Size(94, 19);
            this.rdoStandard.TabIndex = 0;
            this.rdoStandard.TabStop = true;
            this.rdoStandard.Text = "radioButton1";
            this.rdoStandard.UseVisualStyleBackColor = true;
            this.rdoStandard.CheckedChanged += new EventHandler(this.rdoStandard_CheckedChanged);
            // 
            // grpVolumeControl
            // 
            this.grpVolumeControl.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.grpVolumeControl.Controls.Add(this.chkVolumeControl);
            this.grpVolumeControl.Location = new Point(27, 401);
            this.grpVolumeControl.Name = "grpVolumeControl";
            this.grpVolumeControl.Size = new Size(369, 60);
            this.grpVolumeControl.TabIndex = 5;
            this.grpVolumeControl.TabStop = false;
            this.grpVolumeControl.Text = "groupBox4";
            // 
            // chkVolumeControl
            // 
            this.chkVolumeControl.AutoSize = true;
            this.chkVolumeControl.Location = new Point(30, 25);
            this.chkVolumeControl.Name = "chkVolumeControl";
            this.chkVolumeControl.Size = new Size(82, 19);
            this.chkVolumeControl.TabIndex = 2;
            this.chkVolumeControl.Text = "checkBox3";
            this.chkVolumeControl.UseVisualStyleBackColor = true;
            this.chkVolumeControl.CheckedChanged += new EventHandler(this.chkVolumeControl_CheckedChanged);
            // 
            // AdvancedPage
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grpVolumeControl);
            this.Controls.Add(this.grpPowerMode);
            this.Controls.Add(this.grpBeepSound);
            this.Controls.Add(this.grpButtonClick);
            this.Controls.Add(this.txtUserId);
            this.Controls.Add(this.lblUserId);
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "AdvancedPage";
            this.Size = new Size(417, 487);
            this.Load += new EventHandler(this.AdvancedPage_Load);
            this.grpButtonClick.ResumeLayout(false);
            this.grpButtonClick.PerformLayout();
            this.grpBeepSound.ResumeLayout(false);
            this.grpBeepSound.PerformLayout();
            ((ISupportInitialize)(this.trkBeepSound)).EndInit();
            this.grpPowerMode.ResumeLayout(false);
            this.grpPowerMode.PerformLayout();
            this.grpVolumeControl.ResumeLayout(false);
            this.grpVolumeControl.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
