/*
 * Runs the notification-area icon and the main toolbar: it builds their menus, routes clicks and
 * keeps the tray icon, tooltip and balloons in step with application control. Two timers from
 * InitTasktrayIcon drive the tray. A 100 ms poll calls ResetTasktrayIcon, and a 1 second tick
 * shows the firmware balloon after an index download clears bFwInfoChecked. Each menu has one
 * click dispatcher that compares the sender with the item fields. Import and export move profile
 * sections between XML files and the application profile, filtering device settings by what the
 * current RecMic supports.
 */
using System;
using System.Reflection;
 using System.Drawing;
using System.Windows.Forms;
using RecMicConfigurationTool.Properties;
using interop.SoltaRel;

namespace RecMicConfigurationTool
{
    public partial class MainForm : Form
    {
        #region - Tasktray icon methods
        private void ContextMenu_DropDownOpening(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
        }

        /// <summary>
        /// Shows the window. ResetTasktrayIcon then hides the tray icon, because a visible window
        /// means no tray icon unless a countdown is running.
        /// </summary>
        private void ContextMenuItemOpenRCT_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            this.Visible = true;
            this.ResetTasktrayIcon();
        }

        /// <summary>
        /// Toggles application control in the in-memory profile and updates the check mark. The
        /// tray icon and tooltip follow on the next 100 ms poll, which reads the same flag in
        /// ResetTasktrayIcon.
        /// </summary>
        private void ContextMenuItemEnableAppCtrl_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            ProfileApplicationControlConfiguration applicationControlConfiguration = ApplicationData.GetInstance().profile.appCtrlConfiguration;
            applicationControlConfiguration.enable = !applicationControlConfiguration.enable;

            ResetTasktrayContextMenu();
        }

        /// <summary>
        /// appTerminate makes MainForm_FormClosing carry out the close instead of cancelling it and
        /// hiding the window.
        /// </summary>
        private void ContextMenuItemExit_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            this.appTerminate = true;
            Close();
        }

        /// <summary>
        /// All three context menu items share this handler, and the sender is matched by reference
        /// against the item fields.
        /// </summary>
        private void ContextMenuItem_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            if (sender == this.contextMenuItemOpenRCT)
            {
                ContextMenuItemOpenRCT_Click(sender, e);
            }
            else if (sender == this.contextMenuItemEnableAppCtrl)
            {
                ContextMenuItemEnableAppCtrl_Click(sender, e);
            }
            else if (sender == this.contextMenuItemExit)
            {
                ContextMenuItemExit_Click(sender, e);
            }
        }

        /// <summary>
        /// Only records the double click. The window is shown on the MouseUp that follows, so it
        /// opens when the second click is released.
        /// </summary>
        private void NotifyIcon_DoubleClick(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            this.bDoubleClicked = true;
        }
        /// <summary>
        /// A MouseUp with no double click before it, such as a plain single click, returns here.
        /// The flag is cleared so one double click shows the window once.
        /// </summary>
        private void notifyIcon_MouseUp(object sender, MouseEventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            if (!this.bDoubleClicked)
            {
                return;
            }
            this.bDoubleClicked = false;

            this.Visible = true;
            this.ResetTasktrayIcon();
        }
        /// <summary>
        /// Balloon clicks matter only while the firmware-available balloon is pending; clicks on
        /// countdown balloons find isNotifyFwDownload false. The flag is cleared before the dialog
        /// so the offer is made once, and only a Yes starts the firmware download.
        /// </summary>
        private void notifyIcon_BalloonTipClicked(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            if (!this.isNotifyFwDownload)
            {
                return;
            }
            this.isNotifyFwDownload = false;

            FirmDownloadConfirmation dlg = new FirmDownloadConfirmation();
            if (dlg.ShowDialog() != DialogResult.Yes)
            {
                dlg.Dispose();
                return;
            }
            dlg.Dispose();

            StartFirmwareDownload();
        }
        /// <summary>
        /// Closing any balloon drops the firmware offer and clears bShownBaloon. That lets
        /// ResetTasktrayIcon show the countdown balloon again on Windows 10 and later.
        /// </summary>
        private void notifyIcon_BalloonTipClosed(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            this.isNotifyFwDownload = false;
            this.bShownBaloon = false;
        }
        private void notifyIcon_BalloonTipShown(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
        }
        /// <summary>
        /// Fires every PollingTimerInterval (100 ms) to bring tray visibility, icon, tooltip and
        /// balloons up to date.
        /// </summary>
        private void tmPolling_Tick(object sender, EventArgs e)
        {
            ResetTasktrayIcon();
        }

        /// <summary>
        /// Runs every second but acts only while the window is hidden and after a successful index
        /// download cleared bFwInfoChecked. Setting it back allows one balloon per download.
        /// </summary>
        private void tmFirmUpDownload_Tick(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                return;
            }

            if (this.bFwInfoChecked)
            {
                return;
            }
            // The flag is set before IsNewerFirmUp is asked, so a download that finds no newer
            // firmware also uses up the check.
            this.bFwInfoChecked = true;

            if (false == FirmwareDownloader.GetInstance().IsNewerFirmUp())
            {
                return;
            }

            // isNotifyFwDownload stops ResetTasktrayIcon from replacing the icon, tooltip or
            // balloon while this offer is open. It is cleared when the balloon is clicked or
            // closed. 10000 is the balloon timeout in milliseconds.
            this.isNotifyFwDownload = true;

            this.notifyIcon.BalloonTipTitle = Localize.GetString("IDS_AppName_Title");
            this.notifyIcon.BalloonTipText = Localize.GetString("IDS_Firm_Available_Balloon_Message");
            this.notifyIcon.ShowBalloonTip(10000);
        }

        /// <summary>
        /// Builds the tray context menu, picks the first icon from the stored enable flag and
        /// starts the two tray timers. The icon starts hidden, and ResetTasktrayIcon decides on
        /// each poll whether it shows. Until applicationControl exists, that method returns early
        /// and the icon stays hidden.
        /// </summary>
        private void InitTasktrayIcon()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            // Each item's Click goes to ContextMenuItem_Click, which dispatches by sender.
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.ApplicationMenu_DropDownOpening);
            this.contextMenuItemOpenRCT.Text = Localize.GetString("IDS_AppCtrl_ContextMenu_Open");
            this.contextMenuItemOpenRCT.Click += new System.EventHandler(this.ContextMenuItem_Click);
            this.contextMenuStrip.Items.Add(this.contextMenuItemOpenRCT);

            this.contextMenuItemEnableAppCtrl.Text = Localize.GetString("IDS_AppCtrl_ContextMenu_AppCtrl");
            this.contextMenuItemEnableAppCtrl.Click += new System.EventHandler(this.ContextMenuItem_Click);
            this.contextMenuStrip.Items.Add(this.contextMenuItemEnableAppCtrl);
            this.contextMenuStrip.Items.Add(new ToolStripSeparator());

            this.contextMenuItemExit.Text = Localize.GetString("IDS_AppCtrl_ContextMenu_Exit");
            this.contextMenuItemExit.Click += new System.EventHandler(this.ContextMenuItem_Click);
            this.contextMenuStrip.Items.Add(this.contextMenuItemExit);
            ResetTasktrayContextMenu();

            if (ApplicationData.GetInstance().profile.appCtrlConfiguration.enable)
            {
                // The enabled icon is built at 16 by 16 from the application icon resource, while
                // the stopped and paused icons are used as stored. iconType records which icon is
                // set, so ResetTasktrayIcon swaps icons only when the state changes.
                System.Drawing.Icon icon = new Icon(Resources.RecMicConfigurationTool, new Size(16, 16));
                this.notifyIcon.Icon = icon;
                this.iconType = IconType.Enabled;
            }
            else
            {
                this.notifyIcon.Icon = Resources.TT_Stopped;
                this.iconType = IconType.Disabled;
            }
            this.notifyIcon.Visible = false;
            this.notifyIcon.ContextMenuStrip = this.contextMenuStrip;
            this.notifyIcon.DoubleClick += new System.EventHandler(this.NotifyIcon_DoubleClick);
            this.notifyIcon.MouseUp += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseUp);

            this.notifyIcon.BalloonTipClicked += new System.EventHandler(this.notifyIcon_BalloonTipClicked);
            this.notifyIcon.BalloonTipClosed += new System.EventHandler(this.notifyIcon_BalloonTipClosed);
            this.notifyIcon.BalloonTipShown += new System.EventHandler(this.notifyIcon_BalloonTipShown);

            // The poll runs every 100 ms and the firmware-balloon tick every 1000 ms. Both stay
            // enabled until TerminateTasktrayIcon.
            this.tmPolling = new System.Windows.Forms.Timer();
            this.tmPolling.Enabled = true;
            this.tmPolling.Interval = PollingTimerInterval;
            this.tmPolling.Tick += new System.EventHandler(this.tmPolling_Tick);

            this.tmFwDownload = new System.Windows.Forms.Timer();
            this.tmFwDownload.Enabled = true;
            this.tmFwDownload.Interval = 1000;
            this.tmFwDownload.Tick += new System.EventHandler(this.tmFirmUpDownload_Tick);
        }

        /// <summary>
        /// Called while the form closes. It stops both tray timers, so no further tick runs
        /// ResetTasktrayIcon, and hides the icon.
        /// </summary>
        private void TerminateTasktrayIcon()
        {
            if (this.tmFwDownload != null)
            {
                if (this.tmFwDownload.Enabled)
                {
                    this.tmFwDownload.Enabled = false;
                }
            }

            if (this.tmPolling != null)
            {
                if (this.tmPolling.Enabled)
                {
                    this.tmPolling.Enabled = false;
                }
            }

            this.notifyIcon.Visible = false;
        }

        /// <summary>
        /// Mirrors the stored application-control flag into the context menu's check mark. It runs
        /// after a toggle and whenever the window is shown or hidden.
        /// </summary>
        private void ResetTasktrayContextMenu()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            ProfileApplicationControlConfiguration configuration = ApplicationData.GetInstance().profile.appCtrlConfiguration;

            this.contextMenuItemEnableAppCtrl.Checked = configuration.enable;
        }

        /// <summary>
        /// Runs on every poll, so it compares before changing anything. The icon is swapped only
        /// when the icon type changes, and the tooltip is set only when its text differs. Nothing
        /// is done until applicationControl exists, and in setup mode MainForm_Load does not create
        /// it.
        /// </summary>
        private void ResetTasktrayIcon()
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);

            ProfileApplicationControlConfiguration configuration = ApplicationData.GetInstance().profile.appCtrlConfiguration;
            if (this.applicationControl == null)
            {
                return;
            }

            // Check notify icon visible
            bool isNotifyVisible = this.notifyIcon.Visible;
            // These steps make the icon's visibility the opposite of the window's. With the window
            // shown and the icon visible the value flips to false; with the window hidden and the
            // icon hidden it flips to true. A countdown that is shown to the user forces the icon
            // on either way.
            if (this.Visible == isNotifyVisible)
            {
                isNotifyVisible = !isNotifyVisible;
            }
            if (this.applicationControl.ShowTimeRemaining && this.applicationControl.RemainingTime > 0)
            {
                isNotifyVisible = true;
            }
            if (this.notifyIcon.Visible != isNotifyVisible)
            {
                this.notifyIcon.Visible = isNotifyVisible;
            }

            // change tasktray icon
            if (this.isNotifyFwDownload)
            {
                // While the firmware balloon is offered, visibility is still updated above, but
                // the icon, tooltip and countdown balloons are left alone.
                return;
            }

            // The state comes from two inputs. With application control enabled and not
            // restricted, the state is Enabled with no remaining time and Paused with time left;
            // disabled or restricted gives Disabled. The tooltip is the app title, a newline and
            // the state text.
            IconType nextType = IconType.Enabled;
            string strText = Localize.GetString("IDS_AppName_Title"); ;
            strText += "\n";
            if (configuration.enable && !this.applicationControl.ApplicationControlRestrict)
            {
                if (applicationControl.RemainingTime <= 0)
                {
                    nextType = IconType.Enabled;
                    strText += string.Format(Localize.GetString("IDS_AppCtrl_State_Title"), Localize.GetString("IDS_AppCtrl_State_Running"));
                }
                else
                {
                    nextType = IconType.Paused;
                    strText += string.Format(Localize.GetString("IDS_AppCtrl_State_Title"), Localize.GetString("IDS_AppCtrl_State_Paused"));
                }
            }
            else
            {
                nextType = IconType.Disabled;
                strText += string.Format(Localize.GetString("IDS_AppCtrl_State_Title"), Localize.GetString("IDS_AppCtrl_State_Stopped"));
            }

            if (this.iconType != nextType)
            {
                if (nextType == IconType.Enabled)
                {
                    System.Drawing.Icon icon = new Icon(Resources.RecMicConfigurationTool, new Size(16, 16));
                    this.notifyIcon.Icon = icon;
                }
                else if (nextType == IconType.Disabled)
                {
                    this.notifyIcon.Icon = Resources.TT_Stopped;
                }
                else if (nextType == IconType.Paused)
                {
                    this.notifyIcon.Icon = Resources.TT_Paused;
                }
                this.iconType = nextType;
            }

            // The comparison with notifyIcon.Text keeps Utility.SetNotifyIconText from running on
            // every poll, and its exceptions are only logged.
            if (!strText.Equals(this.notifyIcon.Text))
            {
                try
                {
                    Utility.SetNotifyIconText(this.notifyIcon, strText);
                }
                catch(Exception ex)
                {
                    DebugLog.TraceErr(string.Format("{0} SetNotifyIconText error, {1}", traceData, ex.ToString()));
                }
            }

            String strBalloonTipText = string.Empty;

            // An OSMajorVersion of 10 or more takes the first branch and anything lower takes the
            // second. The two differ in how often the countdown balloon is refreshed.
            if (ApplicationData.GetInstance().OSMajorVersion >= 10)
            {
                // Win10
                if (this.applicationControl.ShowTimeRemaining && this.applicationControl.RemainingTime > 0)
                {
                    // remained time
                    int sec = this.applicationControl.RemainingTime;
                    strBalloonTipText = string.Format(Localize.GetString("IDC_WaitingCommand_Balloon_Message"), sec);

                    // The balloon is shown when no countdown text has been shown yet, or when the
                    // last balloon was closed (bShownBaloon false). Otherwise it stays up while
                    // the seconds change and is refreshed only at one second left. With a 5 second
                    // countdown, the balloon appears with 5, the ticks at 4, 3 and 2 change
                    // nothing, and at 1 the icon is hidden and shown again before a new balloon.
                    if (this.shownBalloonTipText.Length <= 0 ||
                        (this.shownBalloonTipText.Length > 0 && !this.bShownBaloon))
                    {
                        DebugLog.TraceDbg(string.Format("{0} Remain {1}", traceData, sec));
                        this.notifyIcon.BalloonTipTitle = string.Empty;
                        this.notifyIcon.BalloonTipText = strBalloonTipText;
                        this.notifyIcon.ShowBalloonTip(0);
                        this.shownBalloonTipText = strBalloonTipText;
                        this.bShownBaloon = true;
                    }
                    else if (sec == 1 && this.shownBalloonTipText != strBalloonTipText)
                    {
                        DebugLog.TraceDbg(string.Format("{0} Remain {1}", traceData, sec));
                        // The icon is hidden and shown again before the new balloon. The text
                        // check makes this happen once at 1 rather than on every poll during that
                        // second.
                        this.notifyIcon.Visible = false;
                        this.notifyIcon.Visible = true;
                        this.notifyIcon.BalloonTipTitle = string.Empty;
                        this.notifyIcon.BalloonTipText = strBalloonTipText;
                        this.notifyIcon.ShowBalloonTip(0);
                        this.shownBalloonTipText = strBalloonTipText;
                        this.bShownBaloon = true;
                    }
                }
                else if (this.shownBalloonTipText.Length > 0)
                {
                    // When the countdown ends, the icon is hidden and the stored text cleared. The
                    // next poll sets visibility again from the window's state.
                    DebugLog.TraceDbg(string.Format("{0} Remain 0", traceData));
                    this.notifyIcon.Visible = false;
                    this.shownBalloonTipText = string.Empty;
                }
            }
            else
            {
                // Win7,8
                if (this.applicationControl.ShowTimeRemaining && this.applicationControl.RemainingTime > 0)
                {
                    // remained time
                    int sec = this.applicationControl.RemainingTime;

                    // On older systems the balloon is shown again whenever the text changes, that
                    // is, once for each new seconds value.
                    strBalloonTipText = string.Format(Localize.GetString("IDC_WaitingCommand_Balloon_Message"), sec);
                    if (this.shownBalloonTipText != strBalloonTipText)
                    {
                        this.notifyIcon.BalloonTipTitle = string.Empty;
                        this.notifyIcon.BalloonTipText = strBalloonTipText;
                        this.notifyIcon.ShowBalloonTip(0);
                        this.shownBalloonTipText = strBalloonTipText;
                    }
                }
                else if (this.shownBalloonTipText.Length > 0)
                {
                    // Setting Visible off and on removes the open balloon while the icon stays in
                    // the tray.
                    this.notifyIcon.Visible = false;
                    this.notifyIcon.Visible = true;
                    this.shownBalloonTipText = string.Empty;
                }
            }
        }
        #endregion

        #region - Toolbar item methods
        /// <summary>
        /// Modal device information dialog, disposed as soon as it closes.
        /// </summary>
        void ToolItemDevice_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            DeviceInformationForm dlg = new DeviceInformationForm(this);
            dlg.ShowDialog();
            dlg.Dispose();
        }

        /// <summary>
        /// Only the device button uses this dispatcher; the drop-down buttons open their own menus.
        /// </summary>
        void ToolItem_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            if (sender == this.toolItemDevice)
            {
                ToolItemDevice_Click(sender, e);
            }
        }

        /// <summary>
        /// Trace only; attached to the application drop-down and to the tray context menu's Opening
        /// event.
        /// </summary>
        void ApplicationMenu_DropDownOpening(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
        }

        void HelpMenu_DropDownOpening(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
        }

        void LegalNotices_DropDownOpening(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
        }

        /// <summary>
        /// Imports a profile file in two independent parts. Device settings apply only when a
        /// device is listed, and application-control templates apply only outside setup mode. A
        /// file that LoadProfile rejects, or that has neither part, shows one error. The
        /// application profile is saved at the end, but the early returns in the device part skip
        /// both the template import and that save.
        /// </summary>
        void MenuItemImportProfile_Click(object sender, EventArgs e)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(traceData);

            string strFilter = Localize.GetString("IDS_FileDlg_Filter");
            // An empty localized filter string ends the import silently; otherwise the XML pattern
            // is appended to it to form the dialog filter.
            if (strFilter.Length <= 0)
            {
                return;
            }
            strFilter += "(*.xml)|*.XML";

            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Title = Localize.GetString("IDS_ImportProfileDlg_Title");
            fileDialog.Filter = strFilter;
            fileDialog.Multiselect = false;
            if (fileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The chosen file is read into a separate Profile, and the application profile is not
            // touched until the checks below pass.
            Profile profileImport = new Profile();
            profileImport.filePath = fileDialog.FileName;
            bool bFailure = false;
            if (profileImport.LoadProfile(true) == false)
            {
                bFailure = true;
            }
            else if (profileImport.deviceConfigurations == null && profileImport.appCtrlConfiguration == null)
            {
                bFailure = true;
            }

            if (bFailure)
            {
                MessageForm.Show(this,
                    Localize.GetString("IDS_AppName_Title"),
                    Localize.GetString("IDS_ImportProfile_ErrMsg"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1,
                    MessageBoxDefaultButton.Button1
                    );
                return;
            }

            // The imported section is not applied as it is. CreateNewCurrentRecMicProfile starts
            // from the current RecMic's own profile and takes over only what that device supports.
            // The imported section is also merged into the application profile. In setup mode the
            // filtered profile is loaded into the current RecMic as well.
            if (profileImport.deviceConfigurations != null && deviceListInfos.Count > 0)
            {
                Profile currentRecMicProfile = CreateNewCurrentRecMicProfile(profileImport);
                if (null == currentRecMicProfile)
                {
                    DebugLog.TraceErr(string.Format("{0}, Failed to create new profile", traceData));
                    return;
                }
                this.deviceConfigurationTab.ResetRecMic(currentRecMicProfile);

                ApplicationData.GetInstance().profile.deviceConfigurations.Merge(profileImport.deviceConfigurations);

                if (ApplicationData.GetInstance().isSetupMode)
                {
                    RecMic currentRecMic = RecMicList.GetInstance().CurrentRecMic;
                    if (null == currentRecMic)
                    {
                        DebugLog.TraceErr(string.Format("{0}, No currentRecMic", traceData));
                        return;
                    }
                    currentRecMic.Load(currentRecMicProfile);
                }
            }

            // Templates are merged only outside setup mode, and the application control tab is
            // reset once after the loop.
            if (profileImport.appCtrlConfiguration != null && false == ApplicationData.GetInstance().isSetupMode)
            {
                ProfileApplicationControlConfiguration profileApplicationControlConfiguration = ApplicationData.GetInstance().profile.appCtrlConfiguration;
                bool bDoResolveConflict = false;
                bool bDoThisForAllConflicts = false;

                // Templates are walked from the first-generation list, and each target needs a
                // template in both generations; one without both is skipped.
                foreach (ProfileTemplateApplication profileTemplateApplication in profileImport.appCtrlConfiguration.recMic1Configuraton.templateAppList)
                {
                    string appPath = profileTemplateApplication.target;
                    DebugLog.TraceDbg(string.Format("{0} {1}", traceData, appPath));

                    ProfileTemplateApplication template1 = profileImport.appCtrlConfiguration.GetTemplateApplication(appPath, 1);
                    ProfileTemplateApplication template2 = profileImport.appCtrlConfiguration.GetTemplateApplication(appPath, 2);
                    if (null == template1 || null == template2)
                    {
                        continue;
                    }

                    // When a non-empty target path no longer exists, the user may pick a
                    // replacement .exe. Declining, cancelling or picking another file type skips
                    // this template. An accepted file becomes the target of both templates.
                    if (appPath.Length > 0 && System.IO.File.Exists(appPath) == false)
                    {
                        string stringExe = System.IO.Path.GetFileNameWithoutExtension(appPath);
                        if (MessageForm.Show(this,
                            Localize.GetString("IDS_AppName_Title"),
                            string.Format(Localize.GetString("IDS_ImportProfile_NotFound"), stringExe),
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Information,
                            MessageBoxDefaultButton.Button1,
                            MessageBoxDefaultButton.Button2
                            ) != DialogResult.Yes)
                        {
                            continue;
                        }

                        fileDialog = new OpenFileDialog();
                        fileDialog.Filter = RCTUtility.GetOpenFileDialogFilter(Localize.GetString("IDS_NewTemplate_FileType_Exe"));
                        fileDialog.Multiselect = false;
                        if (fileDialog.ShowDialog() != DialogResult.OK)
                        {
                            continue;
                        }

                        // The extension is compared without regard to case, so .EXE is accepted.
                        if( string.Compare(System.IO.Path.GetExtension(fileDialog.FileName), ".exe", true) != 0 )
                        {
                            MessageForm.Show(this, Localize.GetString("IDS_AppName_Title"),
                                Localize.GetString("IDS_NewTemplate_ErrMsg"), MessageBoxButtons.OK, MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1, MessageBoxDefaultButton.Button1);
                            continue;
                        }

                        appPath = fileDialog.FileName;
                        template1.target = fileDialog.FileName;
                        template2.target = fileDialog.FileName;
                    }

                    // A target not yet in the application profile is added as copies to both
                    // generation lists, and the loop moves on.
                    if (profileApplicationControlConfiguration.GetTemplateApplication(appPath, 1) == null)
                    {
                        ProfileTemplateApplication profileTemplateApplicationImport = new ProfileTemplateApplication();

                        profileTemplateApplicationImport.Copy(template1);
                        profileApplicationControlConfiguration.recMic1Configuraton.templateAppList.Add(
                            profileTemplateApplicationImport);

                        profileTemplateApplicationImport = new ProfileTemplateApplication();
                        profileTemplateApplicationImport.Copy(template2);
                        profileApplicationControlConfiguration.recMic2Configuraton.templateAppList.Add(
                            profileTemplateApplicationImport);

                        continue;
                    }
                    else
                    {
                        // An existing target is a conflict, and the ImportMessageForm answer
                        // applies to this template. If the user ticks the all-conflicts option,
                        // the same answer is reused for every later conflict without asking.
                        // Answering Yes with it ticked on the first of three conflicts overwrites
                        // all three. A template with an empty target path overwrites without
                        // asking.
                        if (appPath.Length > 0)
                        {
                            if (!bDoThisForAllConflicts)
                            {
                                string stringExe = System.IO.Path.GetFileNameWithoutExtension(appPath);
                                bDoResolveConflict = false;
                                ImportMessageForm dlg = new ImportMessageForm(this, stringExe);
                                if (dlg.ShowDialog() == DialogResult.Yes)
                                {
                                    bDoResolveConflict = true;
                                }
                                bDoThisForAllConflicts = dlg.SelectedDoThisForAllConflicts;
                                dlg.Dispose();
                            }

                            if (!bDoResolveConflict)
                            {
                                continue;
                            }
                        }

                        // Overwriting copies the imported templates onto the existing ones, so
                        // both generations change together.
                        profileApplicationControlConfiguration.GetTemplateApplication(appPath, 1).Copy(template1);
                        profileApplicationControlConfiguration.GetTemplateApplication(appPath, 2).Copy(template2);
                    }
                }
                this.applicationControlTab.ResetRecMic();
            }

            ApplicationData.GetInstance().SaveProfile();
        }

        /// <summary>
        /// Exports the chosen sections to an XML file. A copy of the application profile gets the
        /// new file path, so the application's own profile keeps its path. SaveProfile(false,
        /// device, appCtrl) writes only the sections ticked in ExportProfileForm, and a failed save
        /// is only traced.
        /// </summary>
        void MenuItemExportProfile_Click(object sender, EventArgs e)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(traceData);

            ExportProfileForm dlg = new ExportProfileForm(this);
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                dlg.Dispose();
                return;
            }
            bool bExportDevice = dlg.SelectedDeviceConfiguration;
            bool bExportAppCtrl = dlg.SelectedApplicationControlConfiguration;
            dlg.Dispose();

            // The dialog choices are read before the dialog is disposed, and an empty filter
            // string ends the export after that.
            string strFilter = Localize.GetString("IDS_FileDlg_Filter");
            if (strFilter.Length <= 0)
            {
                return;
            }
            strFilter += "(*.xml)|*.XML";

            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.Title = Localize.GetString("IDS_ExportProfileDlg_Title");
            fileDialog.Filter = strFilter;
            if (fileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            Profile profileExport = new Profile();
            profileExport.Copy(ApplicationData.GetInstance().profile);
            profileExport.filePath = fileDialog.FileName;

            if (!profileExport.SaveProfile(false, bExportDevice, bExportAppCtrl))
            {
                DebugLog.TraceErr(string.Format("{0} Failed to save profile", traceData));
            }
        }

        /// <summary>
        /// The language id is read before the dialog and compared after it returns OK. A different
        /// value brings up the restart notice, and the dialog is disposed on both paths.
        /// </summary>
        void MenuItemSelectLanguage_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            string oldLanguageId = ApplicationData.GetInstance().preference.languageId;

            LanguageSelectionForm dlg = new LanguageSelectionForm(this);
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                dlg.Dispose();
                return;
            }

            if (oldLanguageId != ApplicationData.GetInstance().preference.languageId)
            {
                MessageForm.Show(this, Localize.GetString("IDS_AppName_Title"),
                    Localize.GetString("IDS_LanguageDlg_Restart"), MessageBoxButtons.OK, MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button1, MessageBoxDefaultButton.Button1);
            }

            dlg.Dispose();
        }

        /// <summary>
        /// Only hides the window, and the application keeps running in the tray. The Alt+F4
        /// shortcut set on this item and ProcessCmdKey's Alt+F4 both land here, so Alt+F4 hides the
        /// window instead of exiting.
        /// </summary>
        void MenuItemCloseWindow_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            this.Visible = false;
        }

        /// <summary>
        /// Same exit path as the tray's Exit item: appTerminate lets MainForm_FormClosing shut down
        /// instead of hiding.
        /// </summary>
        void MenuItemExitApplication_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            this.appTerminate = true;
            Close();
        }

        /// <summary>
        /// Opens the localized help file. A failure is traced and nothing is shown to the user; the
        /// trademarks and third-party handlers below follow the same pattern.
        /// </summary>
        void MenuItemContents_Click(object sender, EventArgs e)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(traceData);

            if (!RCTUtility.OpenFile(Localize.GetInstance().GetHelpFilePath()))
            {
                DebugLog.TraceErr(string.Format("{0} OpenFile error", traceData));
                return;
            }
        }

        void MenuItemTrademarks_Click(object sender, EventArgs e)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(traceData);

            if (!RCTUtility.OpenFile(Localize.GetInstance().GetTrademarksFilePath()))
            {
                DebugLog.TraceErr(string.Format("{0} OpenFile error", traceData));
                return;
            }
        }

        void MenuItemThirdPartySoftware_Click(object sender, EventArgs e)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(traceData);

            if (!RCTUtility.OpenFile(Localize.GetInstance().GetThirdPartySoftwareFilePath()))
            {
                DebugLog.TraceErr(string.Format("{0} OpenFile error", traceData));
                return;
            }
        }

        void MenuItemAbout_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            AboutForm dlg = new AboutForm(this);
            dlg.ShowDialog();
            dlg.Dispose();
        }

        /// <summary>
        /// Shared Click handler for the application and help menu items, dispatched by sender
        /// reference.
        /// </summary>
        void MenuItem_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            if (sender == this.menuItemImportProfile)
            {
                MenuItemImportProfile_Click(sender, e);
            }
            else if (sender == this.menuItemExportProfile)
            {
                MenuItemExportProfile_Click(sender, e);
            }
            else if (sender == this.menuItemSelectLanguage)
            {
                MenuItemSelectLanguage_Click(sender, e);
            }
            else if (sender == this.menuItemCloseWindow)
            {
                MenuItemCloseWindow_Click(sender, e);
            }
            else if (sender == this.menuItemExitApplication)
            {
                MenuItemExitApplication_Click(sender, e);
            }
            else if (sender == this.menuItemContents)
            {
                MenuItemContents_Click(sender, e);
            }
            else if (sender == this.menuItemTrademarks)
            {
                MenuItemTrademarks_Click(sender, e);
            }
            else if (sender == this.menuItemThirdPartySoftware)
            {
                MenuItemThirdPartySoftware_Click(sender, e);
            }
            else if (sender == this.menuItemAbout)
            {
                MenuItemAbout_Click(sender, e);
            }
        }

        /// <summary>
        /// Guards the device selection. ignore is set while the old selection is put back, so the
        /// change caused by that revert returns at the top instead of running the checks again.
        /// Choosing the entry that is already selected does nothing.
        /// </summary>
        void ToolItemDeviceList_SelectedIndexChanged(object sender, EventArgs e)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(traceData);

            if (this.ignore)
            {
                return;
            }

            if (this.selectedDeviceListIndex == this.toolItemDeviceList.SelectedIndex)
            {
                DebugLog.TraceDbg(string.Format("{0}, Not changed", traceData));
                return;
            }

            // When a device is already selected, the device tab may refuse the switch, and then
            // the previous index is restored. After ResetDeviceList the stored index is -1, so the
            // first selection skips this check.
            if (this.selectedDeviceListIndex >= 0)
            {
                if (!deviceConfigurationTab.EnableRecMicSelectChanged())
                {
                    DebugLog.TraceDbg(string.Format("{0}, Can't change", traceData));
                    this.ignore = true;
                    this.toolItemDeviceList.SelectedIndex = this.selectedDeviceListIndex;
                    this.ignore = false;
                    return;
                }
            }
            this.selectedDeviceListIndex = this.toolItemDeviceList.SelectedIndex;

            // DoSelectedDevice runs after the new index is stored, so a failure there leaves the
            // stored index on the new entry.
            if (!DoSelectedDevice())
            {
                DebugLog.TraceErr(string.Format("{0}, failed DoSelectedDevice", traceData));
                return;
            }
        }

        /// <summary>
        /// Builds the toolbar and its menus. Buttons get fixed sizes from their measured text: the
        /// width is the text width plus 8, raised to a minimum, and the height is the strip height
        /// minus 1. With a strip 77 px high, a label measuring 30 px gives 38, which is raised to
        /// the square minimum of 76.
        /// </summary>
        private void InitToolBarItems()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            Image img = Resources.TB_Main_Application;
            Image bg = Resources.BG_MainToolbar;

            mainToolStrip.BackColor = Color.Transparent;
            mainToolStrip.AutoSize = false;
            // The strip is as wide as the background image and two thirds of its height minus 2;
            // for an image 120 px high that gives 78 px.
            mainToolStrip.Size = new Size(bg.Width, bg.Height * 2 / 3 - 2);
            mainToolStrip.ImageScalingSize = new Size(img.Width, img.Height);

            const int margin = 8;
            int buttonHeight = mainToolStrip.Height - 1;
            int buttonWidth = 0;
            int contentWidth = 0;
            string text = string.Empty;

            // Row 1
            text = Localize.GetString("IDS_TB_App");
            contentWidth = buttonHeight;
            buttonWidth = Utility.MeasureStringWidth(text, toolItemApplication.Font);
            buttonWidth += margin;
            if (buttonWidth < contentWidth)
            {
                buttonWidth = contentWidth;
            }
            toolItemApplication.AutoSize = false;
            toolItemApplication.Size = new Size(buttonWidth, buttonHeight);
            toolItemApplication.Image = Resources.TB_Main_Application;
            toolItemApplication.Text = text;
            toolItemApplication.TextImageRelation = TextImageRelation.ImageAboveText;
            toolItemApplication.DropDownOpening += new System.EventHandler(this.ApplicationMenu_DropDownOpening);
            toolItemApplication.ToolTipText = Localize.GetString("IDS_Tooltip_AppMenu_Title");
            mainToolStrip.Items.Add(toolItemApplication);

            text = Localize.GetString("IDS_TB_Device");
            // The device button's minimum width is a fixed 60 px rather than the square used for
            // the application and help buttons.
            contentWidth = 60;
            buttonWidth = Utility.MeasureStringWidth(text, toolItemDevice.Font);
            buttonWidth += margin;
            if (buttonWidth < contentWidth)
            {
                buttonWidth = contentWidth;
            }
            toolItemDevice.AutoSize = false;
            toolItemDevice.Size = new Size(buttonWidth, buttonHeight);
            toolItemDevice.Image = Resources.TB_Main_Device;
            toolItemDevice.Text = text;
            toolItemDevice.TextImageRelation = TextImageRelation.ImageAboveText;
            toolItemDevice.Click += new System.EventHandler(this.ToolItem_Click);
            toolItemDevice.ToolTipText = Localize.GetString("IDS_Tooltip_DeviceInfo_Title");
            mainToolStrip.Items.Add(toolItemDevice);

            text = Localize.GetString("IDS_DeviceSelect_NoDevice");
            // The device list is never narrower than its current width. Only a no-device text
            // wider than that, plus 15 px, widens it.
            contentWidth = toolItemDeviceList.Width;
            const int deviceListMargin = 15;
            buttonWidth = Utility.MeasureStringWidth(text, toolItemDeviceList.Font);
            buttonWidth += deviceListMargin;
            if (buttonWidth < contentWidth)
            {
                buttonWidth = contentWidth;
            }
            toolItemDeviceList.AutoSize = false;
            toolItemDeviceList.Width = buttonWidth;
            toolItemDeviceList.DropDownStyle = ComboBoxStyle.DropDownList;
            toolItemDeviceList.SelectedIndexChanged += new EventHandler(this.ToolItemDeviceList_SelectedIndexChanged);
            toolItemDeviceList.ToolTipText = Localize.GetString("IDS_Tooltip_DeviceSelect_Title");
            mainToolStrip.Items.Add(toolItemDeviceList);

            text = Localize.GetString("IDS_TB_Help");
            contentWidth = buttonHeight;
            buttonWidth = Utility.MeasureStringWidth(text, toolItemHelp.Font);
            buttonWidth += margin;
            if (buttonWidth < contentWidth)
            {
                buttonWidth = contentWidth;
            }
            toolItemHelp.AutoSize = false;
            toolItemHelp.Size = new Size(buttonWidth, buttonHeight);
            toolItemHelp.Image = Resources.TB_Main_Help;
            toolItemHelp.Text = text;
            toolItemHelp.TextImageRelation = TextImageRelation.ImageAboveText;
            toolItemHelp.DropDownOpening += new EventHandler(this.HelpMenu_DropDownOpening);
            toolItemHelp.ToolTipText = Localize.GetString("IDS_Tooltip_HelpMenu_Title");
            mainToolStrip.Items.Add(toolItemHelp);

            // An extra 20 px of margin after the application button and before the help button
            // sets the device button and list apart from them.
            Padding padding = toolItemApplication.Margin;
            padding.Right += 20;
            toolItemApplication.Margin = padding;
            padding = toolItemHelp.Margin;
            padding.Left += 20;
            toolItemHelp.Margin = padding;

            // The combo box is moved 10 px up within the strip.
            Rectangle rect = toolItemDeviceList.ComboBox.Bounds;
            rect.Y -= 10;
            toolItemDeviceList.ComboBox.Bounds = rect;

            // Row 2
            menuItemImportProfile.Text = Localize.GetString("IDS_TB_App_Import");
            menuItemImportProfile.Click += new System.EventHandler(this.MenuItem_Click);
            toolItemApplication.DropDownItems.Add(menuItemImportProfile);

            menuItemExportProfile.Text = Localize.GetString("IDS_TB_App_Export");
            menuItemExportProfile.Click += new System.EventHandler(this.MenuItem_Click);
            toolItemApplication.DropDownItems.Add(menuItemExportProfile);

            toolItemApplication.DropDownItems.Add(new ToolStripSeparator());

            menuItemSelectLanguage.Text = Localize.GetString("IDS_TB_App_Language");
            menuItemSelectLanguage.Click += new System.EventHandler(this.MenuItem_Click);
            toolItemApplication.DropDownItems.Add(menuItemSelectLanguage);

            toolItemApplication.DropDownItems.Add(new ToolStripSeparator());

            menuItemCloseWindow.Text = Localize.GetString("IDS_TB_App_Close");
            menuItemCloseWindow.ShortcutKeys = Keys.F4 | Keys.Alt;
            menuItemCloseWindow.Click += new System.EventHandler(this.MenuItem_Click);
            toolItemApplication.DropDownItems.Add(menuItemCloseWindow);

            menuItemExitApplication.Text = Localize.GetString("IDS_TB_App_Exit");
            menuItemExitApplication.Click += new System.EventHandler(this.MenuItem_Click);
            toolItemApplication.DropDownItems.Add(menuItemExitApplication);

            // Setup mode disables Export here and Close Window below; ResetToolBarItemsEnabled
            // handles the device items.
            if (ApplicationData.GetInstance().isSetupMode)
            {
                menuItemExportProfile.Enabled = false;
            }

            //----------

            menuItemContents.Text = Localize.GetString("IDS_TB_Help_Contents");
            menuItemContents.ShortcutKeys = Keys.F1;
            menuItemContents.Click += new System.EventHandler(this.MenuItem_Click);
            toolItemHelp.DropDownItems.Add(menuItemContents);

            toolItemHelp.DropDownItems.Add(new ToolStripSeparator());

            // The legal-notices submenu is a local item, not a field, but its two entries still go
            // through MenuItem_Click.
            ToolStripMenuItem menuItem = new ToolStripMenuItem();
            menuItem.Text = Localize.GetString("IDS_TB_LegalNotices");
            menuItem.DropDownOpening += new System.EventHandler(this.LegalNotices_DropDownOpening);
            toolItemHelp.DropDownItems.Add(menuItem);

            menuItemTrademarks.Text = Localize.GetString("IDS_TB_LegalNotices_Trademarks");
            menuItemTrademarks.Click += new System.EventHandler(this.MenuItem_Click);
            menuItem.DropDownItems.Add(menuItemTrademarks);

            menuItemThirdPartySoftware.Text = Localize.GetString("IDS_TB_LegalNotices_ThirdParty");
            menuItemThirdPartySoftware.Click += new System.EventHandler(this.MenuItem_Click);
            menuItem.DropDownItems.Add(menuItemThirdPartySoftware);

            toolItemHelp.DropDownItems.Add(new ToolStripSeparator());

            menuItemAbout.Text = Localize.GetString("IDS_TB_Help_About");
            menuItemAbout.Click += new System.EventHandler(this.MenuItem_Click);
            toolItemHelp.DropDownItems.Add(menuItemAbout);

            //----------

            if (ApplicationData.GetInstance().isSetupMode)
            {
                menuItemCloseWindow.Enabled = false;
            }
        }

        /// <summary>
        /// Application and Help stay enabled. The device button and list are disabled when no
        /// device is listed or in setup mode.
        /// </summary>
        private void ResetToolBarItemsEnabled()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            bool bApplication = true;
            bool bDevice = true;
            bool bDeviceList = true;
            bool bHelp = true;

            if (deviceListInfos.Count <= 0)
            {
                bDevice = false;
                bDeviceList = false;
            }

            if (ApplicationData.GetInstance().isSetupMode)
            {
                bDevice = false;
                bDeviceList = false;
            }

            toolItemApplication.Enabled = bApplication;
            toolItemDevice.Enabled = bDevice;
            toolItemDeviceList.Enabled = bDeviceList;
            toolItemHelp.Enabled = bHelp;
        }
        #endregion

        #region - Toolbar item - DeviceList
        /// <summary>
        /// Rebuilds deviceListInfos and the combo items from RecMicList in index order, one entry
        /// per RecMic, so with devices present a combo index equals a RecMicList index.
        /// selectedDeviceListIndex is reset to -1 so the next selection counts as a change. With no
        /// RecMic, a single placeholder item is added and deviceListInfos stays empty.
        /// </summary>
        private void ResetDeviceList()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            deviceListInfos.Clear();
            this.toolItemDeviceList.Items.Clear();
            this.selectedDeviceListIndex = -1;

            for (int index = 0; index < RecMicList.GetInstance().Count; index++)
            {
                RecMic recMic = RecMicList.GetInstance().GetRecMic(index);
                DeviceListInfo deviceListInfo = new DeviceListInfo();
                deviceListInfo.modelName = recMic.modelName;
                deviceListInfo.serialNumber = recMic.serialNumber;
                deviceListInfos.Add(deviceListInfo);
            }

            if (deviceListInfos.Count <= 0)
            {
                this.toolItemDeviceList.Items.Add(Localize.GetString("IDS_DeviceSelect_NoDevice"));
                return;
            }

            // Model names shared by two or more entries get the serial number appended. Two
            // entries of one model with serials A1 and B2 show as model(A1) and model(B2), while a
            // model that appears once shows its bare name.
            foreach (DeviceListInfo deviceListInfo in deviceListInfos)
            {
                string itemText = deviceListInfo.modelName;
                int counter = 0;
                foreach (DeviceListInfo deviceListInfo2 in deviceListInfos)
                {
                    if (itemText == deviceListInfo2.modelName)
                    {
                        counter++;
                    }
                }
                if (counter >= 2)
                {
                    itemText += string.Format("({0})", deviceListInfo.serialNumber);
                }

                this.toolItemDeviceList.Items.Add(itemText);
            }
        }
        #endregion

        #region - Utility
        /// <summary>
        /// Builds the profile to show and load after an import: a copy of the current RecMic's
        /// profile overlaid with the imported settings this device can take. Returns null when
        /// there is no current RecMic or it has no RecMicInfo. Pointing-device settings are taken
        /// only when the device has a mouse.
        /// </summary>
        private Profile CreateNewCurrentRecMicProfile(Profile profileImport)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(traceData);

            RecMic currentMic = RecMicList.GetInstance().CurrentRecMic;
            if (currentMic == null)
            {
                DebugLog.TraceErr(string.Format("{0}, No currentRecMic", traceData));
                return null;
            }
            RecMicInfo recMicInfo = currentMic.RecMicInfo;
            if (recMicInfo == null)
            {
                DebugLog.TraceErr(string.Format("{0}, No recMicInfo", traceData));
                return null;
            }
            Profile profileCurrentMic = new Profile();
            profileCurrentMic.Copy(currentMic.Profile);

            if (currentMic.Generation >= 2)
            {
                profileCurrentMic.deviceConfigurations.recMic2Configuraton.general.Copy(profileImport.deviceConfigurations.recMic2Configuraton.general);
                profileCurrentMic.deviceConfigurations.recMic2Configuraton.microphone.Copy(profileImport.deviceConfigurations.recMic2Configuraton.microphone);
                if (currentMic.mouseAvailable)
                {
                    profileCurrentMic.deviceConfigurations.recMic2Configuraton.pointingDevice.Copy(profileImport.deviceConfigurations.recMic2Configuraton.pointingDevice);
                }
                ProfileDeviceButtons currentButtons = profileCurrentMic.deviceConfigurations.recMic2Configuraton.deviceButtons;
                ProfileDeviceButtons importButtons = profileImport.deviceConfigurations.recMic2Configuraton.deviceButtons;
                currentButtons.buttonMode = importButtons.buttonMode;
                currentButtons.keyboardOperationType = importButtons.keyboardOperationType;
                // Buttons are matched by type and id, and imported buttons with no match are
                // ignored. Every matching entry is updated, with no break after the first.
                foreach (ProfileDeviceButton importButton in importButtons.deviceButtons)
                {
                    for (int index = 0; index < currentButtons.deviceButtons.Count; index++)
                    {
                        ProfileDeviceButton currentButton = currentButtons.deviceButtons[index];
                        if (currentButton.type == importButton.type && currentButton.id == importButton.id)
                        {
                            bool bOK = true;

                            // Function
                            oaFunctionID oaFunctionId = (oaFunctionID)Enum.ToObject(typeof(oaFunctionID), importButton.function);
                            // The stored function number is turned into an oaFunctionID and must
                            // be in the device's supported list. An unsupported one keeps the
                            // current function, but the keyboard part below is still considered.
                            if (!recMicInfo.SupportedFunctionIdList.Contains(oaFunctionId))
                            {
                                bOK = false;
                            }
                            if (bOK)
                            {
                                currentButton.function = importButton.function;
                            }


                            // Keyboard
                            bOK = true;
                            // Keyboard settings are taken unless they are a mouse function and the
                            // device has no mouse.
                            if (!currentMic.mouseAvailable &&
                                importButton.keyboard.function.functionType == ProfileKeyboardFunction.FunctionType.Mouse)
                            {
                                bOK = false;
                            }
                            if (bOK)
                            {
                                currentButton.keyboard.Copy(importButton.keyboard);
                            }
                        }
                    }
                }
            }
            else
            {
                // For lower generations the microphone section is not copied. A button is replaced
                // whole, but only when its imported function is supported, and only the first
                // matching button is replaced.
                profileCurrentMic.deviceConfigurations.recMic1Configuraton.general.Copy(profileImport.deviceConfigurations.recMic1Configuraton.general);
                if (currentMic.mouseAvailable)
                {
                    profileCurrentMic.deviceConfigurations.recMic1Configuraton.pointingDevice.Copy(profileImport.deviceConfigurations.recMic1Configuraton.pointingDevice);
                }
                ProfileDeviceButtons currentButtons = profileCurrentMic.deviceConfigurations.recMic1Configuraton.deviceButtons;
                ProfileDeviceButtons importButtons = profileImport.deviceConfigurations.recMic1Configuraton.deviceButtons;
                currentButtons.buttonMode = importButtons.buttonMode;
                currentButtons.keyboardOperationType = importButtons.keyboardOperationType;
                foreach (ProfileDeviceButton importButton in importButtons.deviceButtons)
                {
                    // Function
                    oaFunctionID oaFunctionId = (oaFunctionID)Enum.ToObject(typeof(oaFunctionID), importButton.function);
                    if (recMicInfo.SupportedFunctionIdList.Contains(oaFunctionId))
                    {
                        for (int index = 0; index < currentButtons.deviceButtons.Count; index++)
                        {
                            ProfileDeviceButton currentButton = currentButtons.deviceButtons[index];
                            if (currentButton.type == importButton.type && currentButton.id == importButton.id)
                            {
                                currentButton.Copy(importButton);
                                break;
                            }
                        }
                    }
                }
            }
            return profileCurrentMic;
        }
        #endregion
    }
}
