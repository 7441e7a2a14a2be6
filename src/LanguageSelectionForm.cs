/*
 * Lets the user pick the display language from a drop-down of native language names, and on OK
 * writes the matching language id into the shared preference. The load handler fills the list from
 * Localize, preselects the entry for preference.languageId, then calls
 * RCTUtility.DialogLoadCommonProc. The OK handler maps the chosen native name back to a
 * LanguageInfo. Cancel leaves the preference as it was.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Xml.Serialization;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// 使用言語選択ダイアログクラス
    /// </summary>
    public partial class LanguageSelectionForm : Form
    {
        /// <summary>
        /// Owner form from the caller, kept only so the load handler can pass it to
        /// RCTUtility.DialogLoadCommonProc.
        /// </summary>
        private Form frmParent;

        private static readonly string className = "LanguageSelectionForm";

        public LanguageSelectionForm(Form frmParent)
        {
            InitializeComponent();

            this.frmParent = frmParent;

            // Set after InitializeComponent so these values replace the designer defaults, giving
            // a fixed-size dialog with no icon, minimize or maximize box.
            this.ShowIcon = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
        }

        /// <summary>
        /// ダイアログ ロード時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LanguageSelectionForm_Load(object sender, EventArgs e)
        {
            DebugLog.TraceDbg("(" + className + ":" + MethodBase.GetCurrentMethod().Name + ")");

            //********************************************************
            // ダイアログの表示文字列設定
            //********************************************************
            LocalizeStrings();

            //********************************************************
            // 表示言語コンボボックス
            //********************************************************
            // コンボボックスのスタイル
            this.cmbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;

            // コンボボックスに表示できる言語（母語）のリストを登録
            List<string> langList = Localize.GetInstance().GetNativeLanguageNameList();
            // The items are the native names themselves, so the selected string is the key
            // btnOk_Click uses to look the language up again.
            foreach (string lang in langList)
            {
                this.cmbLanguage.Items.Add(lang);
            }

            // 初期選択設定
            LanguageInfo existInfo = Localize.GetInstance().GetLanguageInfoWithLanguageId(ApplicationData.GetInstance().preference.languageId);
            // existInfo is null for an id Localize does not know; the else branch then needs
            // langList to hold at least one entry, because index 0 on an empty combo box throws.
            if (existInfo != null)
            {
                cmbLanguage.SelectedItem = existInfo.nativeName;
            }
            else
            {
                // 設定ファイルに設定されている言語がコンボボックスの中になければ
                // 先頭を選択する。
                cmbLanguage.SelectedIndex = 0;
            }

            // Called only after the texts and items are in place; btnOk is passed twice, as the
            // first button and as the last argument.
            RCTUtility.DialogLoadCommonProc(this, frmParent, btnOk, btnCancel, btnOk);
        }

        /// <summary>
        /// 描画時の処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            RCTUtility.DialogPaintCommonProc(this, e, btnOk);
        }

        /// <summary>
        /// OKボタン押下動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg("(" + className + ":" + MethodBase.GetCurrentMethod().Name + ")");

            // 言語IDを設定
            LanguageInfo info = Localize.GetInstance().GetLanguageInfoWithNativeName((string)cmbLanguage.SelectedItem);
            // If no language matches the selected name, the preference keeps its old value, yet
            // the dialog still closes with OK.
            if (info != null)
            {
                if (ApplicationData.GetInstance().preference.languageId != info.languageId)
                {
                    // Only the preference object held by ApplicationData changes here; this method
                    // saves nothing.
                    ApplicationData.GetInstance().preference.languageId = info.languageId;
                }
            }

            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// キャンセルボタン押下動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg("(" + className + ":" + MethodBase.GetCurrentMethod().Name + ")");
            // No language is written, so preference.languageId keeps the value it had before the
            // dialog opened.
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 表示文字列設定
        /// </summary>
        private void LocalizeStrings()
        {
            DebugLog.TraceDbg("(" + className + ":" + MethodBase.GetCurrentMethod().Name + ")");

            // Each text comes from Localize.GetString by resource key and replaces a designer
            // placeholder such as "label1" or "button1".
            this.Text = Localize.GetString("IDS_LanguageDlg_Title");
            this.lblMessage.Text = Localize.GetString("IDS_LanguageDlg_Message");
            this.btnOk.Text = Localize.GetString("IDS_Button_OK");
            this.btnCancel.Text = Localize.GetString("IDS_Button_Cancel");
        }
    }
}
