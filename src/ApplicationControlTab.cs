/*
 * Shows, for the current device and the selected target application's template, which commands
 * each device button and motion event runs, in two two-column list views, and lets the user edit
 * them through modal forms. Load builds the toolbar, device image, motion panel, lists, overlay
 * "..." edit buttons and template buttons, then ResetRecMic fills everything from the current
 * RecMic and lays it out. A row in the button list is an index into lstDisplayButtonInfo, and a
 * row in the motion list is an index into RecMicConstant's motion event list, so both must stay in
 * the same order as the items. The ignore flag guards programmatic column-width changes from the
 * width handlers, and notify stops a selection made on behalf of the device image from being sent
 * back to it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using interop.SoltaRel;

namespace RecMicConfigurationTool
{
    public partial class ApplicationControlTab : UserControl
    {
        /// <summary>
        /// Prefix used in every log line as "(className:Method)".
        /// </summary>
        private static readonly string className = "ApplicationControlTab";
        /// <summary>
        /// Owner form passed to every modal form and message box this control opens.
        /// </summary>
        private Form frmParent;
        /// <summary>
        /// Set true around each programmatic column-width write, so the Changing/Changed handlers
        /// return at once instead of re-entering or saving widths to the preference.
        /// </summary>
        private bool ignore;
        /// <summary>
        /// Space left to the right of the command column: column 1 is sized to list width minus
        /// column 0 minus this value.
        /// </summary>
        private readonly int MARGIN_COLUMN_WIDTH = 30;
        /// <summary>
        /// Lower bound for both columns; the width handlers push either column back to this value
        /// when it is dragged below it.
        /// </summary>
        private readonly int MINIMUM_COLUMN_WIDTH = 30;
        /// <summary>
        /// Width of the "..." edit button, which covers the right end of the selected command cell.
        /// </summary>
        private readonly int EDITCOMMANDBUTTON_WIDTH = 30;
        /// <summary>
        /// Created here but only added to Controls in ApplicationControlTab_Load; AdjustLayout
        /// reads its bounds to place everything below it.
        /// </summary>
        private ToolStrip toolStrip = new ToolStrip();
        /// <summary>
        /// Device picture; its PushedButtonChanged event selects the matching button row, and it
        /// receives the button id when a row is selected.
        /// </summary>
        private DeviceImage deviceImage = new DeviceImage();
        private MotionEvent motionEvent = new MotionEvent();
        /// <summary>
        /// Template button and the drop-down button beside it are placed on this control, not
        /// inside grpTemplate, at fixed coordinates set in InitTemplateButton.
        /// </summary>
        private Button templateButton = new Button();
        private Button templateDropDownButton = new Button();
        /// <summary>
        /// Overlay edit buttons; each is shown by its list's MouseUp over the selected command cell
        /// and hidden on resize, scroll, column drag or empty selection.
        /// </summary>
        private Button btnEditButtonEventCmd = new Button();
        private Button btnEditMotionEventCmd = new Button();
        /// <summary>
        /// One row of the button list: type carries an oaButtonWheelType value as int, and id,
        /// shift and ctrl together pick the profile entry through GetApplicationControlButton and
        /// EditCommandForm.
        /// </summary>
        private class DisplayButtonInfo
        {
            public int type;
            public oaButtonID id;
            public bool shift;
            public bool ctrl;
        }
        /// <summary>
        /// Parallel to lvButtonEventCommandList.Items: entry i describes row i. Rebuilt by
        /// ResetDisplayButtonInfoList as plain, then Shift, then Ctrl rows.
        /// </summary>
        private List<DisplayButtonInfo> lstDisplayButtonInfo = new List<DisplayButtonInfo>();
        /// <summary>
        /// When false, command texts are blanked, the edit buttons are never shown, and the toolbar
        /// and template buttons are disabled. Set by ResetRecMic from the device's button mode.
        /// </summary>
        private bool isEventMode = true;
        /// <summary>
        /// Cleared while the button list selection is being set from a device event, so
        /// lvButtonEventCommandList_SelectedIndexChanged does not forward it to deviceImage.
        /// </summary>
        private bool notify = true;   // off: notify button event from other controls
        /// <summary>
        /// Toolbar items; ToolItem_Click tells them apart by reference, and RunAdd/RunDelete pass
        /// them as sender.
        /// </summary>
        private ToolStripButton toolItemAdd = new ToolStripButton();
        private ToolStripButton toolItemDelete = new ToolStripButton();
        private ToolStripButton toolItemProperties = new ToolStripButton();

        /// <summary>
        /// Only stores the owner form; all other setup waits for Load, because it needs the
        /// designer controls to be parented and sized.
        /// </summary>
        public ApplicationControlTab(Form frmParent)
        {
            this.InitializeComponent();

            this.frmParent = frmParent;
        }

        /// <summary>
        /// Builds the rest of the control on first display. Controls are added and the toolbar
        /// built first because later steps and AdjustLayout depend on their sizes; the list
        /// initialisers must run before the edit buttons, which take the lists' parent, and before
        /// ResetRecMic, which fills rows into the columns they create.
        /// </summary>
        private void ApplicationControlTab_Load(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")"));

            // ローカライズしておく必要があるもの
            grpTemplate.Text = Localize.GetString("IDS_AC_Template_Group");

            // Added before the other controls so AdjustLayout can place the device image and group
            // box below the toolbar's bounds.
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.deviceImage);
            this.Controls.Add(this.motionEvent);
            // A button pushed on the picture selects that button's row in the list.
            this.deviceImage.PushedButtonChanged += deviceImage_PushedButtonChanged;

            // レイアウトに影響する処理は最初に行う

            // ツールバーアイテム設定
            this.InitToolBarItems();

            // コマンドリスト初期化
            InitButtonEventCommandListView();

            // モーションコマンドリスト初期化
            InitMotionEventCommandListView();

            // リストビュー上のボタンイベントコマンド編集ボタン
            InitButtonEventCommandEditButton();

            // リストビュー上のモーションコマンド編集ボタン
            InitMotionEventCommandEditButton();

            // テンプレート切替ボタンイベント設定
            this.InitTemplateButton();

            // White background for the control and the toolbar alike.
            this.BackColor = System.Drawing.Color.White;
            this.toolStrip.BackColor = System.Drawing.Color.White;

            // ツールバーアイテムの状態初期化
            this.ResetToolBarItemsEnabled();

            // The tab loads on first display, after ResetRecMic ran without its columns and motion
            // rows: fill and lay them out now.
            this.ResetRecMic();
        }

        /// <summary>
        /// The edit buttons' positions were computed from cell bounds at click time, so they are
        /// hidden before re-layout rather than left at stale coordinates.
        /// </summary>
        private void ApplicationControlTab_Resize(object sender, EventArgs e)
        {
            this.btnEditButtonEventCmd.Visible = false;
            this.btnEditMotionEventCmd.Visible = false;
            this.AdjustLayout();
        }

        // ボタンカラム, コマンド編集ボタン表示制御
        private void lvButtonEventCommandList_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            // Programmatic width changes made by this class pass through untouched.
            if (this.ignore)
            {
                return;
            }
            // Only the first column may be dragged; every other column is pinned below.
            if (e.ColumnIndex == 0)
            {
                // ThisColumn < MinWidth
                if (lvButtonEventCommandList.Columns[0].Width < MINIMUM_COLUMN_WIDTH)
                {
                    e.NewWidth = MINIMUM_COLUMN_WIDTH;
                    e.Cancel = true;
                    return;
                }

                // NextColumn < MinWidth
                if (lvButtonEventCommandList.Columns[1].Width < MINIMUM_COLUMN_WIDTH)
                {
                    int newWidth = lvButtonEventCommandList.Width;
                    newWidth -= MINIMUM_COLUMN_WIDTH;
                    newWidth -= MARGIN_COLUMN_WIDTH;
                    e.NewWidth = newWidth;
                    e.Cancel = true;
                    return;
                }

                // The edit button sits on the command column, whose width is about to change.
                btnEditButtonEventCmd.Visible = false;

                // Adjust NextColumn
                int size = lvButtonEventCommandList.Width;
                size -= lvButtonEventCommandList.Columns[0].Width;
                size -= MARGIN_COLUMN_WIDTH;

                // ignore keeps this write from re-entering the width handlers.
                this.ignore = true;
                lvButtonEventCommandList.Columns[1].Width = size;
                this.ignore = false;
            }
            else
            {
                // Any other column keeps its present width and the drag is cancelled.
                e.NewWidth = lvButtonEventCommandList.Columns[e.ColumnIndex].Width;
                e.Cancel = true;
            }
        }

        // ボタンカラム, コマンド編集ボタン表示制御
        private void lvButtonEventCommandList_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            string funcName = "(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")";
            DebugLog.TraceDbg(string.Format("{0}, index: {1}", funcName, e.ColumnIndex));

            // Columns[1] is read below, so nothing is done until both columns exist or while a
            // programmatic write is under way.
            if (lvButtonEventCommandList.Columns.Count < 2 || this.ignore)
            {
                return;
            }

            // Check Padding
            if (lvButtonEventCommandList.Columns[1].Width < this.MINIMUM_COLUMN_WIDTH)
            {
                this.ignore = true;
                lvButtonEventCommandList.Columns[1].Width = this.MINIMUM_COLUMN_WIDTH;
                this.ignore = false;
                return;
            }

            // Save applicationControlTab
            PreferenceApplicationControlTab tab = ApplicationData.GetInstance().preference.applicationControlTab;
            // Stored widths are read back by InitButtonEventCommandListView, which uses them only
            // when both are positive.
            tab.buttonListColumnWidth.button = lvButtonEventCommandList.Columns[0].Width;
            tab.buttonListColumnWidth.command = lvButtonEventCommandList.Columns[1].Width;
        }

        // モーションカラム, コマンド編集ボタン表示制御
        private void lvMotionEventCommandList_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            if (this.ignore)
            {
                return;
            }
            if (e.ColumnIndex == 0)
            {
                // ThisColumn < MinWidth
                if (lvMotionEventCommandList.Columns[0].Width < MINIMUM_COLUMN_WIDTH)
                {
                    e.NewWidth = MINIMUM_COLUMN_WIDTH;
                    e.Cancel = true;
                    return;
                }

                // NextColumn < MinWidth
                if (lvMotionEventCommandList.Columns[1].Width < MINIMUM_COLUMN_WIDTH)
                {
                    int newWidth = lvMotionEventCommandList.Width;
                    newWidth -= MINIMUM_COLUMN_WIDTH;
                    newWidth -= MARGIN_COLUMN_WIDTH;
                    e.NewWidth = newWidth;
                    e.Cancel = true;
                    return;
                }

                btnEditMotionEventCmd.Visible = false;

                // Adjust NextColumn
                int size = lvMotionEventCommandList.Width;
                size -= lvMotionEventCommandList.Columns[0].Width;
                size -= MARGIN_COLUMN_WIDTH;

                this.ignore = true;
                lvMotionEventCommandList.Columns[1].Width = size;
                this.ignore = false;
            }
            else
            {
                e.NewWidth = lvMotionEventCommandList.Columns[e.ColumnIndex].Width;
                e.Cancel = true;
            }
        }

        // モーションカラム, コマンド編集ボタン表示制御
        private void lvMotionEventCommandList_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            string funcName = "(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")";
            DebugLog.TraceDbg(string.Format("{0}, index: {1}", funcName, e.ColumnIndex));

            if (lvMotionEventCommandList.Columns.Count < 2 || this.ignore)
            {
                return;
            }

            // Check Padding
            if (lvMotionEventCommandList.Columns[1].Width < this.MINIMUM_COLUMN_WIDTH)
            {
                this.ignore = true;
                lvMotionEventCommandList.Columns[1].Width = this.MINIMUM_COLUMN_WIDTH;
                this.ignore = false;
                return;
            }

            // Save applicationControlTab
            PreferenceApplicationControlTab tab = ApplicationData.GetInstance().preference.applicationControlTab;
            tab.motionListColumnWidth.motion = lvMotionEventCommandList.Columns[0].Width;
            tab.motionListColumnWidth.command = lvMotionEventCommandList.Columns[1].Width;
        }

        /// <summary>
        /// An empty selection hides the edit button; a selected row, when not driven from a device
        /// event, sends that row's button id to the device image.
        /// </summary>
        private void lvButtonEventCommandList_SelectedIndexChanged(object sender, EventArgs e)
        {
            string funcName = "(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")";
            DebugLog.TraceDbg(string.Format("{0}, count: {1}", funcName, lvButtonEventCommandList.SelectedItems.Count));

            if (lvButtonEventCommandList.SelectedItems.Count <= 0)
            {
                btnEditButtonEventCmd.Visible = false;
                return;
            }
            if (notify)
            {
                int row;
                // MultiSelect is off in InitButtonEventCommandListView, so there is at most one
                // selected index.
                row = lvButtonEventCommandList.SelectedIndices[0];
                // Rows and lstDisplayButtonInfo are rebuilt together, but an index past the list's
                // end is logged and ignored instead of indexing out of range.
                if (row >= this.lstDisplayButtonInfo.Count)
                {
                    DebugLog.TraceErr(string.Format("{0}, Invalid index: {1}", funcName, row));
                    return;
                }
                DisplayButtonInfo dbi = this.lstDisplayButtonInfo[row];
                // Shift and Ctrl rows carry the same id as the plain row, so all three highlight
                // the same button on the picture.
                deviceImage.NotifyRecMicButtonEvent(dbi.id);
            }
        }

        /// <summary>
        /// The motion list only hides its edit button on an empty selection; selection is not
        /// forwarded anywhere.
        /// </summary>
        private void lvMotionEventCommandList_SelectedIndexChanged(object sender, EventArgs e)
        {
            string funcName = "(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")";
            DebugLog.TraceDbg(string.Format("{0}, count: {1}", funcName, lvMotionEventCommandList.SelectedItems.Count));

            if (lvMotionEventCommandList.SelectedItems.Count <= 0)
            {
                btnEditMotionEventCmd.Visible = false;
                return;
            }
        }

        /// <summary>
        /// Shows the "..." button when the selected row's command cell is clicked. It returns early
        /// when the button is already shown, nothing is selected, the device is not in event mode,
        /// or the click lies outside the command cell.
        /// </summary>
        private void lvButtonEventCommandList_MouseUp(object sender, MouseEventArgs e)
        {
            string funcName = "(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")";
            DebugLog.TraceDbg(string.Format("{0}, ({1},{2})", funcName, e.X, e.Y));

            if (this.btnEditButtonEventCmd.Visible)
            {
                return;
            }
            if (lvButtonEventCommandList.SelectedItems.Count <= 0)
            {
                return;
            }
            if (!this.isEventMode)
            {
                return;
            }
            int row = this.lvButtonEventCommandList.SelectedIndices[0];
            // SubItems[1] is the command cell; its Bounds are in the list's client coordinates,
            // like e.Location.
            Rectangle rect = this.lvButtonEventCommandList.Items[row].SubItems[1].Bounds;
            if (!rect.Contains(e.Location))
            {
                return;
            }

            // The button covers the cell's right 30 px: a cell at X=120 with width 205 gives a
            // button at X=295, 30 px wide, raised one pixel.
            rect.X += rect.Width - EDITCOMMANDBUTTON_WIDTH;
            rect.Width = EDITCOMMANDBUTTON_WIDTH;
            rect.Y -= 1;
            // The button's parent is the list's parent, so the cell rectangle is shifted by the
            // list's location into that parent's coordinates.
            rect.Offset(this.lvButtonEventCommandList.Location);
            this.btnEditButtonEventCmd.Bounds = rect;
            // Only one edit button is visible at a time.
            btnEditMotionEventCmd.Visible = false;
            this.btnEditButtonEventCmd.Visible = true;
        }

        /// <summary>
        /// Motion counterpart of the button list's MouseUp; shows btnEditMotionEventCmd over the
        /// selected motion row's command cell.
        /// </summary>
        private void lvMotionEventCommandList_MouseUp(object sender, MouseEventArgs e)
        {
            string funcName = "(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")";
            DebugLog.TraceDbg(string.Format("{0}, ({1},{2})", funcName, e.X, e.Y));

            if (this.btnEditMotionEventCmd.Visible)
            {
                return;
            }
            if (lvMotionEventCommandList.SelectedItems.Count <= 0)
            {
                return;
            }
            if (!this.isEventMode)
            {
                return;
            }
            int row = this.lvMotionEventCommandList.SelectedIndices[0];
            Rectangle rect = this.lvMotionEventCommandList.Items[row].SubItems[1].Bounds;
            if (!rect.Contains(e.Location))
            {
                return;
            }

            rect.X += rect.Width - EDITCOMMANDBUTTON_WIDTH;
            rect.Width = EDITCOMMANDBUTTON_WIDTH;
            rect.Y -= 1;
            rect.Offset(this.lvMotionEventCommandList.Location);
            this.btnEditMotionEventCmd.Bounds = rect;
            btnEditButtonEventCmd.Visible = false;
            this.btnEditMotionEventCmd.Visible = true;
        }

        /// <summary>
        /// Hooked to CustomListView.Scrolled in InitButtonEventCommandListView; after scrolling the
        /// cell under the button has moved.
        /// </summary>
        private void lvButtonEventCommandList_Scrolled(object sender, ScrollEventArgs e)
        {
            // スクロールしたら編集ボタンは消す
            this.btnEditButtonEventCmd.Visible = false;
        }

        private void lvMotionEventCommandList_Scrolled(object sender, ScrollEventArgs e)
        {
            // スクロールしたら編集ボタンは消す
            this.btnEditMotionEventCmd.Visible = false;
        }

        /// <summary>
        /// Flips the enable flag of the current target's template and redraws the template button
        /// icon, which gains the disable overlay when the template is off. With the default
        /// template (empty targetApp) clicking does nothing.
        /// </summary>
        private void templateButton_Click(object sender, EventArgs e)
        {
            string funcName = "(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")";
            DebugLog.TraceDbg(funcName);

            // Templateの有効/無効を切り替える
            string targetApp = ApplicationData.GetInstance().preference.targetApp;
            if (targetApp.Length <= 0)
            {
                return;
            }
            RecMic currentRecmic = RecMicList.GetInstance().CurrentRecMic;
            if (currentRecmic == null)
            {
                DebugLog.TraceErr(string.Format("{0}, No currentRecMic", funcName));
                return;
            }
            // Templates are looked up by target application path and device generation, as in
            // every other lookup in this class.
            ProfileTemplateApplication tmpl = ApplicationData.GetInstance().profile.appCtrlConfiguration.GetTemplateApplication(targetApp, currentRecmic.Generation);
            if (tmpl == null)
            {
                DebugLog.TraceErr(string.Format("{0} Not found ProfileTemplateApplication", funcName));
                return;
            }

            tmpl.enable = !tmpl.enable;
            this.ResetTemplateButton();
        }

        /// <summary>
        /// Opens the template list as a modal form positioned under the template button, converted
        /// to screen coordinates. Only on OK are the command texts, template button and toolbar
        /// states refreshed from the current preference; the set of button rows is not rebuilt.
        /// </summary>
        private void templateDropDownButton_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")"));

            // テンプレートリスト表示
            TemplateListForm f = new TemplateListForm(this.PointToScreen(new System.Drawing.Point(templateButton.Left, templateButton.Bottom)));
            if (f.ShowDialog() != DialogResult.OK)
            {
                f.Dispose();
                return;
            }
            f.Dispose();

            this.ResetButtonEventCommandListView();
            this.ResetMotionEventCommandListView();
            this.ResetTemplateButton();
            this.ResetToolBarItemsEnabled();
        }

        /// <summary>
        /// Opens EditCommandForm for the selected button row, keyed by that row's type, id and
        /// modifiers, and on OK refreshes just that row's command text.
        /// </summary>
        private void btnEditButtonEventCmd_Click(object sender, EventArgs e)
        {
            string funcName = "(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")";
            DebugLog.TraceDbg(funcName);

            if (this.lvButtonEventCommandList.SelectedIndices.Count <= 0)
            {
                DebugLog.TraceErr(string.Format("{0}, Not selected", funcName));
                return;
            }
            int row;
            row = this.lvButtonEventCommandList.SelectedIndices[0];
            if (row >= this.lstDisplayButtonInfo.Count)
            {
                DebugLog.TraceErr(string.Format("{0}, Invalid index: {1}", funcName, row));
                return;
            }
            DisplayButtonInfo dbi = this.lstDisplayButtonInfo[row];

            // コマンドリスト設定フォーム表示
            EditCommandForm f = new EditCommandForm(this.frmParent, dbi.type, (int)dbi.id, dbi.shift, dbi.ctrl);
            if (f.ShowDialog() != DialogResult.OK)
            {
                f.Dispose();
                return;
            }
            f.Dispose();

            // List View更新
            this.ResetButtonEventCommandListViewCommandItem(row);
        }

        /// <summary>
        /// Opens EditCommandForm for the selected motion row. The row indexes the motion event list
        /// in the same order InitMotionEventCommandListView added the items.
        /// </summary>
        private void btnEditMotionEventCmd_Click(object sender, EventArgs e)
        {
            string funcName = "(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")";
            DebugLog.TraceDbg(funcName);

            if (this.lvMotionEventCommandList.SelectedIndices.Count <= 0)
            {
                DebugLog.TraceErr(string.Format("{0}, Not selected", funcName));
                return;
            }
            int row;
            row = this.lvMotionEventCommandList.SelectedIndices[0];
            List<oaMotionEvent> motionEventList = RecMicConstant.GetInstance().GetMotionEventList();
            if (row >= motionEventList.Count)
            {
                DebugLog.TraceErr(string.Format("{0}, Invalid index: {1}", funcName, row));
                return;
            }
            oaMotionEvent motionEvent = motionEventList[row];

            // コマンドリスト設定フォーム表示
            EditCommandForm f = new EditCommandForm(this.frmParent, (int)motionEvent);
            if (f.ShowDialog() != DialogResult.OK)
            {
                f.Dispose();
                return;
            }
            f.Dispose();

            // List View更新
            this.ResetMotionEventCommandListViewCommandItem(row);
        }

        /// <summary>
        /// Selects the list row of the button pushed on the device image. notify is cleared around
        /// the selection so the SelectedIndexChanged handler does not send the id straight back to
        /// deviceImage.
        /// </summary>
        private void deviceImage_PushedButtonChanged(interop.SoltaRel.oaButtonID buttonId)
        {
            string funcName = "(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")";
            DebugLog.TraceDbg(string.Format("{0}, buttonId: {1}", funcName, buttonId));

            this.notify = false;
            this.lvButtonEventCommandList.Focus();
            // Plain rows are added first by ResetDisplayButtonInfoList, so the first match is the
            // row without Shift or Ctrl; with no match the current selection is left as it is.
            for (int i = 0; i < lstDisplayButtonInfo.Count; i++)
            {
                if (buttonId == lstDisplayButtonInfo[i].id)
                {
                    this.lvButtonEventCommandList.Items[i].EnsureVisible();
                    this.lvButtonEventCommandList.Items[i].Selected = true;
                    break;
                }
            }
            this.notify = true;
        }

        // コマンドリストビュー設定
        private void InitButtonEventCommandListView()
        {
            DebugLog.TraceDbg(string.Format("(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")"));

            // ListViewの様式設定
            this.lvButtonEventCommandList.View = View.Details;
            this.lvButtonEventCommandList.FullRowSelect = true;
            this.lvButtonEventCommandList.GridLines = true;
            this.lvButtonEventCommandList.MultiSelect = false;

            // ImageListの設定
            this.lvButtonEventCommandList.SmallImageList = new ImageList();
            this.lvButtonEventCommandList.SmallImageList.ImageSize = new System.Drawing.Size(1, 22);

            // Scroll
            this.lvButtonEventCommandList.Scrolled += lvButtonEventCommandList_Scrolled;

            // Set Columns
            this.ignore = true;
            this.lvButtonEventCommandList.Columns.Add(Localize.GetString("IDS_AC_CommandList_Column_Button"));
            this.lvButtonEventCommandList.Columns.Add(Localize.GetString("IDS_AC_CommandList_Column_Command"));

            // Column width
            PreferenceApplicationControlTab tab = ApplicationData.GetInstance().preference.applicationControlTab;
            // Saved widths are used only when both are positive; otherwise each column gets half
            // the list width minus one, e.g. 325 / 2 = 162, minus 1 = 161.
            if ((tab.buttonListColumnWidth.button > 0) && (tab.buttonListColumnWidth.command > 0))
            {
                lvButtonEventCommandList.Columns[0].Width = tab.buttonListColumnWidth.button;
                lvButtonEventCommandList.Columns[1].Width = tab.buttonListColumnWidth.command;
            }
            else
            {
                int width = 0;
                width = this.lvButtonEventCommandList.Width;
                width /= 2;
                width -= 1;

                lvButtonEventCommandList.Columns[0].Width = width;
                lvButtonEventCommandList.Columns[1].Width = width;
            }
            this.ignore = false;
        }

        // モーションコマンドリストビュー設定
        private void InitMotionEventCommandListView()
        {
            DebugLog.TraceDbg(string.Format("(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")"));

            // ListViewの様式設定
            this.lvMotionEventCommandList.View = View.Details;
            this.lvMotionEventCommandList.FullRowSelect = true;
            this.lvMotionEventCommandList.GridLines = true;
            this.lvMotionEventCommandList.MultiSelect = false;

            // ImageListの設定
            this.lvMotionEventCommandList.SmallImageList = new ImageList();
            this.lvMotionEventCommandList.SmallImageList.ImageSize = new System.Drawing.Size(1, 22);

            // Scroll
            this.lvMotionEventCommandList.Scrolled += lvMotionEventCommandList_Scrolled;

            // AdjustLayout anchors the motion list to the group box bottom using this height and
            // gives the button list the rest.
            this.lvMotionEventCommandList.Height = 75;

            // Set Columns
            this.ignore = true;
            this.lvMotionEventCommandList.Columns.Add(Localize.GetString("IDS_AC_CommandList_Column_Motion"));
            this.lvMotionEventCommandList.Columns.Add(Localize.GetString("IDS_AC_CommandList_Column_Command"));

            // Motion List View column width
            PreferenceApplicationControlTab tab = ApplicationData.GetInstance().preference.applicationControlTab;
            if ((tab.motionListColumnWidth.motion > 0) && (tab.motionListColumnWidth.command > 0))
            {
                lvMotionEventCommandList.Columns[0].Width = tab.motionListColumnWidth.motion;
                lvMotionEventCommandList.Columns[1].Width = tab.motionListColumnWidth.command;
            }
            else
            {
                int width = 0;
                // The fallback halves the button list's width, not the motion list's, e.g. 325
                // gives 161 for each motion column.
                width = this.lvButtonEventCommandList.Width;
                width /= 2;
                width -= 1;

                lvMotionEventCommandList.Columns[0].Width = width;
                lvMotionEventCommandList.Columns[1].Width = width;
            }
            this.ignore = false;

            // Row i is motion event i of GetMotionEventList; the edit and refresh methods rely on
            // this order. These rows are never rebuilt afterwards.
            this.lvMotionEventCommandList.Items.Clear();
            List<oaMotionEvent> motionEventList = RecMicConstant.GetInstance().GetMotionEventList();
            for (int i = 0; i < motionEventList.Count; i++)
            {
                string motionEventString = RecMicConstant.GetInstance().GetMotionEventName(motionEventList[i]);
                string[] subItemTexts = new string[] { motionEventString, "" };
                this.lvMotionEventCommandList.Items.Add(new ListViewItem(subItemTexts));
            }
        }

        private void InitButtonEventCommandEditButton()
        {
            DebugLog.TraceDbg(string.Format("(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")"));

            // Button on CommandList
            // On the list's parent, above the list: Mono draws a list's items in a child of
            // its own, which would cover a button placed inside the list.
            this.btnEditButtonEventCmd.Parent = this.lvButtonEventCommandList.Parent;
            // Keeps the button above the list, which shares its parent.
            this.btnEditButtonEventCmd.BringToFront();
            this.btnEditButtonEventCmd.Text = "...";
            this.btnEditButtonEventCmd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEditButtonEventCmd.Click += btnEditButtonEventCmd_Click;
            // Hidden until a click on a command cell in lvButtonEventCommandList_MouseUp.
            this.btnEditButtonEventCmd.Visible = false;
        }

        private void InitMotionEventCommandEditButton()
        {
            DebugLog.TraceDbg(string.Format("(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")"));

            // Button on CommandList
            // On the list's parent, above the list: Mono draws a list's items in a child of
            // its own, which would cover a button placed inside the list.
            this.btnEditMotionEventCmd.Parent = this.lvMotionEventCommandList.Parent;
            this.btnEditMotionEventCmd.BringToFront();
            this.btnEditMotionEventCmd.Text = "...";
            this.btnEditMotionEventCmd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEditMotionEventCmd.Click += btnEditMotionEventCmd_Click;
            this.btnEditMotionEventCmd.Visible = false;
        }

        /// <summary>
        /// Places the template name button and its drop-down at fixed coordinates on the control
        /// itself and hooks their clicks. The drop-down starts at x=390, at the right end of the
        /// template button's 281 px width.
        /// </summary>
        private void InitTemplateButton()
        {
            DebugLog.TraceDbg(string.Format("(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")"));

            // Template
            this.Controls.Add(this.templateButton);
            this.templateButton.FlatStyle = FlatStyle.Popup;
            this.templateButton.BringToFront();
            this.templateButton.Location = new System.Drawing.Point(110, 70);
            this.templateButton.Size = new System.Drawing.Size(281, 24);
            this.templateButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.templateButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.templateButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.templateButton.Click += templateButton_Click;

            // Template List
            this.Controls.Add(this.templateDropDownButton);
            this.templateDropDownButton.FlatStyle = FlatStyle.Popup;
            this.templateDropDownButton.BringToFront();
            this.templateDropDownButton.Location = new System.Drawing.Point(390, 70);
            this.templateDropDownButton.Size = new System.Drawing.Size(24, 24);
            this.templateDropDownButton.Image = RecMicConfigurationTool.Properties.Resources.TMP_Dropdown;
            this.templateDropDownButton.Click += templateDropDownButton_Click;
        }

        /// <summary>
        /// Builds a row's command text by wrapping each profile command in its command class and
        /// joining the GetValueString results with " ; ", e.g. two commands "A" and "B" give "A ;
        /// B". Commands of any other type are skipped, and an empty list gives an empty string.
        /// </summary>
        private string GetCommandListString(List<ProfileCommand> lstProfileCommand)
        {
            string str = string.Empty;
            for (int i = 0; i < lstProfileCommand.Count; i++)
            {
                ProfileCommand pc = lstProfileCommand[i];
                BaseCmd cmd = null;
                if (pc.commandType == ProfileCommand.COMMAND_TYPE.Dragon)
                {
                    cmd = new DragonCmd((ProfileDragonCommand)pc);
                }
                else if (pc.commandType == ProfileCommand.COMMAND_TYPE.Shortcut)
                {
                    cmd = new ShortcutCmd((ProfileShortcutCommand)pc);
                }
                else if (pc.commandType == ProfileCommand.COMMAND_TYPE.StartApplication)
                {
                    cmd = new StartApplicationCmd((ProfileStartApplicationCommand)pc, IntPtr.Zero);
                }
                else if (pc.commandType == ProfileCommand.COMMAND_TYPE.Text)
                {
                    cmd = new TextCmd((ProfileTextCommand)pc);
                }
                else if (pc.commandType == ProfileCommand.COMMAND_TYPE.Waiting)
                {
                    cmd = new WaitingCmd((ProfileWaitingCommand)pc);
                }
                if (cmd != null)
                {
                    // The separator goes only between entries, never in front of the first.
                    if (str.Length > 0)
                    {
                        str += " ; ";
                    }
                    str += cmd.GetValueString();
                }
            }
            return str;
        }

        /// <summary>
        /// Refreshes the command text of one button row from the current template and returns
        /// false, leaving the text unchanged, when the row is out of range or the device, template
        /// or button entry is missing.
        /// </summary>
        private bool ResetButtonEventCommandListViewCommandItem(int row)
        {
            string funcName = "(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")";
            DebugLog.TraceDbg(string.Format("{0} row: {1}", funcName, row));

            if ((row >= this.lvButtonEventCommandList.Items.Count) || (row >= lstDisplayButtonInfo.Count))
            {
                DebugLog.TraceErr(string.Format("{0} Parameter error", funcName));
                return false;
            }

            DisplayButtonInfo dbi = lstDisplayButtonInfo[row];

            string targetApp = ApplicationData.GetInstance().preference.targetApp;
            RecMic currentRecmic = RecMicList.GetInstance().CurrentRecMic;
            if (currentRecmic == null)
            {
                DebugLog.TraceErr(string.Format("{0}, No currentRecMic", funcName));
                return false;
            }
            ProfileTemplateApplication tmpl = ApplicationData.GetInstance().profile.appCtrlConfiguration.GetTemplateApplication(targetApp, currentRecmic.Generation);
            if (tmpl == null)
            {
                DebugLog.TraceErr(string.Format("{0} Not found ProfileTemplateApplication", funcName));
                return false;
            }
            
            // The entry is found by the same four keys EditCommandForm is opened with, so the text
            // reflects what that form edited.
            ProfileApplicationControlButton ac = tmpl.GetApplicationControlButton(dbi.type, (int)dbi.id, dbi.shift, dbi.ctrl);
            if (ac == null)
            {
                DebugLog.TraceErr(string.Format("{0} Not found ProfileApplicationControlButton", funcName));
                return false;
            }

            string commandString = string.Empty;
            // A named entry shows its localized name instead of listing its commands.
            if (ac.name.Length > 0)
            {
                commandString = Localize.GetInstance().GetLocalizeCommandName(ac.name);
            }
            else
            {
                commandString = GetCommandListString(ac.commandList);
            }
            // Outside event mode the command column is kept empty.
            if (!this.isEventMode)
            {
                commandString = string.Empty;
            }
            this.lvButtonEventCommandList.Items[row].SubItems[1].Text = commandString;

            return true;
        }

        // コマンドリストビュー更新
        private void ResetButtonEventCommandListViewCommandItem()
        {
            DebugLog.TraceDbg(string.Format("(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")"));

            for (int i = 0; i < this.lstDisplayButtonInfo.Count; i++)
            {
                this.ResetButtonEventCommandListViewCommandItem(i);
            }
        }

        // コマンドリストビュー初期化
        private void ResetButtonEventCommandListView()
        {
            DebugLog.TraceDbg(string.Format("(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")"));

            // 選択をクリアする
            for (int i = 0; i < this.lvButtonEventCommandList.Items.Count; i++)
            {
                if (this.lvButtonEventCommandList.Items[i].Selected)
                {
                    this.lvButtonEventCommandList.Items[i].Selected = false;
                }
            }

            // すべてのアイテムを削除
            this.lvButtonEventCommandList.Items.Clear();

            // ボタンとコマンドの文字列指定
            for (int i = 0; i < this.lstDisplayButtonInfo.Count; i++)
            {
                DisplayButtonInfo dbi = this.lstDisplayButtonInfo[i];
                string modifiedButtonString = string.Empty;
                // Shift and Ctrl are never both set by ResetDisplayButtonInfoList, so a label is
                // "Shift +Name", "Ctrl +Name" or just the button name.
                if (dbi.shift)
                {
                    modifiedButtonString += "Shift +";
                }
                if (dbi.ctrl)
                {
                    modifiedButtonString += "Ctrl +";
                }
                modifiedButtonString += RecMicConstant.GetButtonName(this.lstDisplayButtonInfo[i].id);

                string[] subItemTexts = new string[] { modifiedButtonString, "" };
                this.lvButtonEventCommandList.Items.Add(new ListViewItem(subItemTexts));
            }

            // Command texts need the rows to exist, so they are filled after the loop.
            ResetButtonEventCommandListViewCommandItem();
        }

        // モーションコマンドリストビュー更新
        private bool ResetMotionEventCommandListViewCommandItem(int row)
        {
            string funcName = "(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")";
            DebugLog.TraceDbg(string.Format("{0} row: {1}", funcName, row));

            List<oaMotionEvent> motionEventList = RecMicConstant.GetInstance().GetMotionEventList();
            if ((row >= this.lvMotionEventCommandList.Items.Count) || (row >= motionEventList.Count))
            {
                DebugLog.TraceErr(string.Format("{0} Parameter error", funcName));
                return false;
            }

            // Same index as the list row, since both follow GetMotionEventList order.
            oaMotionEvent me = motionEventList[row];

            string targetApp = ApplicationData.GetInstance().preference.targetApp;
            RecMic currentRecmic = RecMicList.GetInstance().CurrentRecMic;
            if (currentRecmic == null)
            {
                DebugLog.TraceErr(string.Format("{0}, No currentRecMic", funcName));
                return false;
            }
            ProfileTemplateApplication tmpl = ApplicationData.GetInstance().profile.appCtrlConfiguration.GetTemplateApplication(targetApp, currentRecmic.Generation);
            if (tmpl == null)
            {
                DebugLog.TraceErr(string.Format("{0} Not found ProfileTemplateApplication", funcName));
                return false;
            }

            ProfileApplicationControlMotion ac = tmpl.GetApplicationControlMotion((int)me);
            if (ac == null)
            {
                DebugLog.TraceErr(string.Format("{0} Not found ProfileApplicationControlButton", funcName));
                return false;
            }

            string commandString = string.Empty;
            if (ac.name.Length > 0)
            {
                commandString = Localize.GetInstance().GetLocalizeCommandName(ac.name);
            }
            else
            {
                commandString = GetCommandListString(ac.commandList);
            }
            if (!this.isEventMode)
            {
                commandString = string.Empty;
            }
            this.lvMotionEventCommandList.Items[row].SubItems[1].Text = commandString;

            return true;
        }

        // モーションコマンドリストビュー更新
        private void ResetMotionEventCommandListViewCommandItem()
        {
            DebugLog.TraceDbg(string.Format("(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")"));

            List<oaMotionEvent> motionEventList = RecMicConstant.GetInstance().GetMotionEventList();
            for (int i = 0; i < motionEventList.Count; i++)
            {
                this.ResetMotionEventCommandListViewCommandItem(i);
            }
        }

        // モーションコマンドリストビュー初期化
        private void ResetMotionEventCommandListView()
        {
            DebugLog.TraceDbg(string.Format("(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")"));

            // 選択をクリアする
            for (int i = 0; i < this.lvMotionEventCommandList.Items.Count; i++)
            {
                if (this.lvMotionEventCommandList.Items[i].Selected)
                {
                    this.lvMotionEventCommandList.Items[i].Selected = false;
                }
            }

            this.ResetMotionEventCommandListViewCommandItem();
        }

        /// <summary>
        /// Rebuilds lstDisplayButtonInfo for the current device and returns false, leaving the list
        /// as it was, when there is none. A candidate button is listed only if the device
        /// configuration has an entry for it whose assigned function is not excluded. Each listed
        /// button then appears three times: 5 buttons give 15 rows, 0-4 plain, 5-9 Shift, 10-14
        /// Ctrl.
        /// </summary>
        private bool ResetDisplayButtonInfoList()
        {
            string funcName = "(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")";
            DebugLog.TraceDbg(funcName);

            RecMic currentRecmic = RecMicList.GetInstance().CurrentRecMic;
            if (currentRecmic == null)
            {
                DebugLog.TraceErr(string.Format("{0}, No currentRecMic", funcName));
                return false;
            }

            ProfileDeviceConfigurations devConfig = currentRecmic.Profile.deviceConfigurations;
            ProfileDeviceButtons deviceButtons = null;
            List<oaButtonID> lstAllButtonId = new List<oaButtonID>();
            List<oaFunctionID> lstExcludeFunctionId = new List<oaFunctionID>();

            // Generation 2 and later use the recMic2 configuration and button list and exclude
            // SCROLLUP/SCROLLDOWN; earlier generations use recMic1 and exclude BARCODE instead.
            // The other seven exclusions are shared.
            if (currentRecmic.Generation >= 2)
            {
                deviceButtons = devConfig.recMic2Configuraton.deviceButtons;
                lstAllButtonId = RecMicConstant.GetInstance().GetButtonIdList(2);
                lstExcludeFunctionId.Add(oaFunctionID.OA_FUNCTIONID_VOLUMEDOWN);
                lstExcludeFunctionId.Add(oaFunctionID.OA_FUNCTIONID_VOLUMEUP);
                lstExcludeFunctionId.Add(oaFunctionID.OA_FUNCTIONID_MOUSE_L);
                lstExcludeFunctionId.Add(oaFunctionID.OA_FUNCTIONID_MOUSE_R);
                lstExcludeFunctionId.Add(oaFunctionID.OA_FUNCTIONID_MOUSE_WHEEL);
                lstExcludeFunctionId.Add(oaFunctionID.OA_FUNCTIONID_MUTE);
                lstExcludeFunctionId.Add(oaFunctionID.OA_FUNCTIONID_SCROLLUP);
                lstExcludeFunctionId.Add(oaFunctionID.OA_FUNCTIONID_SCROLLDOWN);
                lstExcludeFunctionId.Add(oaFunctionID.OA_FUNCTIONID_DISABLE);
            }
            else
            {
                deviceButtons = devConfig.recMic1Configuraton.deviceButtons;
                lstAllButtonId = RecMicConstant.GetInstance().GetButtonIdList(1);
                lstExcludeFunctionId.Add(oaFunctionID.OA_FUNCTIONID_VOLUMEDOWN);
                lstExcludeFunctionId.Add(oaFunctionID.OA_FUNCTIONID_VOLUMEUP);
                lstExcludeFunctionId.Add(oaFunctionID.OA_FUNCTIONID_MOUSE_L);
                lstExcludeFunctionId.Add(oaFunctionID.OA_FUNCTIONID_MOUSE_R);
                lstExcludeFunctionId.Add(oaFunctionID.OA_FUNCTIONID_MOUSE_WHEEL);
                lstExcludeFunctionId.Add(oaFunctionID.OA_FUNCTIONID_MUTE);
                lstExcludeFunctionId.Add(oaFunctionID.OA_FUNCTIONID_BARCODE);
                lstExcludeFunctionId.Add(oaFunctionID.OA_FUNCTIONID_DISABLE);
            }

            List<oaButtonID> lstButtonId = new List<oaButtonID>();
            for (int i = 0; i < lstAllButtonId.Count; i++)
            {
                // Trackball未使用時はMOUSE_Cボタンはホットキー設定しない
                if (currentRecmic.mouseAvailable && lstAllButtonId[i] == oaButtonID.OA_BUTTONID_MOUSE_C)
                {
                    ProfilePointingDevice p;
                    if (currentRecmic.Generation >= 2)
                    {
                        p = devConfig.recMic2Configuraton.pointingDevice;
                    }
                    else
                    {
                        p = devConfig.recMic1Configuraton.pointingDevice;
                    }
                    if (p.trackballEnable != (int)oaFunctionState.OA_FUNCTIONSTATE_ENABLE)
                    {
                        continue;
                    }
                }

                // A button is added at most once, at the first configuration entry with its id and
                // a non-excluded function; a button with no such entry is left out.
                foreach (ProfileDeviceButton pdb in deviceButtons.deviceButtons)
                {
                    // Profile ids and functions are stored as ints and converted to the enum types
                    // before comparing.
                    oaButtonID buttonId = (oaButtonID)Enum.ToObject(typeof(oaButtonID), pdb.id);
                    oaFunctionID functionId = (oaFunctionID)Enum.ToObject(typeof(oaFunctionID), pdb.function);

                    // 未除外は追加して次へ
                    if (lstAllButtonId[i] == buttonId && !lstExcludeFunctionId.Contains(functionId))
                    {
                        lstButtonId.Add(lstAllButtonId[i]);
                        break;
                    }
                }
            }

            // 追加する
            this.lstDisplayButtonInfo.Clear();
            // Pass 0 adds plain rows, pass 1 Shift rows, pass 2 Ctrl rows, each in the same button
            // order.
            for (int i = 0; i < 3; i++)
            {
                bool shift = false;
                bool ctrl = false;
                if(i==1){
                    shift = true;
                    ctrl = false;
                }
                if(i==2){
                    shift = false;
                    ctrl = true;
                }
                for (int j = 0; j < lstButtonId.Count; j++)
                {
                    DisplayButtonInfo dbi = new DisplayButtonInfo();
                    dbi.type = (int)oaButtonWheelType.OA_BUTTONWHEEL_TYPE_BUTTON;
                    // On slide-type devices, slider buttons and INDEX are recorded as wheel type;
                    // everything else is a button.
                    if (currentRecmic.buttonType == oaButtonType.OA_BUTTONTYPE_SLIDE)
                    {
                        if (RecMicConstant.GetInstance().IsSliderButton(lstButtonId[j])
                            || lstButtonId[j] == oaButtonID.OA_BUTTONID_INDEX)
                        {
                            dbi.type = (int)oaButtonWheelType.OA_BUTTONWHEEL_TYPE_WHEEL;
                        }
                    }
                    dbi.id = lstButtonId[j];
                    dbi.shift = shift;
                    dbi.ctrl = ctrl;
                    this.lstDisplayButtonInfo.Add(dbi);
                }
            }
            return true;
        }

        /// <summary>
        /// Sets the template button's text and 16 x 16 icon. The default template (empty targetApp)
        /// shows a localized name in parentheses and the default image; otherwise the exe's base
        /// name and icon, with the disable image drawn over it when the template is off. A missing
        /// device or template leaves the button unchanged.
        /// </summary>
        private void ResetTemplateButton()
        {
            string funcName = "(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")";
            DebugLog.TraceDbg(funcName);

            string targetApp = ApplicationData.GetInstance().preference.targetApp;
            string targetAppBaseName = string.Empty;
            Image img = null;

            if (targetApp.Length <= 0)
            {
                targetAppBaseName = "(" + Localize.GetString("IDS_AC_DefaultTemplate") + ")";
                img = RecMicConfigurationTool.Properties.Resources.TMP_Default;
            }
            else
            {
                RecMic currentRecmic = RecMicList.GetInstance().CurrentRecMic;
                if (currentRecmic == null)
                {
                    DebugLog.TraceErr(string.Format("{0}, No currentRecMic", funcName));
                    return;
                }
                ProfileTemplateApplication tmpl = ApplicationData.GetInstance().profile.appCtrlConfiguration.GetTemplateApplication(targetApp, currentRecmic.Generation);
                if (tmpl == null)
                {
                    DebugLog.TraceErr(string.Format("{0} Not found ProfileTemplateApplication", funcName));
                    return;
                }
                // e.g. a target path ending in "editor.exe" shows "editor".
                targetAppBaseName = System.IO.Path.GetFileNameWithoutExtension(targetApp);

                Icon icon = null;
                // Icon extraction can throw, e.g. for a path that no longer exists; the error is
                // logged and the generic application icon used instead.
                try
                {
                    icon = Icon.ExtractAssociatedIcon(targetApp);
                }
                catch
                {
                    DebugLog.TraceErr(string.Format("{0}, ExtractAssociatedIcon error: {1}", funcName, targetApp));
                }
                if (icon == null)
                {
                    icon = SystemIcons.Application;
                }
                Image imgBase = icon.ToBitmap();
                Image imgD = RecMicConfigurationTool.Properties.Resources.TMP_Disable.ToBitmap();
                // 画像を16x16に変形
                Bitmap bmp = new Bitmap(16, 16);
                Graphics g = Graphics.FromImage(bmp);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(imgBase, 0, 0, 16, 16);
                if (!tmpl.enable)
                {
                    g.DrawImage(imgD, 0, 0, 16, 16);
                }
                g.Dispose();
                img = bmp;
            }

            this.templateButton.Text = targetAppBaseName;
            if (img != null)
            {
                this.templateButton.Image = img;
            }
        }

        // テンプレート切替ボタンEnable状態更新
        private void ResetTemplateListButtonsEnabled()
        {
            bool state = true;
            if (!this.isEventMode)
            {
                state = false;
            }
            this.templateButton.Enabled = state;
            this.templateDropDownButton.Enabled = state;
        }

        // AdjustLayout
        private void AdjustLayout() {
            string funcName = "(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")";

            Rectangle clientRect = this.ClientRectangle;
            Rectangle toolRect = toolStrip.Bounds;
            if (clientRect.Width <= 0 || clientRect.Height <= 0)
            {
                return;
            }

            deviceImage.Location = new System.Drawing.Point(clientRect.Right - deviceImage.Width, toolRect.Bottom);
            Rectangle imageRect = deviceImage.Bounds;
            motionEvent.Location = new System.Drawing.Point(clientRect.Right - deviceImage.Width, imageRect.Bottom);

            int marginValue = 20;
            // Example: client 800 x 600, toolbar 50 px tall at the top, image 300 px wide gives
            // the group box at (20, 70) sized 800 - 300 - 40 = 460 by 600 - 50 - 40 = 510.
            grpTemplate.Bounds = new Rectangle(
                      clientRect.Left + marginValue
                    , toolRect.Bottom + marginValue
                    , clientRect.Width - imageRect.Width - (marginValue * 2)
                    , clientRect.Height - toolRect.Height - (marginValue * 2));
            Rectangle grpTemplateRect = grpTemplate.Bounds;
            int margin = 20;
            Rectangle mlvRect = new Rectangle();

            RecMic currentRecmic = RecMicList.GetInstance().CurrentRecMic;
            // Without a device the group box is placed but the lists keep their previous bounds.
            // Before ApplicationControlTab_Load has added the columns there is nothing to lay out.
            if (currentRecmic == null || this.lvButtonEventCommandList.Columns.Count < 2)
            {
                DebugLog.TraceErr(string.Format("{0}, No currentRecMic", funcName));
                return;
            }

            // メインイベントモーション
            int newWidth = 0;
            // Only generation 2 and later show the motion list: it is anchored 20 px above the
            // group box bottom, so with a 510 px box and 75 px height it starts at y=415. For
            // earlier generations mlvRect stays empty and the button list gets its height.
            if (currentRecmic.Generation >= 2)
            {
                this.lvMotionEventCommandList.Location = new System.Drawing.Point(margin, grpTemplateRect.Height - margin - lvMotionEventCommandList.Height);
                this.lvMotionEventCommandList.Width = grpTemplateRect.Width - margin * 2;
                mlvRect = this.lvMotionEventCommandList.Bounds;
                // Adjust
                newWidth = mlvRect.Width;
                newWidth -= this.lvMotionEventCommandList.Columns[0].Width;
                newWidth -= MARGIN_COLUMN_WIDTH;
                // Column 1 is resized only when some width is left after column 0 and the margin.
                if (newWidth > 0)
                {
                    this.ignore = true;
                    this.lvMotionEventCommandList.Columns[1].Width = newWidth;
                    this.ignore = false;
                }
            }

            // ボタンイベント
            this.lvButtonEventCommandList.Bounds = new System.Drawing.Rectangle(margin, margin * 2, grpTemplateRect.Width - margin * 2, grpTemplateRect.Height - mlvRect.Height - margin * 4);   // ターゲットの中にフォームを構築する
            // Adjust
            newWidth = this.lvButtonEventCommandList.Bounds.Width;
            newWidth -= this.lvButtonEventCommandList.Columns[0].Width;
            newWidth -= MARGIN_COLUMN_WIDTH;
            if (newWidth > 0)
            {
                this.ignore = true;
                this.lvButtonEventCommandList.Columns[1].Width = newWidth;
                this.ignore = false;
            }
        }

        /// <summary>
        /// Reloads the tab for the current device; with no device it returns and changes nothing.
        /// Visibility and isEventMode are settled first because the list refreshes blank texts by
        /// isEventMode, the display list is rebuilt before the button list that reads it, and
        /// AdjustLayout runs last so it sees the final visibility.
        /// </summary>
        public void ResetRecMic()
        {
            string funcName = "(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")";
            DebugLog.TraceDbg(funcName);

            RecMic currentRecmic = RecMicList.GetInstance().CurrentRecMic;
            if (currentRecmic == null)
            {
                DebugLog.TraceErr(string.Format("{0}, No currentRecMic", funcName));
                return;
            }

            // モーション対象なら表示
            if (currentRecmic.Generation >= 2)
            {
                this.lvMotionEventCommandList.Visible = true;
            }
            else
            {
                this.lvMotionEventCommandList.Visible = false;
            }

            // ボタン個別設定の場合はtrue
            if (currentRecmic.Generation >= 2)
            {
                // Generation 2 devices are in event mode only when their button mode is Event;
                // earlier generations always are.
                if (currentRecmic.Profile.deviceConfigurations.recMic2Configuraton.deviceButtons.buttonMode == (int)RecMic.ButtonOperationMode.Event)
                {
                    this.isEventMode = true;
                }
                else
                {
                    this.isEventMode = false;
                }
            }
            else
            {
                this.isEventMode = true;
            }

            // reset
            this.ResetTemplateButton();
            this.ResetDisplayButtonInfoList();
            this.ResetButtonEventCommandListView();
            this.ResetMotionEventCommandListView();

            this.deviceImage.ResetRecMic();
            this.motionEvent.ResetRecMic();
            this.ResetTemplateListButtonsEnabled();
            this.ResetToolBarItemsEnabled();

            this.AdjustLayout();
        }

        // デバイスコントロールボタン操作通知イベント受信
        public void NotifyRecMicButtonEvent(oaButtonID buttonId)
        {
            string funcName = "(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")";
            DebugLog.TraceDbg(string.Format("{0}, buttonId: {1}", funcName, buttonId));

            this.deviceImage.NotifyRecMicButtonEvent(buttonId);

            this.notify = false;
            this.lvButtonEventCommandList.Focus();
            for (int i = 0; i < lstDisplayButtonInfo.Count; i++)
            {
                if (buttonId == lstDisplayButtonInfo[i].id)
                {
                    this.lvButtonEventCommandList.Items[i].EnsureVisible();
                    this.lvButtonEventCommandList.Items[i].Selected = true;
                    break;
                }
            }
            this.notify = true;
        }

        // デバイスコントロールモーション操作通知イベント受信
        public void NotifyRecMicMotionEvent(oaMotionEvent motionEvent)
        {
            string funcName = "(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")";
            DebugLog.TraceDbg(string.Format("{0}, motionEvent: {1}", funcName, motionEvent));

            this.motionEvent.NotifyRecMicMotionEvent(motionEvent);
        }

        // GlobalAddボタンイベント処理
        public void RunAdd()
        {
            DebugLog.TraceDbg(string.Format("(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")"));
            this.ToolItemAdd_Click(this.toolItemAdd, new EventArgs());
        }

        // GlobalDeleteボタンイベント処理
        public void RunDelete()
        {
            DebugLog.TraceDbg(string.Format("(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")"));
            this.ToolItemDelete_Click(this.toolItemDelete, new EventArgs());
        }

        // テンプレート追加
        private void ToolItemAdd_Click(object sender, EventArgs e)
        {
            string funcName = "(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")";
            DebugLog.TraceDbg(funcName);

            string newTarget = string.Empty;
            ProfileApplicationControlConfiguration appCtrlConfig = ApplicationData.GetInstance().profile.appCtrlConfiguration;
            if (appCtrlConfig.appSelection == (int)ProfileApplicationControlConfiguration.ApplicationSelection.SelectExeFile)
            {
                // 実行ファイルを選択
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Title = Localize.GetString("IDS_NewTemplate_Title");
                dlg.Filter = RCTUtility.GetOpenFileDialogFilter(Localize.GetString("IDS_NewTemplate_FileType_Exe"));
                dlg.Multiselect = false;
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // The extension check ignores case, so ".EXE" is accepted; any other extension
                // shows an error message.
                if (string.Compare(System.IO.Path.GetExtension(dlg.FileName), ".exe", true) != 0)
                {
                    MessageForm.Show(this.frmParent, Localize.GetString("IDS_AppName_Title"), Localize.GetString("IDS_NewTemplate_ErrMsg"), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxDefaultButton.Button1);
                    return;
                }
                if (ApplicationData.GetInstance().ContainsTemplate(dlg.FileName))
                {
                    DebugLog.TraceErr(string.Format("{0} Template contains already", funcName));
                    return;
                }
                newTarget = dlg.FileName;
            }
            else if (appCtrlConfig.appSelection == (int)ProfileApplicationControlConfiguration.ApplicationSelection.SelectFromList)
            {
                // 起動中アプリケーションから選択
                SelectTargetApplicationForm f = new SelectTargetApplicationForm(this.frmParent);
                if (f.ShowDialog() != DialogResult.OK)
                {
                    f.Dispose();
                    return;
                }
                newTarget = f.newTarget;
                f.Dispose();
            }

            if (newTarget.Length <= 0)
            {
                DebugLog.TraceErr(string.Format("{0} New Target is empty", funcName));
                return;
            }

            // The button rows depend only on the device, so only command texts, template button
            // and toolbar are refreshed.
            ApplicationData.GetInstance().AddNewTemplate(newTarget);
            ApplicationData.GetInstance().preference.targetApp = newTarget;

            this.ResetButtonEventCommandListView();
            this.ResetMotionEventCommandListView();
            this.ResetTemplateButton();
            this.ResetToolBarItemsEnabled();
        }

        // テンプレート削除
        private void ToolItemDelete_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")"));

            if (!this.toolItemDelete.Enabled)
            {
                return;
            }
            if (MessageForm.Show(this.frmParent, Localize.GetString("IDS_AppName_Title"), Localize.GetString("IDS_DeleteTemplate_Message"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }

            string targetApp = ApplicationData.GetInstance().preference.targetApp;
            ApplicationData.GetInstance().DeleteTemplate(targetApp);
            ApplicationData.GetInstance().preference.targetApp = "";

            this.ResetButtonEventCommandListView();
            this.ResetMotionEventCommandListView();
            this.ResetTemplateButton();
            this.ResetToolBarItemsEnabled();
        }

        // プロパティ表示
        private void ToolItemProperties_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")"));

            ApplicationControlPropertyForm f = new ApplicationControlPropertyForm(this.frmParent);
            f.ShowDialog();
            f.Dispose();
        }

        // ツールバーアイテムクリック
        private void ToolItem_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")"));

            if (sender == this.toolItemAdd)
            {
                this.ToolItemAdd_Click(sender, e);
                return;
            }
            if (sender == this.toolItemDelete)
            {
                this.ToolItemDelete_Click(sender, e);
                return;
            }
            if (sender == this.toolItemProperties)
            {
                this.ToolItemProperties_Click(sender, e);
            }
        }

        // ツールバーアイテム設定
        private void InitToolBarItems()
        {
            DebugLog.TraceDbg(string.Format("(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")"));

            Image baseImage = RecMicConfigurationTool.Properties.Resources.TB_AC_Add;
            // Scaling size equals the Add image's own size, so the toolbar images keep that size.
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(baseImage.Width, baseImage.Height);

            // アイテムの幅は最も長い文字列に合わせる
            int itemHeight = 50;
            int itemWidth = 100;
            int textWidth;
            int padding = 10;

            textWidth = Utility.MeasureStringWidth(Localize.GetString("IDS_AC_TB_Add"), this.toolItemAdd.Font);
            textWidth += baseImage.Width;
            textWidth += padding;
            if (itemWidth < textWidth)
            {
                itemWidth = textWidth;
            }
            textWidth = Utility.MeasureStringWidth(Localize.GetString("IDS_AC_TB_Delete"), this.toolItemAdd.Font);
            textWidth += baseImage.Width;
            textWidth += padding;
            if (itemWidth < textWidth)
            {
                itemWidth = textWidth;
            }
            textWidth = Utility.MeasureStringWidth(Localize.GetString("IDS_AC_TB_Properties"), this.toolItemAdd.Font);
            textWidth += baseImage.Width;
            textWidth += padding;
            if (itemWidth < textWidth)
            {
                itemWidth = textWidth;
            }

            // Add
            this.toolItemAdd.AutoSize = false;
            this.toolItemAdd.Size = new System.Drawing.Size(itemWidth, itemHeight);
            this.toolItemAdd.Image = RecMicConfigurationTool.Properties.Resources.TB_AC_Add;
            this.toolItemAdd.Text = Localize.GetString("IDS_AC_TB_Add");
            this.toolItemAdd.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.toolItemAdd.ToolTipText = Localize.GetString("IDS_Tooltip_Add_Title");
            this.toolItemAdd.Click += ToolItem_Click;
            this.toolStrip.Items.Add(this.toolItemAdd);

            // Delete
            this.toolItemDelete.AutoSize = false;
            this.toolItemDelete.Size = new System.Drawing.Size(itemWidth, itemHeight);
            this.toolItemDelete.Image = RecMicConfigurationTool.Properties.Resources.TB_AC_Delete;
            this.toolItemDelete.Text = Localize.GetString("IDS_AC_TB_Delete");
            this.toolItemDelete.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.toolItemDelete.ToolTipText = Localize.GetString("IDS_Tooltip_Delete_Title");
            this.toolItemDelete.Click += ToolItem_Click;
            this.toolStrip.Items.Add(this.toolItemDelete);

            // Properties
            this.toolItemProperties.AutoSize = false;
            this.toolItemProperties.Size = new System.Drawing.Size(itemWidth, itemHeight);
            this.toolItemProperties.Image = RecMicConfigurationTool.Properties.Resources.TB_AC_Properties;
            this.toolItemProperties.Text = Localize.GetString("IDS_AC_TB_Properties");
            this.toolItemProperties.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.toolItemProperties.Click += ToolItem_Click;
            this.toolStrip.Items.Add(this.toolItemProperties);
        }

        // ツールバーアイテムEnable状態更新
        private void ResetToolBarItemsEnabled()
        {
            DebugLog.TraceDbg(string.Format("(" + className + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name + ")"));

            bool addEnabled = true;
            bool deleteEnabled = true;
            bool propertiesEnabled = true;

            // デフォルトテンプレートは削除不可
            if (ApplicationData.GetInstance().preference.targetApp.Length <= 0)
            {
                deleteEnabled = false;
            }
            if (!this.isEventMode)
            {
                addEnabled = false;
                deleteEnabled = false;
                propertiesEnabled = false;
            }
            this.toolItemAdd.Enabled = addEnabled;
            this.toolItemDelete.Enabled = deleteEnabled;
            this.toolItemProperties.Enabled = propertiesEnabled;
        }
    }
}
