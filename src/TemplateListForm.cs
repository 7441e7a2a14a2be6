/*
 * Shows a borderless pop-up at a given point that lists the current RecMic's templates. It lets
 * the user check which templates are enabled and select one as the target application. The first
 * row is always the default template. The other rows are custom templates from the template list
 * for the device's generation, sorted by a key built from each target's file name.
 * lstTemplatePairs links each of those rows to its template-list index, and OK uses it to save the
 * check states and the selected row's target. A double-click accepts the dialog without toggling a
 * check box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace RecMicConfigurationTool
{
    public partial class TemplateListForm : Form
    {
        private static readonly string className = "TemplateListForm";

        private Point posStart;
        /// <summary>
        /// Sorted key/index pairs for the custom rows. Entry k belongs to view row k+1, and its
        /// Value is an index into the template list. It is null when that list has fewer than two
        /// entries.
        /// </summary>
        private List<KeyValuePair<string, int>> lstTemplatePairs = null;
        /// <summary>
        /// Images are added in the same order as the rows, so each row's image index equals its row
        /// index.
        /// </summary>
        private ImageList lstTemplateIcon = new ImageList();

        /// <summary>
        /// Set by MouseDown on the second click of a double-click. ItemCheck reads it once so that
        /// the double-click does not flip a check box.
        /// </summary>
        private bool doubleClicked = false;
        /// <summary>
        /// True while ItemChecked re-checks the first row itself. The nested ItemChecked event that
        /// this raises then does nothing.
        /// </summary>
        private bool ignore = false;

        /// <summary>
        /// Orders pairs by key with the culture-sensitive, case-sensitive String.Compare. This sets
        /// the display order of the custom rows.
        /// </summary>
        static int CompareKeyValuePair(KeyValuePair<string, int> x, KeyValuePair<string, int> y)
        {
            return String.Compare(x.Key, y.Key);
        }

        public TemplateListForm(Point posStart)
        {
            InitializeComponent();
            this.posStart = posStart;

            this.FormBorderStyle = FormBorderStyle.None;
        }

        // Load
        private void TemplateListForm_Load(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name));

           this.Location = posStart;

            // Localize Strings
            btnOk.Text = Localize.GetString("IDS_Button_OK");
            btnCancel.Text = Localize.GetString("IDS_Button_Cancel");

            // Initialize List View
            InitTemplateListView();

            // Add Template
            ResetTemplateListView();

            // Focus
            this.ActiveControl = lvTemplate;
        }

        #region Control Events

        /// <summary>
        /// Clicks of 2 or more mark a double-click. A single press clears the flag, so a later
        /// single click toggles normally.
        /// </summary>
        private void lvTemplate_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Clicks >= 2)
            {
                doubleClicked = true;
            }
            else
            {
                doubleClicked = false;
            }
        }

        private void lvTemplate_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name));

            // On a double-click, the new state is forced back to the current one and the flag is
            // cleared, so only this one change is cancelled. The DoubleClick handler then accepts
            // the dialog.
            if (doubleClicked)
            {
                e.NewValue = e.CurrentValue;
                doubleClicked = false;
            }
        }

        private void lvTemplate_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name));

            if (ignore) return;

            // The first row, the default template, must stay checked, so any change that leaves it
            // unchecked is undone here.
            if ((lvTemplate.Items.Count > 0) &&
                (lvTemplate.Items[0].Checked == false))
            {
                ignore = true;
                lvTemplate.Items[0].Checked = true;
                ignore = false;
            }
        }

        /// <summary>
        /// Goes through the same code as the OK button, so the selected row becomes the target.
        /// </summary>
        private void lvTemplate_DoubleClick(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name));

            // OK Button
            btnOk_Click(btnOk, new EventArgs());
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string stackInfo = string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(stackInfo);

            // Get Current RecMic
            RecMic recMic = RecMicList.GetInstance().CurrentRecMic;
            if (recMic == null)
            {
                DebugLog.TraceErr(string.Format("{0}, No currentRecMic", stackInfo));
                return;
            }

            // Target Template
            ProfileApplicationControlConfiguration appCtrl = ApplicationData.GetInstance().profile.appCtrlConfiguration;
            List<ProfileTemplateApplication> list = null;
            // This must pick the same list that ResetTemplateListView used, because the indices in
            // lstTemplatePairs point into it. Generation 2 and above use the recMic2
            // configuration.
            if (recMic.Generation >= 2)
            {
                list = appCtrl.recMic2Configuraton.templateAppList;
            }
            else
            {
                list = appCtrl.recMic1Configuraton.templateAppList;
            }

            // List Item
            for (int i = 1; i < lvTemplate.Items.Count; ++i)
            {
                // Row i, counting from 1, maps to lstTemplatePairs[i-1]. Row 0 has no enable flag
                // to save. When lstTemplatePairs is null, only row 0 exists and this loop does not
                // run.
                ProfileTemplateApplication templateApp = list[lstTemplatePairs[i-1].Value];
                if (templateApp.enable != lvTemplate.Items[i].Checked)
                {
                    templateApp.enable = lvTemplate.Items[i].Checked;
                }
            }

            // Target App
            if (lvTemplate.SelectedItems.Count > 0)
            {
                string targetApp = "";

                // Selecting row 0 stores an empty targetApp, which ResetTemplateListView reads as
                // the default template being selected. Any other row stores its template's target
                // path. With no selection, targetApp keeps its old value.
                Int32 selectedIndex = lvTemplate.SelectedIndices[0];
                if (selectedIndex >= 1)
                {
                    targetApp = list[lstTemplatePairs[selectedIndex - 1].Value].target;
                }

                ApplicationData.GetInstance().preference.targetApp = targetApp;
            }

            // Close
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name));

            // Close
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics graph = e.Graphics;

            Size sizeBound = this.Size;

            // With no system border, a 1-pixel silver frame is drawn. The -1 on width and height
            // keeps the right and bottom lines inside the form, because DrawRectangle covers width
            // plus one pixels.
            Pen pen1 = new Pen(Color.Silver, 1);
            graph.DrawRectangle(pen1, 0, 0, sizeBound.Width - 1, sizeBound.Height - 1);
            pen1.Dispose();
        }

        #endregion

        #region Template List View

        private void InitTemplateListView()
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name));

            // A Details view with one headerless column shows a single-column list with check
            // boxes and small icons. The column is 24 pixels narrower than the control.
            lvTemplate.View = View.Details;
            lvTemplate.MultiSelect = false;
            lvTemplate.SmallImageList = lstTemplateIcon;
            lvTemplate.HeaderStyle = ColumnHeaderStyle.None;
            lvTemplate.CheckBoxes = true;

            lvTemplate.Columns.Add("");
            lvTemplate.Columns[0].Width = (lvTemplate.Width - 24);
        }

        private void ResetTemplateListView()
        {
            string stackInfo = string.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(stackInfo);

            // Get Current RecMic
            RecMic recMic = RecMicList.GetInstance().CurrentRecMic;
            if (recMic == null)
            {
                DebugLog.TraceErr(string.Format("{0}, No currentRecMic", stackInfo));
                return;
            }

            // Target Template
            ProfileApplicationControlConfiguration appCtrl = ApplicationData.GetInstance().profile.appCtrlConfiguration;
            List<ProfileTemplateApplication> list = null;
            if (recMic.Generation >= 2)
            {
                list = appCtrl.recMic2Configuraton.templateAppList;
            }
            else
            {
                list = appCtrl.recMic1Configuraton.templateAppList;
            }

            // Clear List
            lvTemplate.Items.Clear();
            lstTemplateIcon.Images.Clear();

            // Sort List
            lstTemplatePairs = null;
            // Entry 0 of the template list never gets a custom row, because custom rows come from
            // entries 1 onward. Fewer than two entries therefore means there are no custom rows.
            if (list.Count >= 2)
            {
                Dictionary<string, int> pairs = new Dictionary<string, int>();

                for (int i = 1; i < list.Count; ++i)
                {
                    ProfileTemplateApplication templateApp = list[i];

                    string key = Path.GetFileNameWithoutExtension(templateApp.target);

                    // Keys must be unique in the dictionary, so a repeated name gets a number
                    // appended. For example, three targets whose file names without extension are
                    // all app get the keys app, app1 and app2, with each key tried in turn
                    // starting from the bare name.
                    int num = 1;
                    while (num <= 999)
                    {
                        if (!pairs.ContainsKey(key))
                        {
                            // Append
                            bool err = false;

                            try
                            {
                                pairs.Add(key, i);
                            }
                            catch (Exception e)
                            {
                                DebugLog.TraceErr(string.Format("{0} {1}", stackInfo, e.Message));
                                err = true;
                            }

                            if (err == false)
                            {
                                break;
                            }
                        }

                        key = string.Format("{0}{1}", Path.GetFileNameWithoutExtension(templateApp.target), num);
                        num++;
                    }

                    // Once the bare name and the suffixes 1 to 998 are all taken, num reaches 1000
                    // and the fill stops. This leaves the view empty and lstTemplatePairs null.
                    if (num > 999)
                    {
                        DebugLog.TraceErr(string.Format("{0}, Invalid template title", stackInfo));
                        return;
                    }
                }

                lstTemplatePairs = new List<KeyValuePair<string, int>>(pairs);
                lstTemplatePairs.Sort(new Comparison<KeyValuePair<string, int>>(CompareKeyValuePair));
            }

            // Default Template
            string title = string.Empty;
            bool isDefaultTemplateSelected = false;

            title = "(" + Localize.GetString("IDS_AC_DefaultTemplate") + ")";
            // An empty targetApp selects the default row, and that row is always checked.
            if (ApplicationData.GetInstance().preference.targetApp.Length <= 0)
            {
                isDefaultTemplateSelected = true;
            }
            lstTemplateIcon.Images.Add(Properties.Resources.TMP_Default);

            string[] items = { title };
            lvTemplate.Items.Add(new ListViewItem(items, lstTemplateIcon.Images.Count - 1));
            lvTemplate.Items[lvTemplate.Items.Count-1].Checked = true;
            lvTemplate.Items[lvTemplate.Items.Count-1].Selected = isDefaultTemplateSelected;

            // Custom Template
            if (lstTemplatePairs != null)
            {
                for (int i = 0; i < lstTemplatePairs.Count; ++i)
                {
                    ProfileTemplateApplication templateApp = list[lstTemplatePairs[i].Value];

                    // Get Icon
                    Icon icon = null;
                    // If the target's icon cannot be read, the error is logged and the generic
                    // application icon is used instead.
                    try
                    {
                        icon = Icon.ExtractAssociatedIcon(templateApp.target);
                    }
                    catch
                    {
                        DebugLog.TraceErr(string.Format("{0}, ExtractAssociatedIcon error: {1}", stackInfo, templateApp.target));
                    }
                    if (icon == null)
                    {
                        icon = SystemIcons.Application;
                    }
                    Image bitmap = icon.ToBitmap();

                    // Title
                    string templateTitle = Path.GetFileNameWithoutExtension(templateApp.target);

                    // Activation
                    bool isActivated = templateApp.enable;

                    // Selection
                    bool isSelected = false;
                    // The title shown is the bare file name, not the numbered key, so duplicate
                    // names appear with identical titles. A row is selected when its target equals
                    // targetApp, ignoring case.
                    if (String.Compare(ApplicationData.GetInstance().preference.targetApp, templateApp.target, true) == 0)
                    {
                        isSelected = true;
                    }

                    // Append Item
                    lstTemplateIcon.Images.Add(bitmap);

                    string[] itemTexts = { templateTitle };
                    lvTemplate.Items.Add(new ListViewItem(itemTexts, lstTemplateIcon.Images.Count-1));
                    lvTemplate.Items[lvTemplate.Items.Count-1].Checked = isActivated;
                    lvTemplate.Items[lvTemplate.Items.Count-1].Selected = isSelected;
                }
            }
        }

        #endregion
    }
}
