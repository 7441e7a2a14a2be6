/*
 * Shows one error record in a fixed dialog: a list row with the date, time and title from the
 * LogInfo copy the constructor keeps, and the log file path in a read-only text box. The load
 * handler sets localized texts, centres the form, builds the list columns and only then adds the
 * row. The open button hands the path to the platform's default opener, and the close button just
 * closes the form. A file that is missing or cannot be opened is only written to DebugLog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using System.Diagnostics;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// ログ情報表示ダイアログクラス
    /// </summary>
    public partial class LogForm : Form
    {
        private static readonly string className = "LogForm";

        /// <summary>
        /// ダイアログ ロード時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LogForm_Load(object sender, EventArgs e)
        {
            DebugLog.TraceDbg("(" + className + ":" + MethodBase.GetCurrentMethod().Name + ")");

            //********************************************************
            // ダイアログの表示文字列設定
            //********************************************************
            LocalizeStrings();

            //********************************************************
            // ダイアログの表示座標設定
            //********************************************************
            RCTUtility.DialogLoadCommonProc(this, null, null, this.btnClose, this.btnClose);
            // Set after DialogLoadCommonProc so this position replaces any it set; it centres on
            // the primary screen's working area, e.g. a 1920x1040 area and a 590x350 form give
            // (665, 345).
            this.Location = new System.Drawing.Point((Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2, (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2);

            //********************************************************
            // エラー情報リスト
            //********************************************************
            InitErrInfoListView();
            // Read-only, so the user can select and copy the path but not edit it.
            txtLogFile.ReadOnly = true;

            // 日付
            string strDate = logInfo.dateTime.ToString("yyyy/MM/dd");
            // 時刻
            string strTime = logInfo.dateTime.ToString("HH:mm:ss");
            // エラーメッセージ
            string strMessage = logInfo.strTitle;
            // The three strings fill the Date, Time and Info columns in that order, so
            // InitErrInfoListView must have created them first; the first string becomes the item
            // text and the rest become subitems.
            string[] arSubItems = { strDate, strTime, strMessage };
            lvErrInfo.Items.Add(new ListViewItem(arSubItems));

            // ログファイル
            txtLogFile.Text = logInfo.strLogFile;
        }

        /// <summary>
        /// 描画時の処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            RCTUtility.DialogPaintCommonProc(this, e, btnClose);
        }

        /// <summary>
        /// ログファイルを開くボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpenLogFile_Click(object sender, EventArgs e)
        {
            string strPrefix = "(" + className + ":" + MethodBase.GetCurrentMethod().Name + ")";
            DebugLog.TraceDbg(strPrefix);

            // ファイルの存在をチェック
            if (!File.Exists(logInfo.strLogFile))
            {
                // A missing file ends the handler with only a log entry; the user sees no message.
                DebugLog.TraceErr(strPrefix + " Not found, " + logInfo.strLogFile);
                return;
            }

            try
            {
                // Passing a file path opens it with the application associated with its extension.
                // Mono's Process.Start(file) runs no desktop opener for a document (it fails with
                // "Access denied"), so there the file goes to xdg-open.
                if (Type.GetType("Mono.Runtime") != null)
                {
                    // The quotes keep a path containing spaces together as one argument to
                    // xdg-open.
                    Process.Start("xdg-open", "\"" + logInfo.strLogFile + "\"");
                }
                else
                {
                    Process.Start(logInfo.strLogFile);
                }
            }
            catch
            {
                // Any exception from starting the process is caught and logged, so it never
                // escapes the click handler.
                DebugLog.TraceErr(strPrefix + " Failed to open log file, " + logInfo.strLogFile);
                return;
            }
        }

        /// <summary>
        /// 閉じるボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            DebugLog.TraceDbg("(" + className + ":" + MethodBase.GetCurrentMethod().Name + ")");
            // No DialogResult is set here; a modal form closed this way returns Cancel from
            // ShowDialog.
            this.Close();
        }

        /// <summary>
        /// 表示文字列設定
        /// </summary>
        private void LocalizeStrings()
        {
            DebugLog.TraceDbg("(" + className + ":" + MethodBase.GetCurrentMethod().Name + ")");

            this.Text = Localize.GetString("IDS_AppName_Title");
            this.lblErrInfo.Text = Localize.GetString("IDS_LogDlg_Error_Notification");
            this.lblLogFile.Text = Localize.GetString("IDS_LogDlg_Instruction_Message");
            this.btnOpenLogFile.Text = Localize.GetString("IDS_Button_OpenLog");
            this.btnClose.Text = Localize.GetString("IDS_Button_Close");
        }

        /// <summary>
        /// エラー情報リストビューコントロールの初期化
        /// </summary>
        private void InitErrInfoListView()
        {
            DebugLog.TraceDbg("(" + className + ":" + MethodBase.GetCurrentMethod().Name + ")");

            lvErrInfo.View = System.Windows.Forms.View.Details;
            lvErrInfo.FullRowSelect = true;
            lvErrInfo.MultiSelect = false;
            // Details view without a header row, so the column names added below are never shown.
            lvErrInfo.HeaderStyle = ColumnHeaderStyle.None;

            // 行線
            ImageList imglist = new ImageList();
            // The 1x20 image list makes each row 20 px tall; no image is ever added to it.
            imglist.ImageSize = new Size(1, 20);
            lvErrInfo.SmallImageList = imglist;

            // 2014/03/26 カラムヘッダーを追加
            lvErrInfo.Columns.Add("Date");
            lvErrInfo.Columns.Add("Time");
            lvErrInfo.Columns.Add("Info");

            // 2014/03/26 各カラムヘッダー幅を設定
            int ncColumnWidth;
            ncColumnWidth = Utility.MeasureStringWidth("0000/00/00", lvErrInfo.Font);
            const int nMARGIN1 = 5;
            // Each width is the measured sample text in the list's font plus 5 px, e.g. a 62 px
            // date sample gives 67 and a 50 px time sample gives 55.
            lvErrInfo.Columns[0].Width = ncColumnWidth + nMARGIN1;
            ncColumnWidth = Utility.MeasureStringWidth("00:00:00", lvErrInfo.Font);
            lvErrInfo.Columns[1].Width = ncColumnWidth + nMARGIN1;
            // The info column takes the rest: with the 550 px list and those widths, 550 - (67 +
            // 55) = 428, minus 5 gives 423.
            ncColumnWidth = lvErrInfo.Width - (lvErrInfo.Columns[0].Width + lvErrInfo.Columns[1].Width);
            lvErrInfo.Columns[2].Width = ncColumnWidth - nMARGIN1;
        }
    }
}
