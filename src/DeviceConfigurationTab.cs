/*
 * Hosts the device configuration screen. It has a toolbar with download, upload and reset, a
 * vertical strip of category buttons drawn over a tiled background, and a scroll panel holding one
 * settings page per category. A device picture and a motion readout sit on the right. The pages
 * share one working Profile, editProfile, which they receive by ref: ResetRecMic fills it from the
 * current device, download reloads it from the device, and upload saves it back. SetCategory keeps
 * the highlighted button, the visible page and currentCategory in step. A successful upload or
 * reset posts a settings-changed message to the parent form two seconds later through a timer that
 * fires once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;

namespace RecMicConfigurationTool
{
    public partial class DeviceConfigurationTab : UserControl
    {
        /// <summary>
        /// Extra pixels added to the background image width when sizing the category strip;
        /// ResetCategoryPictureBox stretches every tile across this wider width.
        /// </summary>
        public static readonly int EXPAND_CATEGORY_WIDTH = 20;
        /// <summary>
        /// Prefix for trace lines, which come out as "(DeviceConfigurationTab:MethodName)".
        /// </summary>
        private static readonly string className = "DeviceConfigurationTab";

        /// <summary>
        /// Owner of every confirmation dialog, passed on to the button and firmware pages, and the
        /// window that receives the settings-changed message.
        /// </summary>
        private Form frmParent;

        /// <summary>
        /// Holds the download, upload and reset items; Button_Click hides it while the Firmware
        /// category is shown.
        /// </summary>
        private ToolStrip toolStrip = new ToolStrip();

        // We cannot use TableLayoutPanel & BackgroundImage since it becomes slow when opening 32 bit tif file...
        // So, we draw the background image by creating a new image and putting it into LayoutPanel (did not use backgroundimage)
        private Image categoryBgImage;
        /// <summary>
        /// Category strip; the category buttons are its child controls, so membership in its
        /// Controls collection decides which categories are offered (ResetMainTabControl) and how
        /// on-screen positions map to categories (ChangeCategoryIndex).
        /// </summary>
        private PictureBox categoryPictureBox = new PictureBox();
        /// <summary>
        /// Indexed by CATEGORY_TYPE and filled by InitCategoryButtons; it keeps all five buttons
        /// even when some are not children of the strip.
        /// </summary>
        private CategoryButton[] categoryBtns = new CategoryButton[(int)CATEGORY_TYPE.Count];

        /// <summary>
        /// Device picture placed at the top right; its PushedButtonChanged event is forwarded to
        /// the button settings page.
        /// </summary>
        private DeviceImage deviceImage = new DeviceImage();
        /// <summary>
        /// Motion readout placed directly below the device picture, sharing its left edge.
        /// </summary>
        private MotionEvent motionEvent = new MotionEvent();

        /// <summary>
        /// Auto-scrolling container between the strip and the device picture; all five pages are
        /// its children at the origin and only the current one is visible.
        /// </summary>
        private Panel scrollPanel = new Panel();
        /// <summary>
        /// Parallel to categoryBtns: entry i is the page shown when button i is selected.
        /// </summary>
        private UserControl[] categoryPages = new UserControl[(int)CATEGORY_TYPE.Count];

        /// <summary>
        /// Working copy edited by the pages. Download, upload and device switching compare it with
        /// the device's own profile to decide whether anything needs doing.
        /// </summary>
        private Profile editProfile = new Profile();

        #region ToolStrip

        /// <summary>
        /// Each item's Click goes through ToolItem_Click; RunDownload, RunUpload and RunReset call
        /// the handlers directly instead.
        /// </summary>
        private ToolStripButton toolItemDownload = new ToolStripButton();
        private ToolStripButton toolItemUpload = new ToolStripButton();
        private ToolStripButton toolItemReset = new ToolStripButton();

        #endregion

        /// <summary>
        /// Named references to the same buttons stored in categoryBtns, used where one specific
        /// button must be added, removed or positioned.
        /// </summary>
        private CategoryButton categoryBtnMicrophone;
        private CategoryButton categoryBtnPointingDevice;
        private CategoryButton categoryBtnButton;
        private CategoryButton categoryBtnAdvanced;
        private CategoryButton categoryBtnFirmware;

        /// <summary>
        /// Typed references to the pages stored in categoryPages, used to wire page events and call
        /// page-specific methods.
        /// </summary>
        private MicrophonePage microphonePage;
        private PointingDevicePage pointingDevicePage;
        private ButtonSettingsPage buttonSettingsPage;
        private AdvancedPage advancedPage;
        private FirmwareUpdatePage firmwareUpdatePage;

        /// <summary>
        /// Values index categoryBtns and categoryPages; Count is the array length and loop bound,
        /// not a category. The order is also the top-to-bottom order of buttons in the strip.
        /// </summary>
        public enum CATEGORY_TYPE : int
        {
            Microphone = 0,
            PointingDevice,
            Button,
            Advanced,
            Firmware,
            Count,
        };

        /// <summary>
        /// Category whose page is visible; written only by SetCategory, and AdjustLayout sizes only
        /// this page.
        /// </summary>
        private CATEGORY_TYPE currentCategory = CATEGORY_TYPE.Microphone;

        /// <summary>
        /// Created afresh for each upload or reset; null when no settings-changed notice is
        /// pending.
        /// </summary>
        private System.Windows.Forms.Timer tmSendDeviceSettingChanged;

        /// <summary>
        /// Only the designer part runs here; buttons, pages and toolbar items are built in the Load
        /// handler, so they are null until Load has run.
        /// </summary>
        public DeviceConfigurationTab(Form frmParent)
        {
            InitializeComponent();

            this.frmParent = frmParent;
        }

        /// <summary>
        /// Order matters: the toolbar items are built before the strip is placed at
        /// toolStrip.Bottom, and the buttons and pages must exist before ResetMainTabControl and
        /// SetCategory index them. Layout runs last, once everything exists.
        /// </summary>
        private void DeviceConfigurationTab_Load(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            categoryBgImage = global::RecMicConfigurationTool.Properties.Resources.BG_CategoryBar;

            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.categoryPictureBox);
            this.Controls.Add(this.deviceImage);
            this.Controls.Add(this.motionEvent);
            this.Controls.Add(this.scrollPanel);
            this.scrollPanel.AutoScroll = true;
            // Wired here rather than in InitCategoryPages because deviceImage already exists as a
            // field initializer.
            this.deviceImage.PushedButtonChanged += new DeviceImage.PushedButtonChangedEventHandler(deviceImage_PushedButtonChanged);

            InitToolBarItems();

            // The strip's top becomes the top of the scroll panel too, since AdjustLayout copies
            // it.
            this.categoryPictureBox.Location = new Point(0, this.toolStrip.Bottom);
            InitCategoryButtons();
            InitCategoryPages();
            // Draws nothing if the client area is still empty or the background resource is
            // missing; a later AdjustLayout calls it again.
            ResetCategoryPictureBox();

            // With no current device every category button is shown.
            ResetMainTabControl();
            // SetCategory rather than Button_Click, so toolbar visibility is left as is;
            // Microphone is not Firmware, so the toolbar stays shown.
            this.SetCategory(CATEGORY_TYPE.Microphone);

            this.BackColor = Color.White;
            this.toolStrip.BackColor = Color.White;
            this.scrollPanel.BackColor = Color.White;
            this.advancedPage.BackColor = Color.White;
            this.microphonePage.BackColor = Color.White;
            this.pointingDevicePage.BackColor = Color.White;
            this.buttonSettingsPage.BackColor = Color.White;
            this.firmwareUpdatePage.BackColor = Color.White;
            this.motionEvent.BackColor = Color.White;

            AdjustLayout();

            // In setup mode all three toolbar items start disabled.
            ResetToolBarItemsEnabled();
        }

        /// <summary>
        /// Every resize re-runs the full layout, which also regrows the background strip when the
        /// tab gets taller.
        /// </summary>
        private void DeviceConfigurationTab_Resize(object sender, EventArgs e)
        {
            AdjustLayout();
        }

        /// <summary>
        /// Finds the category by reference search of categoryBtns; a sender not in the array leaves
        /// index at Count and nothing changes. ChangeCategoryIndex also calls this with a made-up
        /// EventArgs. After switching, the toolbar is hidden only for Firmware, and layout is
        /// redone so the newly visible page is sized to the scroll panel.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            int index = 0;
            for (index = 0; index < (int)CATEGORY_TYPE.Count; index++)
            {
                if (sender == this.categoryBtns[index])
                    break;
            }

            if (index >= (int)CATEGORY_TYPE.Count)
                return;

            this.SetCategory((CATEGORY_TYPE)index);

            if (this.currentCategory == CATEGORY_TYPE.Firmware)
            {
                this.toolStrip.Visible = false;
            }
            else
            {
                this.toolStrip.Visible = true;
            }

            AdjustLayout();
        }

        /// <summary>
        /// Copies the pointing-device page's mouse-button mode to the button page: Customize sets
        /// customizeMouseButtons true, any other mode false. The button page then rechecks its mode
        /// and rebuilds its list. The null guard covers events raised before InitCategoryPages has
        /// created the button page.
        /// </summary>
        private void pointingDevicePage_MouseButtonsChanged()
        {
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            if (pointingDevicePage == null || buttonSettingsPage == null)
                return;

            if (pointingDevicePage.MouseButtonsType == PointingDevicePage.MOUSEBUTTONS_TYPE.Customize)
            {
                buttonSettingsPage.customizeMouseButtons = true;
            }
            else
            {
                buttonSettingsPage.customizeMouseButtons = false;
            }

            buttonSettingsPage.CheckButtonMode();
            buttonSettingsPage.ResetButtonSettingListView();
        }

        /// <summary>
        /// A trackball change only rebuilds the button list; unlike the other two relays it does
        /// not call CheckButtonMode.
        /// </summary>
        private void pointingDevicePage_EnableTrackballChanged()
        {
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            if (buttonSettingsPage == null)
                return;

            buttonSettingsPage.ResetButtonSettingListView();
        }

        /// <summary>
        /// Scroll-function changes can affect the button mode, so both the mode check and the list
        /// rebuild run.
        /// </summary>
        private void pointingDevicePage_ScrollFunctionsChanged()
        {
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            if (buttonSettingsPage == null)
                return;

            buttonSettingsPage.CheckButtonMode();
            buttonSettingsPage.ResetButtonSettingListView();
        }

        /// <summary>
        /// Reloads the pointing-device page from the shared editProfile after the button page
        /// changes mode. There is no null check: InitCategoryPages creates the pointing-device page
        /// before it wires this handler.
        /// </summary>
        private void buttonSettingsPage_ButtonModeChanged()
        {
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            pointingDevicePage.ResetRecMic(ref editProfile);
        }

        /// <summary>
        /// A button chosen in the settings list is passed to the device picture.
        /// </summary>
        private void buttonSettingsPage_SelectedButtonChanged(interop.SoltaRel.oaButtonID buttonId)
        {
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            this.deviceImage.NotifyRecMicButtonEvent(buttonId);
        }

        /// <summary>
        /// Reverse of the relay above: a button pushed on the device picture is passed to the
        /// settings list, if the page exists yet.
        /// </summary>
        private void deviceImage_PushedButtonChanged(interop.SoltaRel.oaButtonID buttonId)
        {
            string strMethodName;

            strMethodName = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(String.Format("{0}, buttonId: {1}", strMethodName, buttonId));

            if (this.buttonSettingsPage != null)
                this.buttonSettingsPage.NotifyRecMicButtonEvent(buttonId);
        }

        /// <summary>
        /// Each button gets a localized label, a normal image and a selected image. Its MouseClick
        /// goes to Button_Click, and it is stored at its enum index so Button_Click can map the
        /// sender back to a category. The Advanced button uses the IDS_DC_Category_General label.
        /// </summary>
        private void InitCategoryButtons()
        {
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            this.categoryBtnMicrophone = new CategoryButton(Localize.GetString("IDS_DC_Category_Microphone"), global::RecMicConfigurationTool.Properties.Resources.CB_Microphone, global::RecMicConfigurationTool.Properties.Resources.CB_Microphone_Selected);
            this.categoryBtnMicrophone.MouseClick += new MouseEventHandler(this.Button_Click);
            this.categoryBtns[(int)CATEGORY_TYPE.Microphone] = this.categoryBtnMicrophone;

            this.categoryBtnPointingDevice = new CategoryButton(Localize.GetString("IDS_DC_Category_PointingDevice"), global::RecMicConfigurationTool.Properties.Resources.CB_PointingDevice, global::RecMicConfigurationTool.Properties.Resources.CB_PointingDevice_Selected);
            this.categoryBtnPointingDevice.MouseClick += new MouseEventHandler(this.Button_Click);
            this.categoryBtns[(int)CATEGORY_TYPE.PointingDevice] = this.categoryBtnPointingDevice;

            this.categoryBtnButton = new CategoryButton(Localize.GetString("IDS_DC_Category_Button"), global::RecMicConfigurationTool.Properties.Resources.CB_Button, global::RecMicConfigurationTool.Properties.Resources.CB_Button_Selected);
            this.categoryBtnButton.MouseClick += new MouseEventHandler(this.Button_Click);
            this.categoryBtns[(int)CATEGORY_TYPE.Button] = this.categoryBtnButton;

            this.categoryBtnAdvanced = new CategoryButton(Localize.GetString("IDS_DC_Category_General"), global::RecMicConfigurationTool.Properties.Resources.CB_Advanced, global::RecMicConfigurationTool.Properties.Resources.CB_Advanced_Selected);
            this.categoryBtnAdvanced.MouseClick += new MouseEventHandler(this.Button_Click);
            this.categoryBtns[(int)CATEGORY_TYPE.Advanced] = this.categoryBtnAdvanced;

            this.categoryBtnFirmware = new CategoryButton(Localize.GetString("IDS_DC_Category_Firmware"), global::RecMicConfigurationTool.Properties.Resources.CB_Firmware, global::RecMicConfigurationTool.Properties.Resources.CB_Firmware_Selected);
            this.categoryBtnFirmware.MouseClick += new MouseEventHandler(this.Button_Click);
            this.categoryBtns[(int)CATEGORY_TYPE.Firmware] = categoryBtnFirmware;
        }

        /// <summary>
        /// Pages are created in enum order, so the pointing-device page exists before the button
        /// page's ButtonModeChanged handler can reach it. All pages are stacked at the scroll
        /// panel's origin, and SetCategoryPage decides which is visible.
        /// </summary>
        private void InitCategoryPages()
        {
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            this.microphonePage = new MicrophonePage();
            this.categoryPages[(int)CATEGORY_TYPE.Microphone] = this.microphonePage;

            this.pointingDevicePage = new PointingDevicePage();
            this.categoryPages[(int)CATEGORY_TYPE.PointingDevice] = this.pointingDevicePage;
            this.pointingDevicePage.MouseButtonsChanged += new PointingDevicePage.PointingDevicePage_MouseButtonsChangedEventHandler(pointingDevicePage_MouseButtonsChanged);
            this.pointingDevicePage.EnableTrackballChanged += new PointingDevicePage.EnableTrackballChangedEventHandler(pointingDevicePage_EnableTrackballChanged);
            this.pointingDevicePage.ScrollFunctionsChanged += new PointingDevicePage.ScrollFunctionsChangedEventHandler(pointingDevicePage_ScrollFunctionsChanged);

            this.buttonSettingsPage = new ButtonSettingsPage(frmParent);
            this.categoryPages[(int)CATEGORY_TYPE.Button] = this.buttonSettingsPage;
            this.buttonSettingsPage.ButtonModeChanged += new ButtonSettingsPage.ButtonModeChangedEventHandler(buttonSettingsPage_ButtonModeChanged);
            this.buttonSettingsPage.SelectedButtonChanged += new ButtonSettingsPage.SelectedButtonChangedEventHandler(buttonSettingsPage_SelectedButtonChanged);

            this.advancedPage = new AdvancedPage();
            this.categoryPages[(int)CATEGORY_TYPE.Advanced] = this.advancedPage;

            this.firmwareUpdatePage = new FirmwareUpdatePage(this.frmParent);
            this.categoryPages[(int)CATEGORY_TYPE.Firmware] = this.firmwareUpdatePage;

            for (int index = 0; index < (int)CATEGORY_TYPE.Count; index++)
            {
                this.scrollPanel.Controls.Add(this.categoryPages[index]);
                this.categoryPages[index].Location = new Point(0, 0);
            }
        }

        /// <summary>
        /// Builds the strip's background as one bitmap. Its width is the tile width plus
        /// EXPAND_CATEGORY_WIDTH, and its height is the smallest multiple of the tile height that
        /// is at least the client height. Example: client height 500 and tile height 64 give 8
        /// tiles, 512 pixels tall. Each tile is stretched horizontally to the full width.
        /// </summary>
        private void ResetCategoryPictureBox()
        {
            String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);

            Rectangle clientRectangle = this.ClientRectangle;

            if (clientRectangle.Width <= 0 || clientRectangle.Height <= 0 || this.categoryBgImage == null)
                return;

            this.categoryPictureBox.Width = this.categoryBgImage.Width;
            this.categoryPictureBox.Width += EXPAND_CATEGORY_WIDTH;

            int nHeight = 0;
            while (clientRectangle.Height > nHeight)
            {
                nHeight += this.categoryBgImage.Height;
            }

            this.categoryPictureBox.Height = nHeight;

            // A new bitmap replaces the strip's Image on every call; the Graphics used to draw it
            // is disposed once the tiles are drawn.
            Bitmap bmp = new Bitmap(this.categoryPictureBox.Width, this.categoryPictureBox.Height);
            Graphics gr = Graphics.FromImage(bmp);

            int y = 0;
            for (y = 0; y < this.categoryPictureBox.Height; y += this.categoryBgImage.Height)
            {
                gr.DrawImage(this.categoryBgImage, 0, y, this.categoryPictureBox.Width, this.categoryBgImage.Height);
            }

            gr.Dispose();

            this.categoryPictureBox.Image = bmp;
        }

        /// <summary>
        /// Decides which category buttons are children of the strip, then stacks the shown ones
        /// from the top in enum order. With a device: Button and Advanced always, Microphone when
        /// Generation is at least 2, PointingDevice when mouseAvailable, and Firmware outside setup
        /// mode. Without a device: all five. Contains checks keep repeated calls from adding a
        /// button twice.
        /// </summary>
        private void ResetMainTabControl()
        {
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            bool bEnableMicrophone = false;
            bool bmouseAvailable = false;
            bool benableButtons = false;
            bool benableAdvanced = false;
            bool benableFirmware = false;

            RecMic recMic = RecMicList.GetInstance().CurrentRecMic;
            if (recMic != null)
            {
                benableButtons = true;
                benableAdvanced = true;

                if (2 <= recMic.Generation)
                {
                    bEnableMicrophone = true;
                }

                if (recMic.mouseAvailable)
                {
                    bmouseAvailable = true;
                }

                if (!ApplicationData.GetInstance().isSetupMode)
                {
                    benableFirmware = true;
                }
            }
            else
            {
                bEnableMicrophone = true;
                bmouseAvailable = true;
                benableButtons = true;
                benableAdvanced = true;
                benableFirmware = true;
            }

            if (bEnableMicrophone)
            {
                if (!this.categoryPictureBox.Controls.Contains(this.categoryBtnMicrophone))
                {
                    categoryPictureBox.Controls.Add(this.categoryBtnMicrophone);
                }
            }
            else
            {
                if (this.categoryPictureBox.Controls.Contains(this.categoryBtnMicrophone))
                {
                    this.categoryPictureBox.Controls.Remove(this.categoryBtnMicrophone);
                }
            }

            if (bmouseAvailable)
            {
                if (!this.categoryPictureBox.Controls.Contains(this.categoryBtnPointingDevice))
                {
                    this.categoryPictureBox.Controls.Add(this.categoryBtnPointingDevice);
                }
            }
            else
            {
                if (this.categoryPictureBox.Controls.Contains(this.categoryBtnPointingDevice))
                {
                    this.categoryPictureBox.Controls.Remove(this.categoryBtnPointingDevice);
                }
            }

            if (benableButtons)
            {
                if (!this.categoryPictureBox.Controls.Contains(this.categoryBtnButton))
                {
                    this.categoryPictureBox.Controls.Add(this.categoryBtnButton);
                }
            }
            else
            {
                if (this.categoryPictureBox.Controls.Contains(this.categoryBtnButton))
                {
                    this.categoryPictureBox.Controls.Remove(this.categoryBtnButton);
                }
            }

            if (benableAdvanced)
            {
                if (!this.categoryPictureBox.Controls.Contains(this.categoryBtnAdvanced))
                {
                    this.categoryPictureBox.Controls.Add(this.categoryBtnAdvanced);
                }
            }
            else
            {
                if (this.categoryPictureBox.Controls.Contains(this.categoryBtnAdvanced))
                {
                    this.categoryPictureBox.Controls.Remove(this.categoryBtnAdvanced);
                }
            }
            if (benableFirmware)
            {
                if (!this.categoryPictureBox.Controls.Contains(this.categoryBtnFirmware))
                {
                    this.categoryPictureBox.Controls.Add(this.categoryBtnFirmware);
                }
            }
            else
            {
                if (this.categoryPictureBox.Controls.Contains(this.categoryBtnFirmware))
                {
                    this.categoryPictureBox.Controls.Remove(this.categoryBtnFirmware);
                }
            }

            // The size comes from the Advanced button, which is shown in every case, so every
            // shown button gets the same size. Example: 60-pixel buttons on a generation-1 device
            // without a mouse put Button at y=0, Advanced at 60 and Firmware at 120. Hidden
            // buttons keep stale bounds but are not children.
            Rectangle rButtonBounds = this.categoryBtnAdvanced.Bounds;
            rButtonBounds.Location = new Point(0, 0);

            if (bEnableMicrophone)
            {
                this.categoryBtnMicrophone.Bounds = rButtonBounds;
                rButtonBounds.Y += rButtonBounds.Height;
            }

            if (bmouseAvailable)
            {
                this.categoryBtnPointingDevice.Bounds = rButtonBounds;
                rButtonBounds.Y += rButtonBounds.Height;
            }

            if (benableButtons)
            {
                this.categoryBtnButton.Bounds = rButtonBounds;
                rButtonBounds.Y += rButtonBounds.Height;
            }

            if (benableAdvanced)
            {
                this.categoryBtnAdvanced.Bounds = rButtonBounds;
                rButtonBounds.Y += rButtonBounds.Height;
            }

            if (benableFirmware)
            {
                this.categoryBtnFirmware.Bounds = rButtonBounds;
                rButtonBounds.Y += rButtonBounds.Height;
            }
        }

        /// <summary>
        /// Marks exactly one of the five buttons selected, including buttons not currently in the
        /// strip; needs InitCategoryButtons to have filled every entry.
        /// </summary>
        private void SetCategoryButton(CATEGORY_TYPE type)
        {
            string strMethodName;

            strMethodName = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(String.Format("{0} {1}", strMethodName, type));

            for (int index = 0; index < (int)CATEGORY_TYPE.Count; index++)
            {
                if (index == (int)type)
                {
                    this.categoryBtns[index].SetSelected(true);
                }
                else
                {
                    this.categoryBtns[index].SetSelected(false);
                }
            }
        }

        /// <summary>
        /// Same rule for pages: only the page at the chosen index is visible, so the stacked pages
        /// never overlap on screen.
        /// </summary>
        private void SetCategoryPage(CATEGORY_TYPE type)
        {
            string strMethodName;

            strMethodName = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(String.Format("{0} {1}", strMethodName, type));

            for (int index = 0; index < (int)CATEGORY_TYPE.Count; index++)
            {
                if (index == (int)type)
                {
                    this.categoryPages[index].Visible = true;
                }
                else
                {
                    this.categoryPages[index].Visible = false;
                }
            }
        }

        /// <summary>
        /// Keeps button, page and currentCategory in step; toolbar visibility and layout are left
        /// to the caller.
        /// </summary>
        private void SetCategory(CATEGORY_TYPE type)
        {
            string strMethodName;

            strMethodName = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(String.Format("{0} {1}", strMethodName, type));

            SetCategoryButton(type);
            SetCategoryPage(type);
            this.currentCategory = type;
        }

        /// <summary>
        /// Pins the device picture to the right edge below the toolbar and puts the motion readout
        /// under it. The scroll panel fills the gap between strip and picture. Example: client
        /// 900x600, strip 180 wide, picture 250 wide, toolbar 58 tall gives a panel at x=180, 470
        /// wide and 542 tall. The current page is then fitted to the panel.
        /// </summary>
        private void AdjustLayout()
        {
            Rectangle rClient = ClientRectangle;
            Rectangle rToolStrip = this.toolStrip.Bounds;
            Rectangle rCategoryPictureBox = this.categoryPictureBox.Bounds;
            Rectangle rDeviceImage = this.deviceImage.Bounds;
            Rectangle rMotionEvent = this.motionEvent.Bounds;
            Rectangle rScrollPanel = this.scrollPanel.Bounds;

            if ((rClient.Width <= 0) || (rClient.Height <= 0))
                return;

            // Mono's ScrollableControl throws on a scroll panel of no size, as a tab still narrower
            // than the strip and the device image would give it; the tab's next resize lays it out.
            if ((rClient.Width <= rCategoryPictureBox.Width + rDeviceImage.Width) || (rClient.Height <= rToolStrip.Height))
                return;

            // The background is only regrown, never shrunk; a shorter tab keeps the taller bitmap.
            if (rClient.Height - rToolStrip.Height > this.categoryPictureBox.Height)
            {
                ResetCategoryPictureBox();
            }

            rDeviceImage.Location = new Point(rClient.Right - rDeviceImage.Width, rToolStrip.Bottom);
            this.deviceImage.Bounds = rDeviceImage;

            // Uses the picture's width for x so the readout's left edge lines up with the picture,
            // whatever the readout's own width.
            rMotionEvent.Location = new Point(rClient.Right - rDeviceImage.Width, rDeviceImage.Bottom);
            this.motionEvent.Bounds = rMotionEvent;

            rScrollPanel.Location = new Point(rCategoryPictureBox.Right, rCategoryPictureBox.Top);
            rScrollPanel.Size = new Size(rClient.Width - rCategoryPictureBox.Width - rDeviceImage.Width, rClient.Height - rToolStrip.Height);
            this.scrollPanel.Bounds = rScrollPanel;

            Rectangle rPage;
            switch (this.currentCategory)
            {
                // The button page fills the panel in both directions, so the panel never scrolls
                // for it.
                case CATEGORY_TYPE.Button:
                    rPage = buttonSettingsPage.Bounds;
                    rPage.Location = new Point(0, 0);
                    rPage.Size = new Size(rScrollPanel.Width, rScrollPanel.Height);
                    buttonSettingsPage.Bounds = rPage;
                    break;

                case CATEGORY_TYPE.Microphone:
                case CATEGORY_TYPE.PointingDevice:
                case CATEGORY_TYPE.Advanced:
                    UserControl userControl = null;
                    if (this.currentCategory == CATEGORY_TYPE.Microphone)
                    {
                        userControl = this.microphonePage;
                    }
                    else if (this.currentCategory == CATEGORY_TYPE.PointingDevice)
                    {
                        userControl = this.pointingDevicePage;
                    }
                    else if (this.currentCategory == CATEGORY_TYPE.Advanced)
                    {
                        userControl = this.advancedPage;
                    }

                    // These pages keep their own height and get the panel width minus 20 pixels,
                    // so a tall page makes the panel scroll vertically. The Firmware page has no
                    // case here and keeps its bounds.
                    if (userControl != null)
                    {
                        rPage = userControl.Bounds;
                        rPage.Location = new Point(0, 0);
                        rPage.Size = new Size(rScrollPanel.Width - 20, rPage.Height);
                        userControl.Bounds = rPage;
                    }
                    break;
            }
        }

        /// <summary>
        /// With no current device it only logs, and editProfile keeps its old contents. Otherwise
        /// it copies the device profile and rebuilds the strip. If the current category's button
        /// was just removed, it jumps to the first shown button. Example: a generation-1 device
        /// while Microphone is shown goes to PointingDevice if it has a mouse, else to Button. Then
        /// every page reloads from editProfile; the firmware page does so only outside setup mode.
        /// </summary>
        public void ResetRecMic(Profile profile)
        {
            String strMethodName;

            strMethodName = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strMethodName);

            RecMic recMic = RecMicList.GetInstance().CurrentRecMic;
            if (recMic == null)
            {
                DebugLog.TraceErr(String.Format("{0}, No currentRecMic", strMethodName));
                return;
            }

            this.editProfile.Copy(profile);

            ResetMainTabControl();

            bool bDefaultCategoryChange = false;
            bool bEnableMicrophone = false;
            bool bmouseAvailable = false;

            if (2 <= recMic.Generation)
            {
                bEnableMicrophone = true;
            }

            if (recMic.mouseAvailable)
            {
                bmouseAvailable = true;
            }

            if (!bEnableMicrophone && this.currentCategory == CATEGORY_TYPE.Microphone)
            {
                bDefaultCategoryChange = true;
            }
            if (!bmouseAvailable && this.currentCategory == CATEGORY_TYPE.PointingDevice)
            {
                bDefaultCategoryChange = true;
            }
            if (bDefaultCategoryChange)
            {
                ChangeCategoryIndex(0);
            }

            this.microphonePage.ResetRecMic(ref this.editProfile);
            this.pointingDevicePage.ResetRecMic(ref this.editProfile);
            this.buttonSettingsPage.ResetRecMic(ref this.editProfile);
            this.advancedPage.ResetRecMic(ref this.editProfile);
            if (!ApplicationData.GetInstance().isSetupMode)
            {
                this.firmwareUpdatePage.ResetRecMic();
            }

            this.deviceImage.ResetRecMic();
            this.motionEvent.ResetRecMic();
        }

        /// <summary>
        /// Refreshes the firmware page alone and leaves editProfile and the other pages untouched;
        /// does nothing in setup mode.
        /// </summary>
        public void ResetRecMicFirmwarePageOnly()
        {
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            if (!ApplicationData.GetInstance().isSetupMode)
            {
                this.firmwareUpdatePage.ResetRecMic();
            }
        }

        /// <summary>
        /// Sends a device button event to the picture and to the button page, if that page exists
        /// yet.
        /// </summary>
        public void NotifyRecMicButtonEvent(interop.SoltaRel.oaButtonID buttonId)
        {
            String strMethodName;

            strMethodName = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(String.Format("{0}, buttonId: {1}", strMethodName, buttonId));

            this.deviceImage.NotifyRecMicButtonEvent(buttonId);

            if (this.buttonSettingsPage != null)
            {
                this.buttonSettingsPage.NotifyRecMicButtonEvent(buttonId);
            }
        }

        /// <summary>
        /// The parameter hides the motionEvent field, which is why the call goes through this.;
        /// only the motion readout receives the event.
        /// </summary>
        public void NotifyRecMicMotionEvent(interop.SoltaRel.oaMotionEvent motionEvent)
        {
            String strMethodName;

            strMethodName = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(String.Format("{0}, motionEvent: {1}", strMethodName, motionEvent));

            this.motionEvent.NotifyRecMicMotionEvent(motionEvent);
        }

        /// <summary>
        /// The index counts only buttons shown in the strip, in enum order. Example: with Button,
        /// Advanced and Firmware shown, index 1 skips Microphone and PointingDevice, counts Button
        /// as 0 and stops at Advanced. A negative or too-large index ends the loop at Count and
        /// nothing changes. It selects through Button_Click, so toolbar visibility and layout are
        /// updated too.
        /// </summary>
        public void ChangeCategoryIndex(int nCategoryIndex)
        {
            String strMethodName;

            strMethodName = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(String.Format("{0} {1}", strMethodName, nCategoryIndex));

            int categoryIndex = 0;
            int index = 0;

            for (index = 0; index < (int)CATEGORY_TYPE.Count; index++)
            {
                if (!this.categoryPictureBox.Controls.Contains(this.categoryBtns[index]))
                    continue;

                if (categoryIndex == nCategoryIndex)
                    break;

                categoryIndex++;
            }

            if (index >= (int)CATEGORY_TYPE.Count)
                return;

            CategoryButton button = this.categoryBtns[index];
            if (!this.categoryPictureBox.Controls.Contains(button))
                return;

            Button_Click(button, new EventArgs());
        }

        /// <summary>
        /// Unlike a toolbar click, the Run methods skip ToolItem_Click, so the pointing-device
        /// ApplyEdit step does not run and the items' Enabled state is not consulted.
        /// </summary>
        public void RunDownload()
        {
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            ToolItemDownload_Click(this.toolItemDownload, new EventArgs());
        }

        public void RunUpload()
        {
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            ToolItemUpload_Click(this.toolItemUpload, new EventArgs());
        }

        public void RunReset()
        {
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            ToolItemReset_Click(this.toolItemReset, new EventArgs());
        }

        /// <summary>
        /// Returns whether the selected device may change. True with no current device or when
        /// editProfile equals the device profile. Otherwise it asks Yes/No and returns true only
        /// for Yes; any other dialog result returns false.
        /// </summary>
        public bool EnableRecMicSelectChanged()
        {
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            RecMic recMic = RecMicList.GetInstance().CurrentRecMic;
            if (recMic == null)
                return true;

            if (this.editProfile.Equal(recMic.Profile))
                return true;

            DialogResult dialogResult = MessageForm.Show(frmParent, Localize.GetString("IDS_AppName_Title"),
                                                                    Localize.GetString("IDS_DeviceSelect_Confirm"),
                                                                    MessageBoxButtons.YesNo, MessageBoxIcon.None,
                                                                    MessageBoxDefaultButton.Button1, MessageBoxDefaultButton.Button2);
            if (dialogResult != DialogResult.Yes)
            {
                return false;
            }

            return true;
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer setup: a fixed initial size and font scaling, plus the Load and Resize handlers
        /// that drive everything built at run time.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DeviceConfigurationTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "DeviceConfigurationTab";
            this.Size = new System.Drawing.Size(175, 188);
            this.Load += new System.EventHandler(this.DeviceConfigurationTab_Load);
            this.Resize += new System.EventHandler(this.DeviceConfigurationTab_Resize);
            this.ResumeLayout(false);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; base.Dispose handles the control
            // itself and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region toolbar event handlers

        /// <summary>
        /// Throws away local edits by reloading editProfile from the device. It does nothing when
        /// there are no differences, and otherwise asks first. The four profile pages and the
        /// device picture are reloaded; the firmware page and motion readout are not.
        /// </summary>
        private void ToolItemDownload_Click(object sender, EventArgs e)
        {
            String strMethodName;

            strMethodName = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strMethodName);

            RecMic recMic = RecMicList.GetInstance().CurrentRecMic;
            if (recMic == null)
            {
                DebugLog.TraceErr(String.Format("{0}, No currentRecMic", strMethodName));
                return;
            }

            if (this.editProfile.Equal(recMic.Profile))
                return;

            DialogResult dialogResult = MessageForm.Show(frmParent, Localize.GetString("IDS_AppName_Title"),
                                                                    Localize.GetString("IDS_DC_Download_Confirmation"),
                                                                    MessageBoxButtons.YesNo, MessageBoxIcon.None,
                                                                    MessageBoxDefaultButton.Button1, MessageBoxDefaultButton.Button2);
            if (dialogResult != DialogResult.Yes)
                return;

            this.editProfile.Copy(recMic.Profile);

            this.advancedPage.ResetRecMic(ref this.editProfile);
            this.microphonePage.ResetRecMic(ref this.editProfile);
            this.pointingDevicePage.ResetRecMic(ref this.editProfile);
            this.buttonSettingsPage.ResetRecMic(ref this.editProfile);

            this.deviceImage.ResetRecMic();
        }

        /// <summary>
        /// Writes editProfile to the device. An empty userId is first filled from the device's own,
        /// and the advanced page refreshed to show it; this happens before the comparison, so that
        /// fill alone never counts as a change. With no differences it returns silently without a
        /// success message. A failed save is only logged. On success the delayed notice is armed
        /// before the success dialog is shown.
        /// </summary>
        private void ToolItemUpload_Click(object sender, EventArgs e)
        {
            String strMethodName;

            strMethodName = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strMethodName);

            RecMic recMic = RecMicList.GetInstance().CurrentRecMic;
            if (recMic == null)
            {
                DebugLog.TraceErr(String.Format("{0}, no currentRecMic", strMethodName));
                return;
            }

            if (this.editProfile.idInformation.activeDevice.userId.Length <= 0)
            {
                this.editProfile.idInformation.activeDevice.userId = recMic.Profile.idInformation.activeDevice.userId;

                this.advancedPage.ResetRecMic(ref this.editProfile);
            }

            if (this.editProfile.Equal(recMic.Profile))
                return;

            if (!recMic.Save(this.editProfile))
            {
                DebugLog.TraceErr(String.Format("{0}, failed to save settings", strMethodName));
                return;
            }

            SetDeviceSettingChangedEventTimer();

            MessageForm.Show(frmParent, Localize.GetString("IDS_AppName_Title"),
                                                        Localize.GetString("IDS_DC_Upload_Success"),
                                                        MessageBoxButtons.OK, MessageBoxIcon.Information,
                                                        MessageBoxDefaultButton.Button1, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Asks with a warning icon and no unsaved-changes check, then resets the device.
        /// editProfile and the pages are not reloaded here; only the delayed settings-changed
        /// notice is armed. A failure is only logged.
        /// </summary>
        private void ToolItemReset_Click(object sender, EventArgs e)
        {
            String strMethodName;

            strMethodName = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strMethodName);

            RecMic recMic = RecMicList.GetInstance().CurrentRecMic;
            if (recMic == null)
            {
                DebugLog.TraceErr(String.Format("{0}, no currentRecMic", strMethodName));
                return;
            }

            DialogResult dialogResult = MessageForm.Show(frmParent, Localize.GetString("IDS_AppName_Title"),
                                                                    Localize.GetString("IDS_DC_Reset_Confirmation"),
                                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                                                                    MessageBoxDefaultButton.Button1, MessageBoxDefaultButton.Button2);
            if (dialogResult != DialogResult.Yes)
                return;

            if (!recMic.Reset())
            {
                DebugLog.TraceErr(String.Format("{0}, failed to save settings", strMethodName));
                return;
            }

            SetDeviceSettingChangedEventTimer();
        }

        /// <summary>
        /// Disables and drops the timer so it fires only once, then queues
        /// WM_DEVICE_SETTING_CHANGED to the parent with zero parameters; PostMessage returns
        /// without waiting for the parent to handle it.
        /// </summary>
        private void tmSendDeviceSettingChanged_Tick(object sender, EventArgs e)
        {
            String strMethodName;

            strMethodName = String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(strMethodName);

            if (this.tmSendDeviceSettingChanged != null)
            {
                if (this.tmSendDeviceSettingChanged.Enabled)
                {
                    this.tmSendDeviceSettingChanged.Enabled = false;
                }
                this.tmSendDeviceSettingChanged = null;
            }

            Win32API.PostMessage(frmParent.Handle, (uint)MainForm.WM_DEVICE_SETTING_CHANGED, IntPtr.Zero, IntPtr.Zero);
        }

        #endregion

        #region toolStrip

        /// <summary>
        /// Every toolbar click first calls ApplyEdit on the pointing-device page when that page is
        /// shown, whatever the action. It then dispatches by comparing the sender with each item.
        /// </summary>
        private void ToolItem_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            if (this.currentCategory == CATEGORY_TYPE.PointingDevice)
                this.pointingDevicePage.ApplyEdit();

            if (sender == this.toolItemDownload)
            {
                ToolItemDownload_Click(sender, e);
            }
            else if (sender == this.toolItemUpload)
            {
                ToolItemUpload_Click(sender, e);
            }
            else if (sender == this.toolItemReset)
            {
                ToolItemReset_Click(sender, e);
            }

            return;
        }

        /// <summary>
        /// All three items share one size. The height is 50, and the width is the largest of 100
        /// and each label width plus icon width plus 10. Example: labels 60, 85 and 50 wide with a
        /// 32-pixel icon give 102, 127 and 92, so the width is 127. Every label is measured with
        /// the download item's font. ImageScalingSize is set to the icon's size so the strip does
        /// not scale the icons to its 16x16 default.
        /// </summary>
        private void InitToolBarItems()
        {
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            int buttonHeight = 50;
            int buttonWidth = 100;

            System.Drawing.Image img = global::RecMicConfigurationTool.Properties.Resources.TB_DV_Download;
            toolStrip.ImageScalingSize = new System.Drawing.Size(img.Width, img.Height);

            int width;
            int margin = 10;

            width = Utility.MeasureStringWidth(Localize.GetString("IDS_DC_TB_Download"), this.toolItemDownload.Font);
            width += img.Width;
            width += margin;
            if (buttonWidth < width)
                buttonWidth = width;

            width = Utility.MeasureStringWidth(Localize.GetString("IDS_DC_TB_Upload"), this.toolItemDownload.Font);
            width += img.Width;
            width += margin;
            if (buttonWidth < width)
                buttonWidth = width;

            width = Utility.MeasureStringWidth(Localize.GetString("IDS_DC_TB_Reset"), this.toolItemDownload.Font);
            width += img.Width;
            width += margin;
            if (buttonWidth < width)
                buttonWidth = width;

            // Download
            this.toolItemDownload.AutoSize = false;
            this.toolItemDownload.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
            this.toolItemDownload.Image = global::RecMicConfigurationTool.Properties.Resources.TB_DV_Download;
            this.toolItemDownload.Text = Localize.GetString("IDS_DC_TB_Download");
            this.toolItemDownload.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.toolItemDownload.ToolTipText = Localize.GetString("IDS_Tooltip_Download_Title");
            this.toolItemDownload.Click += new System.EventHandler(this.ToolItem_Click);
            this.toolStrip.Items.Add(this.toolItemDownload);


            // Upload
            this.toolItemUpload.AutoSize = false;
            this.toolItemUpload.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
            this.toolItemUpload.Image = global::RecMicConfigurationTool.Properties.Resources.TB_DV_Upload;
            this.toolItemUpload.Text = Localize.GetString("IDS_DC_TB_Upload");
            this.toolItemUpload.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.toolItemUpload.ToolTipText = Localize.GetString("IDS_Tooltip_Upload_Title");
            this.toolItemUpload.Click += new System.EventHandler(this.ToolItem_Click);
            this.toolStrip.Items.Add(this.toolItemUpload);

            // Reset
            this.toolItemReset.AutoSize = false;
            this.toolItemReset.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
            this.toolItemReset.Image = global::RecMicConfigurationTool.Properties.Resources.TB_DV_Reset;
            this.toolItemReset.Text = Localize.GetString("IDS_DC_TB_Reset");
            this.toolItemReset.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.toolItemReset.ToolTipText = Localize.GetString("IDS_Tooltip_Reset_Title");
            this.toolItemReset.Click += new System.EventHandler(this.ToolItem_Click);
            this.toolStrip.Items.Add(this.toolItemReset);
        }

        /// <summary>
        /// Setup mode disables all three actions; otherwise all are enabled. Only the Load handler
        /// calls this.
        /// </summary>
        private void ResetToolBarItemsEnabled()
        {
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            bool bEnableDownload = true;
            bool bEnableUpload = true;
            bool bEnableReset = true;

            if (ApplicationData.GetInstance().isSetupMode)
            {
                bEnableDownload = false;
                bEnableUpload = false;
                bEnableReset = false;
            }

            this.toolItemDownload.Enabled = bEnableDownload;
            this.toolItemUpload.Enabled = bEnableUpload;
            this.toolItemReset.Enabled = bEnableReset;
        }

        /// <summary>
        /// Restarts the delay: any pending timer is disabled and dropped first. Several uploads or
        /// resets within two seconds therefore give one message, 2000 ms after the last.
        /// </summary>
        private void SetDeviceSettingChangedEventTimer()
        {
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            if (this.tmSendDeviceSettingChanged != null)
            {
                if (this.tmSendDeviceSettingChanged.Enabled)
                {
                    this.tmSendDeviceSettingChanged.Enabled = false;
                }
                this.tmSendDeviceSettingChanged = null;
            }

            this.tmSendDeviceSettingChanged = new System.Windows.Forms.Timer();
            this.tmSendDeviceSettingChanged.Enabled = true;
            this.tmSendDeviceSettingChanged.Interval = 2000;
            this.tmSendDeviceSettingChanged.Tick += new System.EventHandler(this.tmSendDeviceSettingChanged_Tick);
        }

        #endregion

    }
}
