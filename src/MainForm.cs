/*
 * Holds MainForm's shared state and its lifecycle: startup in MainForm_Load, shutdown in
 * MainForm_FormClosing, keyboard shortcuts, private window messages and layout. MainForm_Load runs
 * its setup in a fixed order, with a six-step progress form when isStartUp is false outside setup
 * mode. WndProc turns messages from the firmware update, firmware download, DragonDll and
 * MainForm's other parts into work on the UI thread. Closing the window only hides it unless
 * appTerminate is set or setup mode is on. The tab controls are single instances that move between
 * newly built TabPages whenever the page set changes.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Text;
using System.Security.Principal;
using RecMicConfigurationTool.Properties;
using interop.SoltaRel;

namespace RecMicConfigurationTool
{
    public partial class MainForm : Form
    {
        #region - Define
        /// <summary>
        /// Used as the class label in every trace line.
        /// </summary>
        static readonly string className = "MainForm";
        /// <summary>
        /// Set by the constructor and cleared at the end of MainForm_FormClosing. The static
        /// DragonCallbackProc reaches the form through it.
        /// </summary>
        public static MainForm instance = null;

        /// <summary>
        /// The default size applies when no saved size exists; the minimum size becomes MinimumSize
        /// in MainForm_Load.
        /// </summary>
        private readonly int DEFAULT_WIDTH = 870;
        private readonly int DEFAULT_HEIGHT = 720;

        private readonly int MINIMUM_WIDTH = 870;
        private readonly int MINIMUM_HEIGHT = 720;

        /// <summary>
        /// Timer IDs handed to DragonDll together with this window's handle; WndProc forwards the
        /// ID of each WM_TIMER to DragonOnTimer.
        /// </summary>
        private readonly uint TIMERID_DRAGON = 1001;
        private readonly uint TIMERID_DRAGON_UTTEREDCHECK = 1002;
        private readonly uint TIMERID_DRAGON_INIT = 1003;

        /// <summary>
        /// Tick interval of tmResetAppCtrlRestrict, which runs while the window is hidden.
        /// </summary>
        private readonly int ResetAppCtrlRestrictTimerInterval = 500;  // ms

        /// <summary>
        /// Private message numbers handled in WndProc; the two internal ones are visible to other
        /// classes in the assembly.
        /// </summary>
        private const int WM_TERMINATE_REQUEST = 1025;
        private const int WM_DNS_NOTIFY = 1125;
        private const int WM_STARTAPP_APPNOTFOUND = 1126;
        private const int WM_FIRMUP_START = 1130;
        private const int WM_FIRMUP_BEGIN = 1131;
        private const int WM_FIRMUP_PROGRESS = 1132;
        private const int WM_FIRMUP_END = 1133;
        private const int WM_FIRMUP_ERROR = 1134;
        internal const int WM_FIRMWARE_DOWNLOAD = 1135;
        private const int WM_PROGRESS_CANCELED = 1136;
        private const int WM_SHOWMAINFORM = 1137;
        private const int WM_FIRMWARE_DOWNLOADREQ = 1138;
        internal const int WM_DEVICE_SETTING_CHANGED = 1140;
        private const int WM_RETRY_TERMINATE_REQUEST = 1141;

        /// <summary>
        /// WParam codes and LParam values carried by WM_DNS_NOTIFY.
        /// </summary>
        private const int DNS_NOTIFY_UTTERED = 1;
        private const int DNS_NOTIFY_LEDCONTROL = 2;
        private const int DNS_NOTIFY_MUTE = 3;
        private const int DNS_NOTIFY_EXECUTE = 4;
        private const int DNS_LEDCONTROL_ON = 1;
        private const int DNS_MUTE_ON = 1;

        /// <summary>
        /// FIRM_DOWNLOAD_SUCCESS and FIRM_DOWNLOAD_FIRMWARE are compared with WParam of
        /// WM_FIRMWARE_DOWNLOAD, and FIRM_DOWNLOAD_HTTP_ERROR with its LParam. Sharing the value 1
        /// with SUCCESS therefore causes no clash.
        /// </summary>
        private const int FIRM_DOWNLOAD_SUCCESS = 1;
        private const int FIRM_DOWNLOAD_FIRMWARE = 3;
        private const int FIRM_DOWNLOAD_HTTP_ERROR = 1;

        /// <summary>
        /// Callback types and values as read through DragonGetCallbackType and
        /// DragonGetCallbackValue.
        /// </summary>
        private const int DRAGON_CALLBACK_LEDCONTROL = 2;
        private const int DRAGON_CALLBACK_LOG = 5;
        private const int DRAGON_LEDCONTROL_ON = 1;
        #endregion

        #region - Member variables
        private PictureBox bgPictureBox = new PictureBox();
        private ToolStrip mainToolStrip = new ToolStrip();
        private TabControl mainTabControl = new TabControl();
        private StartPageTab startPageTab = new StartPageTab();

        /// <summary>
        /// Created in MainForm_Load, which also builds the tab pages that host them.
        /// </summary>
        private DeviceConfigurationTab deviceConfigurationTab;
        private ApplicationControlTab applicationControlTab;
        /// <summary>
        /// Created with the form, started in MainForm_Load and stopped in MainForm_FormClosing.
        /// </summary>
        private OADeviceManager deviceManager = new OADeviceManager();

        private readonly int PollingTimerInterval = 100;
        private NotifyIcon notifyIcon = new NotifyIcon();
        private ContextMenuStrip contextMenuStrip = new ContextMenuStrip();
        private ToolStripMenuItem contextMenuItemOpenRCT = new ToolStripMenuItem();
        private ToolStripMenuItem contextMenuItemEnableAppCtrl = new ToolStripMenuItem();
        private ToolStripMenuItem contextMenuItemExit = new ToolStripMenuItem();
        /// <summary>
        /// Text of the last countdown balloon. Empty means none has been shown since the countdown
        /// last ended.
        /// </summary>
        private string shownBalloonTipText = string.Empty;
        /// <summary>
        /// Starts true so no firmware balloon appears until an index download succeeds and WndProc
        /// clears the flag.
        /// </summary>
        private bool bFwInfoChecked = true;

        private ToolStripDropDownButton toolItemApplication = new ToolStripDropDownButton();
        private ToolStripButton toolItemDevice = new ToolStripButton();
        private ToolStripComboBox toolItemDeviceList = new ToolStripComboBox();
        private ToolStripDropDownButton toolItemHelp = new ToolStripDropDownButton();

        private ToolStripMenuItem menuItemImportProfile = new ToolStripMenuItem();
        private ToolStripMenuItem menuItemExportProfile = new ToolStripMenuItem();
        private ToolStripMenuItem menuItemSelectLanguage = new ToolStripMenuItem();
        private ToolStripMenuItem menuItemCloseWindow = new ToolStripMenuItem();
        private ToolStripMenuItem menuItemExitApplication = new ToolStripMenuItem();

        private ToolStripMenuItem menuItemContents = new ToolStripMenuItem();

        private ToolStripMenuItem menuItemTrademarks = new ToolStripMenuItem();
        private ToolStripMenuItem menuItemThirdPartySoftware = new ToolStripMenuItem();

        private ToolStripMenuItem menuItemAbout = new ToolStripMenuItem();

        /// <summary>
        /// One entry per RecMic, rebuilt by ResetDeviceList. Its count decides the tab layout,
        /// toolbar enabling and whether firmware checks run.
        /// </summary>
        private List<DeviceListInfo> deviceListInfos = new List<DeviceListInfo>();
        /// <summary>
        /// Index of the selected device-list entry; -1 means none since the last rebuild.
        /// </summary>
        private int selectedDeviceListIndex = -1;

        /// <summary>
        /// Null in setup mode and before MainForm_Load creates it. Code that reads it either checks
        /// for null or runs only outside setup mode.
        /// </summary>
        private ApplicationControl applicationControl;

        private Timer tmWaitFirmUpCheck;

        private Timer tmResetAppCtrlRestrict;

        private Timer tmShowProgress;
        private Timer tmSendDeviceSettingChanged;

        /// <summary>
        /// One progress form at a time, shared by the custom-configuration sync, firmware update
        /// and firmware download. Code that closes it sets the field back to null.
        /// </summary>
        private ProgressFormController progressFormController;

        /// <summary>
        /// True while a stored custom configuration is being pushed to a connected device.
        /// </summary>
        private bool bCustomConfig = false;

        /// <summary>
        /// Makes ResetMainTabControl jump to the start page only once on first launch.
        /// </summary>
        private bool bStartPageShown = false;

        private Timer tmPolling;
        private Timer tmFwDownload;

        private enum IconType
        {
            Enabled = 0,
            Disabled = 1,
            Paused = 2
        }
        /// <summary>
        /// The icon currently set on notifyIcon, so ResetTasktrayIcon changes it only when the
        /// state changes.
        /// </summary>
        private IconType iconType = IconType.Enabled;

        /// <summary>
        /// True while the firmware-available balloon is pending.
        /// </summary>
        private bool isNotifyFwDownload = false;

        private bool bDoubleClicked = false;
        private bool bShownBaloon = false;

        private Image bgImage;

        /// <summary>
        /// Set by the Exit items; lets MainForm_FormClosing close the form instead of hiding it.
        /// </summary>
        private bool appTerminate = false;

        /// <summary>
        /// Keeps the delegate given to DragonInitialize referenced by the form. A delegate passed
        /// to native code has to stay reachable while that code may call it, or the garbage
        /// collector may reclaim it.
        /// </summary>
        private DragonDll.CallbackProc callbackProc;

        /// <summary>
        /// Set while ToolItemDeviceList_SelectedIndexChanged restores the previous selection, so
        /// that change is ignored.
        /// </summary>
        private bool ignore = false;
        #endregion

        #region - Constructor
        /// <summary>
        /// StartPosition is Manual because InitMainFormBounds sets Location itself.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            // set class instance.
            instance = this;

            // Initialize the form.
            this.StartPosition = FormStartPosition.Manual;
            this.MinimizeBox = false;
        }
        #endregion

        #region - Dragon SDK callback
        /// <summary>
        /// Called through the delegate held in callbackProc. Being static, it works through
        /// instance, so it depends on the form still existing. LED-control callbacks set the record
        /// LED, log callbacks read two Unicode strings and add them to Log, and other types are
        /// only traced.
        /// </summary>
        private static void DragonCallbackProc()
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            int type = DragonDll.DragonGetCallbackType();
            int value = DragonDll.DragonGetCallbackValue();
            DebugLog.TraceDbg(string.Format("{0}, type: {1}, value: {2}", traceData, type, value));

            if (type == DRAGON_CALLBACK_LEDCONTROL)
            {
                bool ledOn = false;
                if (value == DRAGON_LEDCONTROL_ON)
                {
                    ledOn = true;
                }
                instance.DoRecMicLedControl(ledOn);
            }

            if (type == DRAGON_CALLBACK_LOG)
            {
                string title = Marshal.PtrToStringUni(DragonDll.DragonGetLogTitle());
                string description = Marshal.PtrToStringUni(DragonDll.DragonGetLogDescription());
                Log.GetInstance().AddLogInfo(title, description);
            }
        }
        #endregion

        #region - Methods (override)
        /// <summary>
        /// Handles shortcuts before the focused control sees them; returning true consumes the key.
        /// Ctrl+Shift keys act on the selected tab, Ctrl+1 to 3 switch tabs, Alt+F4 hides the
        /// window, and F1 and F7 to F10 open dialogs and menus. Unhandled keys go to the base
        /// class.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);

            Keys keyCode = keyData & Keys.KeyCode;
            Keys modifiers = keyData & Keys.Modifiers;

            // Ctrl+Shift+...
            if ((modifiers & Keys.Control) == Keys.Control &&
                (modifiers & Keys.Shift) == Keys.Shift)
            {
                // On the device tab, Ctrl+Shift+1 to 5 pick a category, and L, U and R run its
                // download, upload and reset. On the application tab, A adds and R deletes. Other
                // keys fall through to the base call.
                if (IsSelectedDeviceConfigurationTab())
                {
                    // Device Configuration tab
                    switch (keyCode)
                    {
                        case Keys.D1:
                            deviceConfigurationTab.ChangeCategoryIndex(0);
                            return true;

                        case Keys.D2:
                            deviceConfigurationTab.ChangeCategoryIndex(1);
                            return true;

                        case Keys.D3:
                            deviceConfigurationTab.ChangeCategoryIndex(2);
                            return true;

                        case Keys.D4:
                            deviceConfigurationTab.ChangeCategoryIndex(3);
                            return true;

                        case Keys.D5:
                            deviceConfigurationTab.ChangeCategoryIndex(4);
                            return true;

                        case Keys.L:
                            deviceConfigurationTab.RunDownload();
                            return true;

                        case Keys.U:
                            deviceConfigurationTab.RunUpload();
                            return true;

                        case Keys.R:
                            deviceConfigurationTab.RunReset();
                            return true;
                    }
                }
                else if (IsSelectedApplicationControlTab())
                {
                    // Application Control tab
                    switch (keyCode)
                    {
                        case Keys.A:
                            applicationControlTab.RunAdd();
                            return true;

                        case Keys.R:
                            applicationControlTab.RunDelete();
                            return true;
                    }
                }
            }

            // Ctrl+...
            else if ((modifiers & Keys.Control) == Keys.Control)
            {
                // The unsigned subtraction accepts only D1 to D3. Keys.D3 gives 2, while Keys.D0
                // wraps to 4294967295 and fails.
                if ((uint)keyCode - (uint)Keys.D1 <= 2)
                {
                    int index = 0;
                    // Tabs are found by the control they host, not by position, because the page
                    // set varies. Without devices only the start page exists, so Ctrl+1 finds
                    // nothing and changes nothing, but the key is still consumed.
                    for (index = 0; index < mainTabControl.TabPages.Count; index++)
                    {
                        TabPage tabPage = mainTabControl.TabPages[index];
                        if ((keyCode == Keys.D1 && tabPage.Contains(deviceConfigurationTab)) ||
                            (keyCode == Keys.D2 && tabPage.Contains(applicationControlTab)) ||
                            (keyCode == Keys.D3 && tabPage.Contains(startPageTab)))
                        {
                            break;
                        }
                    }
                    if (index < mainTabControl.TabPages.Count &&
                        mainTabControl.SelectedIndex != index)
                    {
                        mainTabControl.SelectedIndex = index;
                    }
                    return true;
                }
            }

            // Alt+...
            else if ((modifiers & Keys.Alt) == Keys.Alt)
            {
                if (keyCode == Keys.F4)
                {
                    // Alt+F4
                    MenuItemCloseWindow_Click(this.menuItemCloseWindow, new EventArgs());
                    return true;
                }
            }

            // Fn
            else if (modifiers == 0)
            {
                switch( keyCode )
                {
                    case Keys.F7:
                        ToolItemDevice_Click(this.toolItemDevice, new EventArgs());
                        return true;

                    case Keys.F8:
                        this.toolItemDeviceList.ComboBox.DroppedDown = true;
                        return true;

                    case Keys.F9:
                        this.toolItemHelp.ShowDropDown();
                        return true;

                    case Keys.F10:
                        this.toolItemApplication.ShowDropDown();
                        return true;

                    case Keys.F1:
                        MenuItemContents_Click(this.menuItemContents, new EventArgs());
                        return true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// The base class processes every message first, and the custom handling follows.
        /// WM_TERMINATE_REQUEST is not acted on directly but reposted as
        /// WM_RETRY_TERMINATE_REQUEST, so the exit runs from a later message.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);

            base.WndProc(ref m);
		    if (m.Msg == Win32API.WM_TIMER)
            {
                DebugLog.TraceDbg(string.Format("{0} WM_TIMER, WParam: {1}, LParam: {2}", traceData, (int)m.WParam, (int)m.LParam));
                // The timer ID in WParam is passed to DragonOnTimer unchanged, with no filter on
                // its value.
                DragonDll.DragonOnTimer((uint)m.WParam);
		    }
            // Mono's X11 driver uses 1025 for its own pointer-enter message, so there the request
            // can't be told apart and is not taken.
            else if (m.Msg == WM_TERMINATE_REQUEST && Type.GetType("Mono.Runtime") == null)
            {
                DebugLog.TraceDbg(string.Format("{0} WM_TERMINATE_REQUEST, WParam: {1}, LParam: {2}", traceData, (int)m.WParam, (int)m.LParam));
                Win32API.PostMessage(Handle, (uint)WM_RETRY_TERMINATE_REQUEST, IntPtr.Zero, IntPtr.Zero);
            }
            // Mono's forms stay hidden on a WM_SHOWWINDOW from outside (a second start's
            // ShowWindow); Windows makes them Visible. Shown here as from the tray icon.
            else if (m.Msg == Win32API.WM_SHOWWINDOW && m.WParam != IntPtr.Zero && !Visible)
            {
                DebugLog.TraceDbg(string.Format("{0} WM_SHOWWINDOW, WParam: {1}, LParam: {2}", traceData, (int)m.WParam, (int)m.LParam));
                this.Visible = true;
                this.ResetTasktrayIcon();
            }
            else if (m.Msg == WM_RETRY_TERMINATE_REQUEST)
            {
                DebugLog.TraceDbg(string.Format("{0} WM_RETRY_TERMINATE_REQUEST, WParam: {1}, LParam: {2}", traceData, (int)m.WParam, (int)m.LParam));
                // Exits the same way as the Exit menu item.
                MenuItemExitApplication_Click(this.menuItemExitApplication, new EventArgs());
            }
            else if (m.Msg == WM_DNS_NOTIFY)
            {
                DebugLog.TraceDbg(string.Format("{0} WM_DNS_NOTIFY, WParam: {1}, LParam: {2}", traceData, (int)m.WParam, (int)m.LParam));

                // WParam selects the action. Uttered notices go back to DragonDll with both
                // parameters, and LED control and mute count as on when LParam equals 1.
                if ((int)m.WParam == DNS_NOTIFY_UTTERED)
                {
                    DragonDll.DragonOnDNSNotify((uint)m.WParam, (uint)m.LParam);
                }
                else if ((int)m.WParam == DNS_NOTIFY_LEDCONTROL)
                {
                    bool ledOn = false;
                    if ((int)m.LParam == DNS_LEDCONTROL_ON)
                    {
                        ledOn = true;
                    }
                    DoRecMicLedControl(ledOn);
                }
                else if ((int)m.WParam == DNS_NOTIFY_MUTE)
                {
                    bool on = false;
                    if ((int)m.LParam == DNS_MUTE_ON)
                    {
                        on = true;
                    }
                    DragonDll.DragonMuteControl(on);
                }
                else if ((int)m.WParam == DNS_NOTIFY_EXECUTE)
                {
                    // The command text comes from DragonDll as a Unicode string and fills the
                    // placeholder of the error message.
                    string cmd = Marshal.PtrToStringUni(DragonDll.DragonGetExecuteCommand());
                    string strMsg = string.Format(Localize.GetString("IDC_Dragon_UserCommand_ErrMsg"), cmd);
                    MessageForm.Show(this, Localize.GetString("IDS_AppName_Title"),
                        strMsg, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                        MessageBoxDefaultButton.Button1);
                }

            }
            else if (m.Msg == WM_STARTAPP_APPNOTFOUND)
            {
                DebugLog.TraceDbg(string.Format("{0} WM_STARTAPP_APPNOTFOUND, WParam: {1}, LParam: {2}", traceData, (int)m.WParam, (int)m.LParam));
                MessageForm.Show(this, Localize.GetString("IDS_AppName_Title"),
                    Localize.GetString("IDC_StartApplication_ErrMsg"), MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1, MessageBoxDefaultButton.Button1);
            }
            else if (m.Msg == WM_FIRMUP_START)
            {
                DebugLog.TraceDbg(string.Format("{0} WM_FIRMUP_START, WParam: {1}, LParam: {2}", traceData, (int)m.WParam, (int)m.LParam));
                // Starts a firmware update of the current RecMic with the imported firmware for
                // its generation. No current RecMic or an empty firmware path ends it after a
                // trace. The progress form runs from 0 to 100, WM_FIRMUP_PROGRESS sets its value,
                // and a failed start closes it at once.
                RecMic currentRecMic = RecMicList.GetInstance().CurrentRecMic;
                if (currentRecMic == null)
                {
                    DebugLog.TraceErr(string.Format("{0}, No currentRecMic", traceData));
                    return;
                }
                string strFwMain = FirmwareDownloader.GetInstance().GetImportedFirmware(currentRecMic.Generation);
                if (strFwMain.Length <= 0)
                {
                    DebugLog.TraceErr(string.Format("{0}, No firmware", traceData));
                    return;
                }

                progressFormController = new ProgressFormController();
                progressFormController.Title = Localize.GetString("IDS_AppName_Title");
                progressFormController.Message = Localize.GetString("IDS_FirmUpDlg_Message");
                progressFormController.WarningMessage = Localize.GetString("IDS_FirmUpDlg_Warning");
                progressFormController.Minimum = 0;
                progressFormController.Maximum = 100;
                progressFormController.Value = 0;
                progressFormController.Show(this, IntPtr.Zero);

                if (!currentRecMic.StartFirmwareUpdate(this, strFwMain))
                {
                    DebugLog.TraceErr(string.Format("{0}, Failed to start firmware update", traceData));
                    progressFormController.Close();
                    progressFormController = null;
                    return;
                }
            }
            else if (m.Msg == WM_FIRMUP_BEGIN)
            {
                DebugLog.TraceDbg(string.Format("{0} WM_FIRMUP_BEGIN, WParam: {1}, LParam: {2}", traceData, (int)m.WParam, (int)m.LParam));
            }
            else if (m.Msg == WM_FIRMUP_PROGRESS)
            {
                DebugLog.TraceDbg(string.Format("{0} WM_FIRMUP_PROGRESS, WParam: {1}, LParam: {2}", traceData, (int)m.WParam, (int)m.LParam));
                if (progressFormController != null)
                {
                    // WParam carries the progress value within the 0 to 100 range set at start.
                    progressFormController.Value = (int)m.WParam;
                }
            }
            else if (m.Msg == WM_FIRMUP_END)
            {
                DebugLog.TraceDbg(string.Format("{0} WM_FIRMUP_END, WParam: {1}, LParam: {2}", traceData, (int)m.WParam, (int)m.LParam));
                if (progressFormController != null)
                {
                    progressFormController.Close();
                    progressFormController = null;
                }
            }
            else if (m.Msg == WM_FIRMUP_ERROR)
            {
                DebugLog.TraceDbg(string.Format("{0} WM_FIRMUP_ERROR, WParam: {1}, LParam: {2}", traceData, (int)m.WParam, (int)m.LParam));
                if (progressFormController != null)
                {
                    progressFormController.Close();
                    progressFormController = null;
                }
            }
            else if (m.Msg == WM_FIRMWARE_DOWNLOAD)
            {
                DebugLog.TraceDbg(string.Format("{0} WM_FIRMWARE_DOWNLOAD, WParam: {1}, LParam: {2}", traceData, (int)m.WParam, (int)m.LParam));
                // The download is stopped whatever the result. A successful index download loads
                // the index. A firmware result closes the progress form first. With LParam 0 it
                // then refreshes the firmware page and offers the update, and with the HTTP error
                // code it offers a retry.
                FirmwareDownloader.GetInstance().StopDownload();

                if ((int)m.WParam == FIRM_DOWNLOAD_SUCCESS)
                {
                    FirmwareDownloader.GetInstance().LoadFirmwareIndexInfo();
                    // Clearing bFwInfoChecked lets tmFirmUpDownload_Tick check the new index once
                    // for newer firmware.
                    bFwInfoChecked = false;
                }

                if ((int)m.WParam == FIRM_DOWNLOAD_FIRMWARE)
                {
                    if (progressFormController != null)
                    {
                        progressFormController.Close();
                        progressFormController = null;
                    }
                    if ((int)m.LParam == 0)
                    {
                        deviceConfigurationTab.ResetRecMicFirmwarePageOnly();
                        DialogResult dialogResult = MessageForm.Show(null, Localize.GetString("IDS_AppName_Title"),
                            Localize.GetString("IDS_DC_UpdateFirmware_Confirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.None,
                            MessageBoxDefaultButton.Button1, MessageBoxDefaultButton.Button2, Localize.GetString("IDS_DC_UpdateFirmware_Update"),
                            Localize.GetString("IDS_Button_Cancel"), string.Empty);
                        if (dialogResult != DialogResult.Yes)
                        {
                            return;
                        }
                        // The update is posted rather than started here, so it begins after this
                        // message and its dialog have finished.
                        Win32API.PostMessage(Handle, (uint)WM_FIRMUP_START, IntPtr.Zero, IntPtr.Zero);
                    }
                    if ((int)m.LParam == FIRM_DOWNLOAD_HTTP_ERROR)
                    {
                        DialogResult dialogResult = MessageForm.Show(null, Localize.GetString("IDS_AppName_Title"),
                            Localize.GetString("IDS_Firm_Download_ErrMsg"), MessageBoxButtons.YesNo, MessageBoxIcon.Error,
                            MessageBoxDefaultButton.Button1, MessageBoxDefaultButton.Button2, Localize.GetString("IDS_Button_Retry"),
                            Localize.GetString("IDS_Button_Cancel"), string.Empty);
                        if (dialogResult != DialogResult.Yes)
                        {
                            return;
                        }
                        StartFirmwareDownload();
                    }
                }
            }
            else if (m.Msg == WM_PROGRESS_CANCELED)
            {
                DebugLog.TraceDbg(string.Format("{0} WM_PROGRESS_CANCELED, WParam: {1}, LParam: {2}", traceData, (int)m.WParam, (int)m.LParam));
                // Cancel closes the progress form and stops the download.
                if (progressFormController != null)
                {
                    progressFormController.Close();
                    progressFormController = null;
                }
                FirmwareDownloader.GetInstance().StopDownload();
            }
            else if (m.Msg == WM_SHOWMAINFORM)
            {
                DebugLog.TraceDbg(string.Format("{0} WM_SHOWMAINFORM, WParam: {1}, LParam: {2}", traceData, (int)m.WParam, (int)m.LParam));
                // Acts only for isStartUp launches. MainForm_Load made the form fully transparent
                // and posted this message. Here the form is hidden, so it stays in the tray, and
                // opacity is restored for when it is shown.
                if (ApplicationData.GetInstance().isStartUp == false)
                {
                    return;
                }
                Visible = false;
                Opacity = (double)100;
            }
            else if (m.Msg == WM_FIRMWARE_DOWNLOADREQ)
            {
                DebugLog.TraceDbg(string.Format("{0} WM_FIRMWARE_DOWNLOADREQ, WParam: {1}, LParam: {2}", traceData, (int)m.WParam, (int)m.LParam));
                // Starts a firmware download with its progress form, as a Yes on the balloon does.
                StartFirmwareDownload();
            }
            else if (m.Msg == WM_DEVICE_SETTING_CHANGED)
            {
                DebugLog.TraceDbg(string.Format("{0} WM_DEVICE_SETTING_CHANGED, WParam: {1}, LParam: {2}", traceData, (int)m.WParam, (int)m.LParam));
                DeviceSettingChanged();
            }
        }
        #endregion

        #region - Event handlers (MainForm)
        /// <summary>
        /// Startup sequence whose order matters, because later steps read what earlier ones set.
        /// The profile comes before the tabs, the firmware downloader before DoResetRecMicList
        /// checks it, the device manager before the RecMic list, and the list before the device
        /// combo box is filled.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            Log.GetInstance().MainForm = this;

            // Show progress
            ProgressFormController progressFormController = null;
            int progressValue = 0;
            // Six progress steps, each counted with ++progressValue: settings, device manager,
            // RecMic list, device list, DragonDll and application control. The progress form
            // appears only when isStartUp is false outside setup mode.
            int progressMax = 6;
            if (ApplicationData.GetInstance().isStartUp == false)
            {
                if (ApplicationData.GetInstance().isSetupMode == false)
                {
                    progressFormController = new ProgressFormController();
                    progressFormController.Title = Localize.GetString("IDS_AppName_Title");
                    progressFormController.Message = Localize.GetString("IDS_Starting_RCT");
                    progressFormController.Minimum = 0;
                    progressFormController.Maximum = progressMax;
                    progressFormController.Value = 0;
                    progressFormController.showInTaskbar = false;
                    progressFormController.Show(null, IntPtr.Zero);
                }
            }

            // Initialize settings
            ApplicationData.GetInstance().InitProfile();
            ApplicationData.GetInstance().CheckProfile();
            // The login id in the profile is overwritten with the current user name on every
            // start.
            ApplicationData.GetInstance().profile.idInformation.userIdentifier.loginId = Environment.UserName;
            if (progressFormController != null)
            {
                progressFormController.Value = ++progressValue;
            }

            // Initialize UI
            deviceConfigurationTab = new DeviceConfigurationTab(this);
            applicationControlTab = new ApplicationControlTab(this);

            bgImage = Resources.BG_MainToolbar;
            Controls.Add(this.bgPictureBox);
            this.bgPictureBox.Controls.Add(this.mainToolStrip);
            this.bgPictureBox.Controls.Add(this.mainTabControl);
            ResetBackgroundPictureBox();
            InitToolBarItems();

            InitMainTabControl();
            // Any pages already present are removed before the three pages are added in a fixed
            // order.
            while (this.mainTabControl.TabPages.Count > 0)
            {
                this.mainTabControl.TabPages.RemoveAt(0);
            }
            this.mainTabControl.TabPages.Add(NewDeviceConfigurationTab());
            this.mainTabControl.TabPages.Add(NewApplicationControlTab());
            this.mainTabControl.TabPages.Add(NewStartPageTab());

            // Initialize the firmware downloader.
            if (ApplicationData.GetInstance().isSetupMode == false)
            {
                // The downloader is initialized only outside setup mode; DoCheckFirmUpInfo,
                // reached from DoResetRecMicList, returns early when it is not.
                FirmwareDownloader.GetInstance().Initialize();
            }

            // Initialize the device manager
            InitializeDeviceManager();
            if (progressFormController != null)
            {
                progressFormController.Value = ++progressValue;
            }

            if (ApplicationData.GetInstance().isSetupMode)
            {
                // In setup mode, a RecMic built from the stored profile is added to the list
                // before the real devices are enumerated.
                RecMicList.GetInstance().AddRecMic(ApplicationData.GetInstance().profile);
            }

            // Initialize RecMic list
            InitializeRecMicList();
            if (progressFormController != null)
            {
                progressFormController.Value = ++progressValue;
            }

            // Do reset RecMic list
            DoResetRecMicList();
            if (progressFormController != null)
            {
                progressFormController.Value = ++progressValue;
            }

            // Initialize tasktray icon
            InitTasktrayIcon();

            InitMainFormBounds();

            this.MinimumSize = new System.Drawing.Size(MINIMUM_WIDTH, MINIMUM_HEIGHT);

            // Dragon SDK
            if (ApplicationData.GetInstance().isSetupMode == false)
            {
                // DragonDll receives this window's handle for its timers and its notify message.
                // Those come back through WndProc as WM_TIMER and WM_DNS_NOTIFY.
                DragonDll.DragonSetInitTimerWnd(this.Handle, TIMERID_DRAGON_INIT);
                callbackProc = new DragonDll.CallbackProc(DragonCallbackProc);
                DragonDll.DragonInitialize(callbackProc);
                DragonDll.DragonSetTimerWnd(this.Handle, TIMERID_DRAGON, TIMERID_DRAGON_UTTEREDCHECK);
                DragonDll.DragonSetNotifyWnd(this.Handle, (uint)WM_DNS_NOTIFY);
            }
            if (progressFormController != null)
            {
                progressFormController.Value = ++progressValue;
            }

            // Start watching application control
            if (ApplicationData.GetInstance().isSetupMode == false)
            {
                applicationControl = new ApplicationControl(this);
                applicationControl.Initialize();
            }
            if (progressFormController != null)
            {
                progressFormController.Value = ++progressValue;
                // The 500 ms pause keeps the full progress bar on screen before the form closes.
                System.Threading.Thread.Sleep(500);
                progressFormController.Close();
            }

            // Show form
            this.Icon = Resources.RecMicConfigurationTool;
            this.Text = Localize.GetString("IDS_AppName_Title");

            // Setting TopMost on and then off brings the window to the front without keeping it on
            // top.
            this.TopMost = true;
            this.TopMost = false;
            Activate();

            if (ApplicationData.GetInstance().isStartUp)
            {
                // For isStartUp launches the form is made fully transparent and WM_SHOWMAINFORM is
                // posted, so the form is hidden once the load has finished.
                this.Opacity = (double)0;
                Win32API.PostMessage(Handle, (uint)WM_SHOWMAINFORM, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Outside setup mode, a close without appTerminate is cancelled and the window hidden, so
        /// the tool keeps running in the tray. A real close shuts down application control,
        /// DragonDll, the device manager, the firmware downloader and the tray in that order. It
        /// then stores the window size in preference and clears the static references.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(string.Format("{0} {1}", traceData, e.CloseReason));

            if (ApplicationData.GetInstance().isSetupMode == false &&
                this.appTerminate == false)
            {
                // hide main window
                this.Visible = false;
                ResetTasktrayIcon();
                e.Cancel = true;
                return;
            }

            // Terminate ApplicationControl
            if (ApplicationData.GetInstance().isSetupMode == false)
            {
                this.applicationControl.Terminate();
            }

            // Terminate Dragon SDK
            if (ApplicationData.GetInstance().isSetupMode == false)
            {
                DragonDll.DragonTerminate();
            }

            // Terminate the device manager.
            TerminateDeviceManager();

            // Terminate the firmware downloader.
            if (ApplicationData.GetInstance().isSetupMode == false)
            {
                FirmwareDownloader.GetInstance().Release();
            }

            // Terminate tasktray
            TerminateTasktrayIcon();

            // Save preference data.
            ApplicationData.GetInstance().preference.mainDlgWidth = this.Size.Width;
            ApplicationData.GetInstance().preference.mainDlgHeight = this.Size.Height;

            // Reset the Log of the main form.
            Log.GetInstance().MainForm = null;

            instance = null;
        }

        private void MainForm_Resize(object sender, EventArgs e)
        {
            AdjustLayout();
        }

        /// <summary>
        /// Hiding the window clears application control's restrict list and starts
        /// tmResetAppCtrlRestrict. That timer calls ResetApplicationControlRestrict every 500 ms
        /// until the window is shown, and showing the window stops it. The context menu check mark
        /// is refreshed either way.
        /// </summary>
        private void MainForm_VisibleChanged(object sender, EventArgs e)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);


            if (null == this.applicationControl)
            {
                return;
            }

            if (Visible)
            {
                DebugLog.TraceDbg(string.Format("{0} show", traceData));
                if ((this.tmResetAppCtrlRestrict != null) && this.tmResetAppCtrlRestrict.Enabled)
                {
                    this.tmResetAppCtrlRestrict.Enabled = false;
                    this.tmResetAppCtrlRestrict = null;
                }
            }
            else
            {
                DebugLog.TraceDbg(string.Format("{0} hide", traceData));
                this.applicationControl.ResetRestrictApplicationList();
                if (null == this.tmResetAppCtrlRestrict)
                {
                    this.tmResetAppCtrlRestrict = new Timer();
                    this.tmResetAppCtrlRestrict.Enabled = true;
                    this.tmResetAppCtrlRestrict.Interval = ResetAppCtrlRestrictTimerInterval;
                    this.tmResetAppCtrlRestrict.Tick += new System.EventHandler(this.tmResetAppCtrlRestrict_Tick);
                }
            }

            ResetTasktrayContextMenu();
        }

        /// <summary>
        /// Each activation of the window sends a cancel event to application control.
        /// </summary>
        private void MainForm_Activated(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            if (this.applicationControl != null)
            {
                this.applicationControl.AddCancelEvent();
            }
        }

        private void tmResetAppCtrlRestrict_Tick(object sender, EventArgs e)
        {
            if (null == this.applicationControl)
            {
                return;
            }

            this.applicationControl.ResetApplicationControlRestrict();
        }
        #endregion

        #region - UI methods
        /// <summary>
        /// Tiles the toolbar background across the form. The picture box is widened in whole image
        /// widths until it covers the client area. A 200 px image and an 870 px client give 1000 px
        /// and five copies, all drawn at the top.
        /// </summary>
        private void ResetBackgroundPictureBox()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            Rectangle rect = this.ClientRectangle;
            // Mono scales the form inside InitializeComponent, before MainForm_Load sets bgImage.
            if (rect.Width <= 0 || rect.Height <= 0 || this.bgImage == null)
            {
                return;
            }

            Rectangle rectBG = this.bgPictureBox.Bounds;
            rectBG = rect;
            rectBG.Width = this.bgImage.Width;
            while (rect.Width > rectBG.Width)
            {
                rectBG.Width += this.bgImage.Width;
            }
            this.bgPictureBox.Bounds = rectBG;

            Bitmap bmp = new Bitmap(this.bgPictureBox.Width, this.bgPictureBox.Height);
            Graphics g = Graphics.FromImage(bmp);
            for (int X = 0; X < rectBG.Width; X += this.bgImage.Width)
            {
                g.DrawImage(this.bgImage, X, 0, this.bgImage.Width, this.bgImage.Height);
            }
            g.Dispose();

            this.bgPictureBox.Image = bmp;
        }

        /// <summary>
        /// Tab captions use a font 2 points larger than the control's, and every tab gets the same
        /// fixed width: the widest of the three captions plus 8, but at least 180. The tab height
        /// is a third of the background image height, so bgImage must be set first.
        /// </summary>
        private void InitMainTabControl()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            this.mainTabControl.ShowToolTips = true;

            Font font = this.mainTabControl.Font;
            Font newFont = new Font(font.FontFamily, font.SizeInPoints + 2);
            this.mainTabControl.Font = newFont;

            int width = 180;
            int w = 0;
            int margin = 8;
            w = Utility.MeasureStringWidth(Localize.GetString("IDS_Tab_Device"), this.mainTabControl.Font);
            w += margin;
            if (width < w)
            {
                width = w;
            }
            w = Utility.MeasureStringWidth(Localize.GetString("IDS_Tab_ApplicationControl"), this.mainTabControl.Font);
            w += margin;
            if (width < w)
            {
                width = w;
            }
            w = Utility.MeasureStringWidth(Localize.GetString("IDS_Tab_StartPage"), this.mainTabControl.Font);
            w += margin;
            if (width < w)
            {
                width = w;
            }

            this.mainTabControl.SizeMode = TabSizeMode.Fixed;
            this.mainTabControl.ItemSize = new Size(width, bgImage.Height / 3);
        }

        /// <summary>
        /// Uses the saved size when both saved values are positive, otherwise 870 by 720, limits it
        /// to the primary working area and centres the window. A saved 1000 by 800 on a 1920 by
        /// 1040 working area is placed at (460, 120).
        /// </summary>
        private void InitMainFormBounds()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            int width = DEFAULT_WIDTH;
            int height = DEFAULT_HEIGHT;
            int screenWidth = 0;
            int screenHeight = 0;

            if (ApplicationData.GetInstance().preference.mainDlgWidth > 0 &&
                ApplicationData.GetInstance().preference.mainDlgHeight > 0)
            {
                width = ApplicationData.GetInstance().preference.mainDlgWidth;
                height = ApplicationData.GetInstance().preference.mainDlgHeight;
            }

            screenWidth = Screen.PrimaryScreen.WorkingArea.Width;
            screenHeight = Screen.PrimaryScreen.WorkingArea.Height;

            if (width > screenWidth)
            {
                width = screenWidth;
            }
            if (height > screenHeight)
            {
                height = screenHeight;
            }

            Size = new Size(width, height);
            Location = new Point((screenWidth - width) / 2, (screenHeight - height) / 2);
        }

        /// <summary>
        /// Each call builds a new TabPage around the same deviceConfigurationTab instance. Adding
        /// the control to the new page takes it out of any page that held it before; the two
        /// methods below work the same way.
        /// </summary>
        private TabPage NewDeviceConfigurationTab()
        {
            return new TabPage()
            {
                Text = Localize.GetString("IDS_Tab_Device"),
                ToolTipText = Localize.GetString("IDS_Tooltip_DeviceTab_Title"),
                Controls = { this.deviceConfigurationTab }
            };
        }

        private TabPage NewApplicationControlTab()
        {
            return new TabPage()
            {
                Text = Localize.GetString("IDS_Tab_ApplicationControl"),
                ToolTipText = Localize.GetString("IDS_Tooltip_ApplicationTab_Title"),
                Controls = { this.applicationControlTab }
            };
        }

        private TabPage NewStartPageTab()
        {
            return new TabPage()
            {
                Text = Localize.GetString("IDS_Tab_StartPage"),
                ToolTipText = Localize.GetString("IDS_Tooltip_StartTab_Title"),
                Controls = { this.startPageTab }
            };
        }

        /// <summary>
        /// With devices listed, the pages are device, application control and start; without
        /// devices, only the start page. The rebuild is skipped when the page count already fits.
        /// </summary>
        private void ResetMainTabControl_Normal()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            if (deviceListInfos.Count > 0)
            {
                if( this.mainTabControl.TabPages.Count == 3 )
                {
                    return;
                }
            }
            else
            {
                if( this.mainTabControl.TabPages.Count == 1 )
                {
                    return;
                }
            }

            while (this.mainTabControl.TabPages.Count > 0)
            {
                this.mainTabControl.TabPages.RemoveAt(0);
            }

            if( deviceListInfos.Count > 0 )
            {
                this.mainTabControl.TabPages.Add(NewDeviceConfigurationTab());
                this.mainTabControl.TabPages.Add(NewApplicationControlTab());
            }

            this.mainTabControl.TabPages.Add(NewStartPageTab());
        }

        /// <summary>
        /// Setup mode shows only the device page and the start page.
        /// </summary>
        private void ResetMainTabControl_Setup()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            if (this.mainTabControl.TabPages.Count == 2)
            {
                return;
            }

            while (this.mainTabControl.TabPages.Count > 0)
            {
                this.mainTabControl.TabPages.RemoveAt(0);
            }

            this.mainTabControl.TabPages.Add(NewDeviceConfigurationTab());
            this.mainTabControl.TabPages.Add(NewStartPageTab());
        }

        private void ResetMainTabControl()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            if (ApplicationData.GetInstance().isSetupMode)
            {
                ResetMainTabControl_Setup();
            }
            else
            {
                ResetMainTabControl_Normal();
            }

            // On first launch the start page is selected once, and bStartPageShown stops later
            // rebuilds from jumping back to it.
            if (ApplicationData.GetInstance().FirstLaunch && this.bStartPageShown == false)
            {
                int index = 0;
                for (index = 0; index < mainTabControl.TabPages.Count; index++)
                {
                    if (mainTabControl.TabPages[index].Contains(startPageTab))
                    {
                        break;
                    }
                }
                if (index < mainTabControl.TabPages.Count)
                {
                    mainTabControl.SelectedIndex = index;
                    this.bStartPageShown = true;
                }
            }
        }

        /// <summary>
        /// Returns while the client area is empty, as when the window is minimized. The background
        /// follows the client height and is re-tiled only when the client grows wider than it. The
        /// tab control starts under the toolbar, and the first control on every page gets the
        /// selected page's client rectangle.
        /// </summary>
        private void AdjustLayout()
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            Rectangle rect = this.ClientRectangle;
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }

            Rectangle rectBG = bgPictureBox.Bounds;
            bgPictureBox.Height = rect.Height;
            if (rect.Width > bgPictureBox.Width)
            {
                ResetBackgroundPictureBox();
            }

            Rectangle rectToolStrip = mainToolStrip.Bounds;

            Rectangle rectTab = mainTabControl.Bounds;
            rectTab.Location = new Point(0, rectToolStrip.Bottom);
            rectTab.Size = new Size(rect.Width + 2, rect.Height - rectToolStrip.Height + 1);
            mainTabControl.Bounds = rectTab;

            if (mainTabControl.TabPages.Count > 0)
            {
                int index = mainTabControl.SelectedIndex;
                Rectangle rectSubControl = mainTabControl.TabPages[index].ClientRectangle;
                foreach (TabPage tabpage in mainTabControl.TabPages)
                {
                    if (tabpage.Controls.Count > 0)
                    {
                        tabpage.Controls[0].Bounds = rectSubControl;
                    }
                }
            }
        }

        /// <summary>
        /// Shows a cancellable marquee progress form and starts the firmware download. WndProc
        /// closes the form on WM_FIRMWARE_DOWNLOAD with the firmware result or on
        /// WM_PROGRESS_CANCELED.
        /// </summary>
        private void StartFirmwareDownload()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            this.progressFormController = new ProgressFormController();
            this.progressFormController.Title = Localize.GetString("IDS_AppName_Title");
            this.progressFormController.Message = Localize.GetString("IDS_Firm_DownloadProgress_Message");
            this.progressFormController.CancelButtonTitle = Localize.GetString("IDS_Button_Cancel");
            this.progressFormController.Marquee = true;
            this.progressFormController.showInTaskbar = false;
            this.progressFormController.clientWidth = 300;
            this.progressFormController.Show(null, this.Handle);
            FirmwareDownloader.GetInstance().StartDownload(this.Handle, FirmwareDownloader.DownloadType.Firmware);
        }
        #endregion

        #region - Member (tab)
        /// <summary>
        /// True only when pages exist and the selected page hosts the device tab control;
        /// ProcessCmdKey uses it to choose which shortcuts apply.
        /// </summary>
        public bool IsSelectedDeviceConfigurationTab()
        {
            if (mainTabControl.TabPages.Count <= 0)
            {
                return false;
            }

            if (!mainTabControl.TabPages[mainTabControl.SelectedIndex].Contains(deviceConfigurationTab))
            {
                return false;
            }

            return true;
        }

        public bool IsSelectedApplicationControlTab()
        {
            if (mainTabControl.TabPages.Count <= 0)
            {
                return false;
            }

            if (!mainTabControl.TabPages[mainTabControl.SelectedIndex].Contains(applicationControlTab))
            {
                return false;
            }

            return true;
        }
        #endregion

        #region - Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;

        /// <summary>
        /// Sets scaling and the font and wires the Load, FormClosing, Activated, VisibleChanged and
        /// Resize handlers that drive this class.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(331, 328);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "MainForm";
            this.Text = "Form1";
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.VisibleChanged += new System.EventHandler(this.MainForm_VisibleChanged);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
