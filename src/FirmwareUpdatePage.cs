/*
 * Shows the current device's firmware version and lets the user import a firmware file of the
 * device's generation. The imported version appears as the target, and the update button is
 * enabled only while that target text is non-empty. Both the update and the online download are
 * handed to the parent form as posted window messages, so the work happens in the parent's message
 * handling. The download link and its icon appear only when FirmwareDownloader reports newer
 * firmware. The public ResetRecMic re-reads the current device and refreshes every field.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    public class FirmwareUpdatePage : UserControl
    {
        /// <summary>
        /// Custom window message numbers posted to the parent form's handle; the page does nothing
        /// further after posting them.
        /// </summary>
        private const uint WmUpdateFirmware = 1130;
        private const uint WmDownloadFirmware = 1138;

        /// <summary>
        /// Owner of the message boxes and target of the posted messages; the click handlers read
        /// its Handle, so it must be a live form by then.
        /// </summary>
        private Form frmParent;

        private IContainer components;
        private Label lblCurrentVersion;
        private TextBox txtCurrentVersion;
        private Button btnImport;
        private TextBox txtTargetVersion;
        private Label lblTargetVersion;
        private Label lblMessage;
        private Button btnUpdateFirmware;
        private LinkLabel lnkFwDownload;
        private PictureBox pctIcon;
        private RichTextBox rchProcesure;

        /// <summary>
        /// Prefix used in every trace string as "(class:method)".
        /// </summary>
        private static readonly String className = "FirmwareUpdatePage";

        public FirmwareUpdatePage(Form frmParent)
        {
            InitializeComponent();
            this.frmParent = frmParent;
        }

        private void FirmwareUpdatePage_Load(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            // The procedure box is cleared and given formatting at the insertion point (no bullet,
            // hanging indent of 13 pixels for wrapped lines) before LocalizeStrings fills its
            // text.
            rchProcesure.LanguageOption = RichTextBoxLanguageOptions.UIFonts;
            rchProcesure.Clear();
            rchProcesure.SelectionBullet = false;
            rchProcesure.SelectionIndent = 0;
            rchProcesure.SelectionHangingIndent = 13;
            // LocalizeStrings must run before AdjustLayout, because the layout measures the
            // localized text.
            LocalizeStrings();
            AdjustLayout();
            // The version boxes are disabled so the user can read the versions but not edit them.
            txtCurrentVersion.Enabled = false;
            txtTargetVersion.Enabled = false;
            pctIcon.Image = Properties.Resources.FW_Information;
            ResetDownloadLinkLabel();
        }

        private void FirmwareUpdatePage_VisibleChanged(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            // Link visibility is re-evaluated each time the page is shown or hidden, so it follows
            // the downloader's current answer.
            ResetDownloadLinkLabel();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            string methodInfo = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(methodInfo);
            RecMic currentRecMic = RecMicList.GetInstance().CurrentRecMic;
            if (currentRecMic == null)
            {
                DebugLog.TraceErr(string.Format("{0}, no currentRecMic", methodInfo));
                return;
            }
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = RCTUtility.GetOpenFileDialogFilter(Localize.GetString("IDS_DC_ImportFirmware_FileType"));
            dialog.Multiselect = false;
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string fileName = dialog.FileName;
            int generation = FirmwareDownloader.GetInstance().GetGeneration(fileName);
            // && binds tighter than ||, so a file is rejected when its generation is neither 1 nor
            // 2, or when it differs from the device's; for example, a generation 2 file for a
            // generation 1 device fails the second test.
            if (generation != 1 && generation != 2 || generation != currentRecMic.Generation)
            {
                MessageForm.Show(frmParent, Localize.GetString("IDS_AppName_Title"), Localize.GetString("IDS_DC_ImportFirmware_ErrMsg"), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxDefaultButton.Button1);
                return;
            }
            // Confirmation is asked only when firmware of this generation was already imported;
            // the default button is Button2, and any answer but Yes keeps the existing import.
            if (FirmwareDownloader.GetInstance().IsImportedFirmware(generation) && MessageForm.Show(frmParent, Localize.GetString("IDS_AppName_Title"), Localize.GetString("IDS_DC_ImportFirmware_Confirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }
            if (!FirmwareDownloader.GetInstance().Import(fileName))
            {
                DebugLog.TraceErr(string.Format("{0} Failed to import", methodInfo));
                return;
            }
            // After a successful import the target text is reloaded, and the update button follows
            // from it.
            ResetTargetVersion();
            ResetUpdateButtonState();
        }

        private void btnUpdateFirmware_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            // The update asks for confirmation with custom Update/Cancel captions, with Cancel as
            // the default button.
            if (MessageForm.Show(frmParent, Localize.GetString("IDS_AppName_Title"), Localize.GetString("IDS_DC_UpdateFirmware_Confirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxDefaultButton.Button2, Localize.GetString("IDS_DC_UpdateFirmware_Update"), Localize.GetString("IDS_Button_Cancel"), string.Empty) != DialogResult.Yes)
            {
                return;
            }
            // PostMessage queues the request and returns at once, so the page does not wait for
            // the update.
            Win32API.PostMessage(frmParent.Handle, WmUpdateFirmware, IntPtr.Zero, IntPtr.Zero);
        }

        private void lnkFwDownload_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            FirmDownloadConfirmation confirmation = new FirmDownloadConfirmation();
            // A form shown with ShowDialog is not disposed on close, so it is disposed on both
            // paths.
            if (confirmation.ShowDialog() != DialogResult.Yes)
            {
                confirmation.Dispose();
                return;
            }
            confirmation.Dispose();
            Win32API.PostMessage(frmParent.Handle, WmDownloadFirmware, IntPtr.Zero, IntPtr.Zero);
        }

        private void LocalizeStrings()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            lblMessage.Text = Localize.GetString("IDS_DC_Firm_Message");
            rchProcesure.Text = Localize.GetString("IDS_DC_Firm_UpdateProcedure");
            lblCurrentVersion.Text = Localize.GetString("IDS_DC_Firm_CurrentVersion");
            btnImport.Text = Localize.GetString("IDS_DC_Firm_Import");
            lblTargetVersion.Text = Localize.GetString("IDS_DC_Firm_TargetVersion");
            btnUpdateFirmware.Text = Localize.GetString("IDS_DC_Firm_Update");
            lnkFwDownload.Text = Localize.GetString("IDS_DC_Firm_Download_Link");
        }

        private void AdjustLayout()
        {
            string methodInfo = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(methodInfo);
            // The graphics object measures the localized text; if it cannot be created, the
            // designer layout is kept.
            Graphics graphics = CreateGraphics();
            if (graphics == null)
            {
                DebugLog.TraceErr(string.Format("{0}, CreateGraphics error", methodInfo));
                return;
            }
            Size clientSize = ClientSize;
            // Text wraps at the client width minus 40; at the designer width of 417 that is 377
            // pixels.
            SizeF messageSize = graphics.MeasureString(lblMessage.Text, lblMessage.Font, clientSize.Width - 40);
            SizeF procedureSize = graphics.MeasureString(rchProcesure.Text, rchProcesure.Font, clientSize.Width - 40);
            lblMessage.Height = (int)Math.Ceiling(messageSize.Height);
            lblMessage.Width = (int)Math.Ceiling(messageSize.Width);
            rchProcesure.Height = (int)Math.Ceiling(procedureSize.Height);
            rchProcesure.Width = (int)Math.Ceiling(procedureSize.Width);
            // The procedure box sits directly under the resized message label.
            rchProcesure.Top = lblMessage.Top + lblMessage.Height;
            graphics.Dispose();
            // The shift places the version rows 15 pixels below the procedure box; if that box
            // ends at 126, offset = 126 + 15 - 152 = -11, and each row moves up 11 pixels.
            int offset = rchProcesure.Bottom + 15 - txtCurrentVersion.Top;
            lblCurrentVersion.Top += offset;
            lblTargetVersion.Top += offset;
            txtCurrentVersion.Top += offset;
            txtTargetVersion.Top += offset;
            btnImport.Top += offset;
            btnUpdateFirmware.Top += offset;
        }

        private void ResetTargetVersion()
        {
            string methodInfo = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            RecMic currentRecMic = RecMicList.GetInstance().CurrentRecMic;
            if (currentRecMic == null)
            {
                DebugLog.TraceErr(string.Format("{0}, no currentRecMic", methodInfo));
                return;
            }
            // ResetUpdateButtonState decides the button state from this text alone.
            txtTargetVersion.Text = FirmwareDownloader.GetInstance().GetImportedFirmwareVersionString(currentRecMic.Generation);
        }

        private void ResetUpdateButtonState()
        {
            bool enabled = false;
            // The button is enabled exactly when the target text is non-empty, and the property is
            // written only when its value changes.
            if (txtTargetVersion.Text.Length > 0)
            {
                enabled = true;
            }
            if (btnUpdateFirmware.Enabled != enabled)
            {
                btnUpdateFirmware.Enabled = enabled;
            }
        }

        private void ResetDownloadLinkLabel()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            bool visible = false;
            // The icon and the link always share one visibility.
            if (FirmwareDownloader.GetInstance().IsNewerFirmUp())
            {
                visible = true;
            }
            pctIcon.Visible = visible;
            lnkFwDownload.Visible = visible;
        }

        /// <summary>
        /// With no current device, the method returns and every field keeps its old value.
        /// </summary>
        public void ResetRecMic()
        {
            string methodInfo = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(methodInfo);
            RecMic currentRecMic = RecMicList.GetInstance().CurrentRecMic;
            if (currentRecMic == null)
            {
                DebugLog.TraceErr(string.Format("{0}, no currentRecMic", methodInfo));
                return;
            }
            txtCurrentVersion.Text = currentRecMic.FirmwareVersionString;
            ResetTargetVersion();
            ResetUpdateButtonState();
            ResetDownloadLinkLabel();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer placeholder texts are replaced by LocalizeStrings on Load, and the vertical
        /// positions are reworked by AdjustLayout.
        /// </summary>
        private void InitializeComponent()
        {
            lblCurrentVersion = new Label();
            txtCurrentVersion = new TextBox();
            btnImport = new Button();
            txtTargetVersion = new TextBox();
            lblTargetVersion = new Label();
            lblMessage = new Label();
            btnUpdateFirmware = new Button();
            lnkFwDownload = new LinkLabel();
            pctIcon = new PictureBox();
            rchProcesure = new RichTextBox();
            ((ISupportInitialize)pctIcon).BeginInit();
            SuspendLayout();
            // 
            // lblCurrentVersion
            // 
            lblCurrentVersion.AutoSize = true;
            lblCurrentVersion.Location = new Point(27, 155);
            lblCurrentVersion.Name = "lblCurrentVersion";
            lblCurrentVersion.Size = new Size(38, 15);
            lblCurrentVersion.TabIndex = 0;
            lblCurrentVersion.Text = "label1";
            // 
            // txtCurrentVersion
            // 
            txtCurrentVersion.Location = new Point(150, 152);
            txtCurrentVersion.Name = "txtCurrentVersion";
            txtCurrentVersion.Size = new Size(100, 23);
            txtCurrentVersion.TabIndex = 1;
            // 
            // btnImport
            // 
            btnImport.Location = new Point(261, 151);
            btnImport.Name = "btnImport";
            btnImport.Size = new Size(114, 26);
            btnImport.TabIndex = 2;
            btnImport.Text = "button1";
            btnImport.UseVisualStyleBackColor = true;
            btnImport.Click += new EventHandler(btnImport_Click);
            // 
            // txtTargetVersion
            // 
            txtTargetVersion.Location = new Point(150, 184);
            txtTargetVersion.Name = "txtTargetVersion";
            txtTargetVersion.Size = new Size(100, 23);
            txtTargetVersion.TabIndex = 4;
            // 
            // lblTargetVersion
            // 
            lblTargetVersion.AutoSize = true;
            lblTargetVersion.Location = new Point(27, 187);
            lblTargetVersion.Name = "lblTargetVersion";
            lblTargetVersion.Size = new Size(38, 15);
            lblTargetVersion.TabIndex = 3;
            lblTargetVersion.Text = "label2";
            // 
            // lblMessage
            // 
            lblMessage.Location = new Point(27, 27);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(360, 15);
            lblMessage.TabIndex = 5;
            lblMessage.Text = "label3";
            // 
            // btnUpdateFirmware
            // 
            btnUpdateFirmware.Location = new Point(261, 182);
            btnUpdateFirmware.Name = "btnUpdateFirmware";
            btnUpdateFirmware.Size = new Size(114, 26);
            btnUpdateFirmware.TabIndex = 6;
            btnUpdateFirmware.Text = "button2";
            btnUpdateFirmware.UseVisualStyleBackColor = true;
            btnUpdateFirmware.Click += new EventHandler(btnUpdateFirmware_Click);
            // 
            // lnkFwDownload
            // 
            lnkFwDownload.AutoSize = true;
            lnkFwDownload.Location = new Point(58, 446);
            lnkFwDownload.Name = "lnkFwDownload";
            lnkFwDownload.Size = new Size(60, 15);
            lnkFwDownload.TabIndex = 7;
            lnkFwDownload.TabStop = true;
            lnkFwDownload.Text = "linkLabel1";
            lnkFwDownload.Click += new EventHandler(lnkFwDownload_Click);
            // 
            // pctIcon
            // 
            pctIcon.Location = new Point(31, 445);
            pctIcon.Name = "pctIcon";
            pctIcon.Size = new Size(16, 16);
            pctIcon.TabIndex = 8;
            pctIcon.TabStop = false;
            // 
            // rchProcesure
            // 
            rchProcesure.BorderStyle = BorderStyle.None;
            rchProcesure.Location = new Point(30, 53);
            rchProcesure.Name = "rchProcesure";
            rchProcesure.Size = new Size(357, 73);
            rchProcesure.TabIndex = 9;
            rchProcesure.Text = "";
            // 
            // FirmwareUpdatePage
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(rchProcesure);
            Controls.Add(pctIcon);
            Controls.Add(lnkFwDownload);
            Controls.Add(btnUpdateFirmware);
            Controls.Add(lblMessage);
            Controls.Add(txtTargetVersion);
            Controls.Add(lblTargetVersion);
            Controls.Add(btnImport);
            Controls.Add(txtCurrentVersion);
            Controls.Add(lblCurrentVersion);
            Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Margin = new Padding(3, 4, 3, 4);
            Name = "FirmwareUpdatePage";
            Size = new Size(417, 487);
            Load += new EventHandler(FirmwareUpdatePage_Load);
            VisibleChanged += new EventHandler(FirmwareUpdatePage_VisibleChanged);
            ((ISupportInitialize)pctIcon).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
