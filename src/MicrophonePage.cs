/*
 * Shows and edits the microphone recording settings of a profile for a RecMic device of generation
 * 2 or later. ResetRecMic binds the page to the profile's microphone section in editMicrophone and
 * rebuilds the active-mode list. In normal mode that list comes from the device's supported
 * profile types; in setup mode it holds only the stored mode. ResetRecMic then selects a mode and
 * runs the selection handler, which resolves directivity, noise cancellation and auto gain, shows
 * them on two level bars and a status label, and writes them into editMicrophone. The event
 * handlers dereference editMicrophone, so they rely on ResetRecMic having run first, and the
 * shared ignore flag mutes them while the combo box's data source is replaced.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using RecMicConfigurationTool.Properties;

namespace RecMicConfigurationTool
{
    public partial class MicrophonePage : UserControl
    {
        /// <summary>
        /// Prefix for every trace message, combined with the current method name as
        /// "(MicrophonePage:Method)".
        /// </summary>
        static readonly string className = "MicrophonePage";

        /// <summary>
        /// Created with the page but only added to grpRecordingMode in the Load handler, so their
        /// locations are relative to that group box.
        /// </summary>
        private MicrophoneLevelBar directionalityLevelBar = new MicrophoneLevelBar();
        private MicrophoneLevelBar noiseCancelLevelBar = new MicrophoneLevelBar();
        /// <summary>
        /// One ToolTip per control; the tips are attached in the Load handler with localized text.
        /// </summary>
        private ToolTip tooltipIntelligentMode = new ToolTip();
        private ToolTip tooltipAutoMuteMode = new ToolTip();
        private ToolTip tooltipHandsFreeMode = new ToolTip();
        private Profile editProfile;
        /// <summary>
        /// Set by ResetRecMic from editProfile.deviceConfigurations.recMic2Configuraton.microphone;
        /// the combo box and check box handlers read it and write to it.
        /// </summary>
        private ProfileMicrophone editMicrophone;
        /// <summary>
        /// True only while ResetActiveModeComboBox_Normal or _Setup assigns DataSource. That
        /// assignment can raise SelectedIndexChanged, which would otherwise resolve and write
        /// settings for a half-rebuilt list.
        /// </summary>
        private bool ignore;

        public MicrophonePage()
        {
            InitializeComponent();
        }

        private void MicrophonePage_Load(Object sender, EventArgs e)
        {
            // Builds the controls the designer does not create, then fills in text, images and
            // tooltips.
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            // The bars go into the group box, so Location (120,146) places the directionality bar
            // between the Wide image at x 24 and the Narrow image at x 270, within their y range
            // of 116 to 176.
            grpRecordingMode.Controls.Add(directionalityLevelBar);
            grpRecordingMode.Controls.Add(noiseCancelLevelBar);

            // Replaces the designer placeholder texts such as "label1" with localized strings.
            LocalizeStrings();

            pctDirectionalityWide.Image = Resources.Mic_DirectionalityWide;
            pctDirectionalityNarrow.Image = Resources.Mic_DirectionalityNarrow;
            pctNoiseCancellationLow.Image = Resources.Mic_NoiseCancelLow;
            pctNoiseCancellationHigh.Image = Resources.Mic_NoiseCancelHigh;

            directionalityLevelBar.Location = new Point(120, 146);
            noiseCancelLevelBar.Location = new Point(120, 244);

            // DropDownList stops free typing, so a selection can only come from a listed
            // ActiveModeComboBoxItem and its Value.
            cmbActiveMode.DropDownStyle = ComboBoxStyle.DropDownList;

            this.tooltipIntelligentMode.SetToolTip(this.lblIntelligentMode, Localize.GetString("IDS_DC_ToolTip_IntelligentAutoMode"));
            this.tooltipAutoMuteMode.SetToolTip(this.chkAutoMuteMode, Localize.GetString("IDS_DC_ToolTip_MicMotionControl"));
            this.tooltipHandsFreeMode.SetToolTip(this.chkHandsFreeMode, Localize.GetString("IDS_DC_ToolTip_AutoStandDetect"));
        }

        /// <summary>
        /// Resolves the settings of the selected mode, shows them, and copies them into
        /// editMicrophone. ResetRecMic also calls this handler directly.
        /// </summary>
        private void cmbActiveMode_SelectedIndexChanged(Object sender, EventArgs e)
        {
            String onFuncName = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(onFuncName);

            // Skips all work while the list is being rebuilt.
            if (ignore) return;

            interop.SoltaRel.oaMicSettingProfileType activeMode = (interop.SoltaRel.oaMicSettingProfileType)cmbActiveMode.SelectedValue;
            DebugLog.TraceDbg(String.Format("{0}, {1}", onFuncName, activeMode));

            // Fetched only to confirm a device is present before anything is shown or written.
            RecMic currentRecMic = RecMicList.GetInstance().CurrentRecMic;
            interop.SoltaRel.OA_MICSETTINGPROFILE profile;
            if (currentRecMic == null)
            {
                DebugLog.TraceErr(String.Format("{0}, No currentRecMic", onFuncName));
                return;
            }

            // force Safe Custom Values on Setup Mode
            //   use editProfile.deviceConfigurations.recMic2Configuraton.microphone as Microphone Value
            if (ApplicationData.GetInstance().isSetupMode)
            {
                // In setup mode the stored values in editMicrophone are shown instead of the
                // device preset, and Enum.ToObject turns the stored integers back into the interop
                // enums.
                profile.directivity = (interop.SoltaRel.oaMicSettingDirectivity)Enum.ToObject(typeof(interop.SoltaRel.oaMicSettingDirectivity), editMicrophone.directivity);
                profile.noiseCancel = (interop.SoltaRel.oaMicSettingNoiseCancel)Enum.ToObject(typeof(interop.SoltaRel.oaMicSettingNoiseCancel), editMicrophone.noiseCancel);
                profile.autoGain = (Int16)editMicrophone.autoGain;
            }
            else
            {
                // Outside setup mode the device's preset for the selected mode is used, or a
                // default profile if the device lists none for it.
                profile = GetMicSettingProfile(activeMode);
            }

            // Maps the enum to the bar's 0 to 3 scale, for example DIRECTIVITY_MIDDLE gives level
            // 2; a value outside the four cases leaves level at 0.
            Int32 level = 0;
            switch (profile.directivity)
            {
                case interop.SoltaRel.oaMicSettingDirectivity.OA_MICSETTING_DIRECTIVITY_OFF:
                    level = 0;
                    break;
                case interop.SoltaRel.oaMicSettingDirectivity.OA_MICSETTING_DIRECTIVITY_LOW:
                    level = 1;
                    break;
                case interop.SoltaRel.oaMicSettingDirectivity.OA_MICSETTING_DIRECTIVITY_MIDDLE:
                    level = 2;
                    break;
                case interop.SoltaRel.oaMicSettingDirectivity.OA_MICSETTING_DIRECTIVITY_HIGH:
                    level = 3;
                    break;
            }
            directionalityLevelBar.SetLevel(level);

            // Same 0 to 3 mapping for noise cancellation, for example NOISECANCEL_HIGH gives 3.
            switch (profile.noiseCancel)
            {
                case interop.SoltaRel.oaMicSettingNoiseCancel.OA_MICSETTING_NOISECANCEL_OFF:
                    level = 0;
                    break;
                case interop.SoltaRel.oaMicSettingNoiseCancel.OA_MICSETTING_NOISECANCEL_LOW:
                    level = 1;
                    break;
                case interop.SoltaRel.oaMicSettingNoiseCancel.OA_MICSETTING_NOISECANCEL_MIDDLE:
                    level = 2;
                    break;
                case interop.SoltaRel.oaMicSettingNoiseCancel.OA_MICSETTING_NOISECANCEL_HIGH:
                    level = 3;
                    break;
            }
            noiseCancelLevelBar.SetLevel(level);

            // Builds the text as a localized status prefix plus On or Off. An autoGain of 0 gives
            // Off and any other value gives On, and the result goes into lblIntelligentMode rather
            // than lblAGC.
            String agcText = Localize.GetString("IDS_DC_AutoGainControl_Status");
            if (profile.autoGain == 0)
            {
                agcText += Localize.GetString("IDS_DC_AutoGainControl_Off");
            }
            else
            {
                agcText += Localize.GetString("IDS_DC_AutoGainControl_On");
            }
            lblIntelligentMode.Text = agcText;

            // Records the chosen mode and its resolved values. In setup mode the three value
            // fields are written back exactly as they were read, so only activeMode can change.
            editMicrophone.activeMode = (int)activeMode;
            editMicrophone.directivity = (int)profile.directivity;
            editMicrophone.noiseCancel = (int)profile.noiseCancel;
            editMicrophone.autoGain = profile.autoGain;
        }

        /// <summary>
        /// Copies the check state into editMicrophone. It also runs when ResetRecMic sets Checked,
        /// since that assignment does not set ignore.
        /// </summary>
        private void chkAutoMuteMode_CheckedChanged(Object sender, EventArgs e)
        {
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            if (ignore) return;

            editMicrophone.autoMuteMode = chkAutoMuteMode.Checked;
        }

        /// <summary>
        /// Same as the auto-mute handler, writing handsFreeMode instead.
        /// </summary>
        private void chkHandsFreeMode_CheckedChanged(Object sender, EventArgs e)
        {
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            if (ignore) return;

            editMicrophone.handsFreeMode = chkHandsFreeMode.Checked;
        }

        /// <summary>
        /// Called once from the Load handler.
        /// </summary>
        private void LocalizeStrings()
        {
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            grpRecordingMode.Text = Localize.GetString("IDS_DC_RecordingMode_Group");
            lblActiveMode.Text = Localize.GetString("IDS_DC_ActiveRecMode_Label");
            lblDirectionality.Text = Localize.GetString("IDS_DC_Directionality_Label");
            lblWide.Text = Localize.GetString("IDS_DC_Directionality_Wide");
            lblNarrow.Text = Localize.GetString("IDS_DC_Directionality_Narrow");
            lblNoiseCancellation.Text = Localize.GetString("IDS_DC_NoiseCancel_Label");
            lblLow.Text = Localize.GetString("IDS_DC_NoiseCancel_Low");
            lblHigh.Text = Localize.GetString("IDS_DC_NoiseCancel_High");
            lblAGC.Text = Localize.GetString("IDS_DC_AutoGainControl_Label");
            // Left blank here; the selection handler fills it with the auto gain status.
            lblIntelligentMode.Text = "";
            grpMotionControl.Text = Localize.GetString("IDS_DC_MicMotionControl_Group");
            chkAutoMuteMode.Text = Localize.GetString("IDS_DC_MicMotionControl_Check");
            chkHandsFreeMode.Text = Localize.GetString("IDS_DC_AutoStandDetect_Check");
        }

        /// <summary>
        /// Linear search of the device's profile list, where the first entry with a matching type
        /// wins. With no device or no match, it returns a freshly constructed profile.
        /// </summary>
        private interop.SoltaRel.OA_MICSETTINGPROFILE GetMicSettingProfile(interop.SoltaRel.oaMicSettingProfileType profileType)
        {
            interop.SoltaRel.OA_MICSETTINGPROFILE profile = new interop.SoltaRel.OA_MICSETTINGPROFILE();
            RecMic currentRecMic = RecMicList.GetInstance().CurrentRecMic;

            if (currentRecMic == null)
            {
                DebugLog.TraceErr("No currentRecMic");
                return profile;
            }

            foreach (RecMic.MicSettingProfile p in currentRecMic.micSettingProfileList)
            {
                if (p.profileType == profileType)
                {
                    profile = p.profile;
                    break;
                }
            }

            return profile;
        }

        /// <summary>
        /// Lists the modes the device supports, in a fixed order: speech recognition, noisy
        /// environment for speech recognition, noisy environment for classic dictation, then user
        /// settings.
        /// </summary>
        private void ResetActiveModeComboBox_Normal()
        {
            String onFuncName = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(onFuncName);

            RecMic currentRecMic = RecMicList.GetInstance().CurrentRecMic;

            if (currentRecMic == null)
            {
                DebugLog.TraceErr(String.Format("{0}, No currentRecMic", onFuncName));
                return;
            }

            List<ActiveModeComboBoxItem> comboBoxItemList = new List<ActiveModeComboBoxItem>();
            interop.SoltaRel.oaMicSettingProfileType profileType;
            interop.SoltaRel.OA_MICSETTINGPROFILE profile;
            interop.SoltaRel.OA_MICSETTINGPROFILE profileCustom;

            profileType = interop.SoltaRel.oaMicSettingProfileType.OA_MICSETTING_PRESET_SPEECHRECO;
            // Flag test, where every bit of profileType must be set in supportedProfileType for
            // the entry to be listed.
            if ((currentRecMic.supportedProfileType & profileType) == profileType)
            {
                comboBoxItemList.Add(new ActiveModeComboBoxItem((Int32)profileType, Localize.GetString("IDS_DC_ActiveRecMode_Item_SR")));
            }

            profileType = interop.SoltaRel.oaMicSettingProfileType.OA_MICSETTING_PRESET_NOISYENV_FOR_SPEECHRECO;
            if ((currentRecMic.supportedProfileType & profileType) == profileType)
            {
                comboBoxItemList.Add(new ActiveModeComboBoxItem((Int32)profileType, Localize.GetString("IDS_DC_ActiveRecMode_Item_NoiseForSR")));
            }

            profileType = interop.SoltaRel.oaMicSettingProfileType.OA_MICSETTING_PRESET_NOISYENV_FOR_CLASSICDICT;
            if ((currentRecMic.supportedProfileType & profileType) == profileType)
            {
                comboBoxItemList.Add(new ActiveModeComboBoxItem((Int32)profileType, Localize.GetString("IDS_DC_ActiveRecMode_Item_NoiseForTS")));
            }

            // The user-settings entry appears only when the custom profile differs from the
            // speech-recognition preset in directivity, noise cancellation or auto gain. If all
            // three are equal, it is left out even when supported.
            profile = GetMicSettingProfile(interop.SoltaRel.oaMicSettingProfileType.OA_MICSETTING_PRESET_SPEECHRECO);
            profileCustom = GetMicSettingProfile(interop.SoltaRel.oaMicSettingProfileType.OA_MICSETTING_CUSTOMIZED_1);
            profileType = interop.SoltaRel.oaMicSettingProfileType.OA_MICSETTING_CUSTOMIZED_1;
            if ((currentRecMic.supportedProfileType & profileType) == profileType)
            {
                if (profile.directivity != profileCustom.directivity ||
                    profile.noiseCancel != profileCustom.noiseCancel ||
                    profile.autoGain != profileCustom.autoGain)
                {
                    comboBoxItemList.Add(new ActiveModeComboBoxItem((Int32)profileType, Localize.GetString("IDS_DC_ActiveRecMode_Item_UserSettings")));
                }
            }

            // The member names must match the ActiveModeComboBoxItem properties, and they are set
            // before DataSource so binding uses them at once.
            cmbActiveMode.ValueMember = "Value";
            cmbActiveMode.DisplayMember = "Display";
            ignore = true;
            cmbActiveMode.DataSource = comboBoxItemList;
            ignore = false;
        }

        /// <summary>
        /// Lists only the entry whose value equals the stored activeMode, so the mode cannot be
        /// changed in setup mode. If the stored value matches none of the four types, the list is
        /// empty.
        /// </summary>
        private void ResetActiveModeComboBox_Setup()
        {
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            List<ActiveModeComboBoxItem> comboBoxItemList = new List<ActiveModeComboBoxItem>();
            interop.SoltaRel.oaMicSettingProfileType profileType;

            profileType = interop.SoltaRel.oaMicSettingProfileType.OA_MICSETTING_PRESET_SPEECHRECO;
            if (editMicrophone.activeMode == (int)profileType)
            {
                comboBoxItemList.Add(new ActiveModeComboBoxItem((Int32)profileType, Localize.GetString("IDS_DC_ActiveRecMode_Item_SR")));
            }

            profileType = interop.SoltaRel.oaMicSettingProfileType.OA_MICSETTING_PRESET_NOISYENV_FOR_SPEECHRECO;
            if (editMicrophone.activeMode == (int)profileType)
            {
                comboBoxItemList.Add(new ActiveModeComboBoxItem((Int32)profileType, Localize.GetString("IDS_DC_ActiveRecMode_Item_NoiseForSR")));
            }

            profileType = interop.SoltaRel.oaMicSettingProfileType.OA_MICSETTING_PRESET_NOISYENV_FOR_CLASSICDICT;
            if (editMicrophone.activeMode == (int)profileType)
            {
                comboBoxItemList.Add(new ActiveModeComboBoxItem((Int32)profileType, Localize.GetString("IDS_DC_ActiveRecMode_Item_NoiseForTS")));
            }

            profileType = interop.SoltaRel.oaMicSettingProfileType.OA_MICSETTING_CUSTOMIZED_1;
            if (editMicrophone.activeMode == (int)profileType)
            {
                comboBoxItemList.Add(new ActiveModeComboBoxItem((Int32)profileType, Localize.GetString("IDS_DC_ActiveRecMode_Item_UserSettings")));
            }

            cmbActiveMode.ValueMember = "Value";
            cmbActiveMode.DisplayMember = "Display";
            ignore = true;
            cmbActiveMode.DataSource = comboBoxItemList;
            ignore = false;
        }

        /// <summary>
        /// Picks the list builder from the application-wide setup-mode flag.
        /// </summary>
        private void ResetActiveModeComboBox()
        {
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            if (ApplicationData.GetInstance().isSetupMode)
            {
                this.ResetActiveModeComboBox_Setup();
            }
            else
            {
                this.ResetActiveModeComboBox_Normal();
            }
        }

        /// <summary>
        /// Loads a profile into the page. It returns without changes when there is no device or the
        /// device's Generation is below 2, and the page then keeps any earlier editMicrophone.
        /// </summary>
        public void ResetRecMic(ref Profile editProfile)
        {
            String onFuncName = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(onFuncName);

            RecMic currentRecMic = RecMicList.GetInstance().CurrentRecMic;

            if (currentRecMic == null)
            {
                DebugLog.TraceErr(String.Format("{0}, no currentRecMic", onFuncName));
                return;
            }
            if (currentRecMic.Generation < 2)
            {
                return;
            }

            this.editProfile = editProfile;
            // Every later edit on this page goes through this microphone section.
            this.editMicrophone = editProfile.deviceConfigurations.recMic2Configuraton.microphone;

            // The list must be rebuilt before the stored mode is looked up in cmbActiveMode.Items.
            this.ResetActiveModeComboBox();

            // If the stored mode is not listed, speech recognition is selected instead. For
            // example, a stored CUSTOMIZED_1 whose values equal the speech-recognition preset is
            // hidden, so the selection handler then writes OA_MICSETTING_PRESET_SPEECHRECO into
            // activeMode.
            bool hit = false;
            foreach (ActiveModeComboBoxItem item in cmbActiveMode.Items)
            {
                if (item.Value == editMicrophone.activeMode)
                {
                    hit = true;
                    break;
                }
            }
            if (hit == true)
            {
                cmbActiveMode.SelectedValue = editMicrophone.activeMode;
            }
            else
            {
                cmbActiveMode.SelectedValue = (int)interop.SoltaRel.oaMicSettingProfileType.OA_MICSETTING_PRESET_SPEECHRECO;
            }

            // Called explicitly because setting SelectedValue to the item that is already selected
            // raises no SelectedIndexChanged, and the bars and label would stay stale.
            // SelectedValue is null when the list is empty or the fallback mode is not in it, and
            // then nothing is shown or written.
            if (cmbActiveMode.SelectedValue != null)
            {
                cmbActiveMode_SelectedIndexChanged(cmbActiveMode, new EventArgs());
            }
            chkAutoMuteMode.Checked = editMicrophone.autoMuteMode;
            chkHandsFreeMode.Checked = editMicrophone.handsFreeMode;

            // In setup mode the page only displays values, so all three editors are disabled after
            // being filled.
            if (ApplicationData.GetInstance().isSetupMode)
            {
                cmbActiveMode.Enabled = false;
                chkAutoMuteMode.Enabled = false;
                chkHandsFreeMode.Enabled = false;
            }
        }

        /// <summary>
        /// Binding item for cmbActiveMode. Value holds the profile type as an Int32 and Display
        /// holds the localized name, matching the ValueMember and DisplayMember strings.
        /// </summary>
        public class ActiveModeComboBoxItem
        {
            public Int32 Value
            {
                set; get;
            }

            public String Display
            {
                set; get;
            }

            public ActiveModeComboBoxItem(Int32 mode, String displayName)
            {
                Value = mode;
                Display = displayName;
            }
        }
    }
}
