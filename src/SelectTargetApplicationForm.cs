using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// 対象アプリケーション選択ダイアログクラス: lists the running applications that have no
    /// template yet. OK leaves the chosen executable's path in newTarget.
    /// </summary>
    public partial class SelectTargetApplicationForm : Form
    {
        private static readonly string className = "SelectTargetApplicationForm";

        private Form frmParent;
        private ImageList lstApplicationIcon = new ImageList();

        /// <summary>
        /// The chosen executable's full path; empty when nothing was chosen.
        /// </summary>
        public string newTarget = string.Empty;

        public SelectTargetApplicationForm(Form frmParent)
        {
            InitializeComponent();

            this.frmParent = frmParent;

            this.ShowIcon = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
        }

        /// <summary>
        /// ダイアログ ロード時の処理
        /// </summary>
        private void SelectTargetApplicationForm_Load(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            //********************************************************
            // ダイアログの表示文字列設定
            //********************************************************
            LocalizeStrings();

            //********************************************************
            // アプリケーションリスト
            //********************************************************
            InitApplicationListView();
            ResetApplicationListView();

            RCTUtility.DialogLoadCommonProc(this, frmParent, btnOk, btnCancel, lvApplication);
        }

        /// <summary>
        /// 描画時の処理
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            RCTUtility.DialogPaintCommonProc(this, e, btnOk);
        }

        private void lvApplication_DoubleClick(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            // OK Button
            btnOk_Click(btnOk, new EventArgs());
        }

        /// <summary>
        /// OKボタン押下動作
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            if (lvApplication.SelectedItems.Count > 0)
            {
                this.newTarget = (string)lvApplication.SelectedItems[0].Tag;
            }

            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// キャンセルボタン押下動作
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 表示文字列設定
        /// </summary>
        private void LocalizeStrings()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            this.Text = Localize.GetString("IDS_NewTemplate_Title");
            this.btnOk.Text = Localize.GetString("IDS_Button_OK");
            this.btnCancel.Text = Localize.GetString("IDS_Button_Cancel");
        }

        private void InitApplicationListView()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            lvApplication.View = View.Details;
            lvApplication.FullRowSelect = true;
            lvApplication.MultiSelect = false;
            lvApplication.HideSelection = false;
            lvApplication.HeaderStyle = ColumnHeaderStyle.None;
            lvApplication.SmallImageList = lstApplicationIcon;

            // Name, then the full path that tells apart programs of the same name.
            lvApplication.Columns.Add("");
            lvApplication.Columns.Add("");
            lvApplication.Columns[0].Width = 120;
            lvApplication.Columns[1].Width = lvApplication.Width - lvApplication.Columns[0].Width - 24;
        }

        /// <summary>
        /// Running applications that already have a template are left out, as a file chosen for
        /// a new template is.
        /// </summary>
        private void ResetApplicationListView()
        {
            string stackInfo = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(stackInfo);

            lvApplication.Items.Clear();
            lstApplicationIcon.Images.Clear();

            List<string> pathList = RCTUtility.GetRunningApplicationPathList();
            foreach (string path in pathList)
            {
                if (ApplicationData.GetInstance().ContainsTemplate(path))
                {
                    continue;
                }

                // Get Icon
                Icon icon = null;
                try
                {
                    icon = Icon.ExtractAssociatedIcon(path);
                }
                catch
                {
                    DebugLog.TraceErr(string.Format("{0}, ExtractAssociatedIcon error: {1}", stackInfo, path));
                }
                if (icon == null)
                {
                    icon = SystemIcons.Application;
                }
                lstApplicationIcon.Images.Add(icon.ToBitmap());

                string[] items = { Path.GetFileNameWithoutExtension(path), path };
                ListViewItem item = new ListViewItem(items, lstApplicationIcon.Images.Count - 1);
                item.Tag = path;
                lvApplication.Items.Add(item);
            }

            if (lvApplication.Items.Count > 0)
            {
                lvApplication.Items[0].Selected = true;
            }
        }
    }
}
