/*
 * Turns a Dragon command profile's numeric command code into calls on DragonDll for button, slider
 * and motion events, and into localized text for display. The constructor takes its own copy of
 * the profile and fills four code lists that GetButtonEventExecuteType reads to classify each code
 * per input kind. ExecuteButtonEvent and ExecuteMotionEvent first ask DragonDll for a process name
 * and do nothing unless Utility reports that process as launched. They then handle the
 * press-sensitive codes themselves and pass every other code to the private Execute, which makes
 * one DragonDll call per code. Both handlers return true in every path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Reflection;

namespace RecMicConfigurationTool
{
    class DragonCmd : BaseCmd
    {
        /// <summary>
        /// Used with the current method name to build the "(DragonCmd:Method)" prefix at the start
        /// of every trace line.
        /// </summary>
        static readonly string className = "DragonCmd";
        // 各独自実行タイプのリスト
        private List<int> lstExeTypeButtonOff = new List<int>();
        /// <summary>
        /// Together with lstExeTypeButtonOff above, these four lists hold command codes. They are
        /// filled only by CreateExecuteTypeList from the constructor, and only
        /// GetButtonEventExecuteType reads them. The button lists and the slider lists are disjoint
        /// within each pair.
        /// </summary>
        private List<int> lstExeTypeButtonOnOff = new List<int>();
        /// <summary>
        /// Checked before lstExeTypeSliderOnOff for slider input; it holds only the dialog codes
        /// 103, 206 and 207.
        /// </summary>
        private List<int> lstExeTypeSliderOn = new List<int>();
        /// <summary>
        /// Slider codes that act on both the On and the Off event, such as microphone, cursor and
        /// playback codes.
        /// </summary>
        private List<int> lstExeTypeSliderOnOff = new List<int>();

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="profile">DragonCommandプロファイル</param>
        public DragonCmd(ProfileDragonCommand profile)
        {
            // The instance keeps a ProfileDragonCommand of its own, filled from the argument by
            // Copy, instead of holding the caller's object. Later casts of this.profile to
            // ProfileDragonCommand rely on this type.
            this.profile = new ProfileDragonCommand();
            this.profile.Copy(profile);
            // 各独自実行タイプのリストを作成する
            CreateExecuteTypeList();
        }

        /// <summary>
        /// Dispatches a press or release for a button (slider false) or a slider (slider true). For
        /// codes handled in the switch, On starts an action and any other event usually calls
        /// DragonMicrophoneOffAndStop.
        /// </summary>
        public override bool ExecuteButtonEvent(BaseCmd.ButtonEvent buttonEvent, bool slider)
        {
            string log = String.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(String.Format("{0} buttonEvent: {1}, slider: {2}", log, buttonEvent, slider));
            //Marshalにて文字列へ変換
            //別プロセスのプロセス名を文字列で確保
            string strDgnPrcName = Marshal.PtrToStringUni(DragonDll.DragonGetProcessName());
            DebugLog.TraceDbg(String.Format("{0} DgnPrcName {1}", log, strDgnPrcName));
            // Marshal.PtrToStringUni reads a UTF-16 string from the pointer DragonDll returns.
            // When Utility does not report that process as launched, no Dragon call is made.
            if (Utility.IsLaunchedProcess(strDgnPrcName) == false)
            {
                DebugLog.TraceDbg(String.Format("{0} Not launched DragonBar", log));
                // Returns true even though nothing was run, so callers cannot tell a skipped event
                // from an executed one.
                return true;
            }
            //Dragonプロファイルのselect文追加
            switch (((ProfileDragonCommand)this.profile).command)
            {
                // マイク ON （接続済みのマイクボタンによる）
                case 201://マイクを有効化
                    // Code 201 with a slider follows its position: On turns the microphone on, any
                    // other event stops it and turns it off. As a button, every event turns it on.
                    if (slider)
                    {
                        if (buttonEvent == BaseCmd.ButtonEvent.On)
                        {
                            DragonDll.DragonMicrophoneOn();
                        }
                        else
                        {
                            DragonDll.DragonMicrophoneOffAndStop();
                        }
                    }
                    else
                    {
                        DragonDll.DragonMicrophoneOn();
                    }
                    break;
                // Code 202 acts only for a slider: On puts the microphone to sleep, and any other
                // event turns it back on. Button events fall through to break and do nothing.
                case 202://マイクをスリープさせて有効化
                    if (slider)
                    {
                        if (buttonEvent == BaseCmd.ButtonEvent.On)
                        {
                            DragonDll.DragonMicrophoneSleeping();
                        }
                        else
                        {
                            DragonDll.DragonMicrophoneOn();
                        }
                    }
                    break;

                // マイク有効/無効の切り替え
                case 210://マイク有効/無効の切り替え
                    // The toggle acts only for button input; with a slider no call is made for
                    // either event.
                    if (slider == false)
                    {
                        DragonDll.DragonMicOnOff();
                    }
                    break;
                //プッシュ中は開始、それ以外は終了
                case 211://プッシュ中は開始、それ以外は終了
                    // Push-to-talk works the same for buttons and sliders: On opens the
                    // microphone, and any other event (the release) stops it and turns it off.
                    if (buttonEvent == BaseCmd.ButtonEvent.On)
                    {
                        DragonDll.DragonMicrophoneOn();
                    }
                    else
                    {
                        DragonDll.DragonMicrophoneOffAndStop();
                    }
                    break;

                // マイクをスリープにする
                case 213://マイクをスリープにする
                    // Sleep is sent only for button input; slider events for 213 are ignored.
                    if (slider == false)
                    {
                        DragonDll.DragonMicSleepOn();
                    }
                    break;

                // 前の文字へ移動
                case 301://カーソルを前の文字へ移動
                    // Codes 301 to 304 do not check slider: On moves or selects once, and any
                    // other event calls DragonMicrophoneOffAndStop.
                    if (buttonEvent == BaseCmd.ButtonEvent.On)
                    {
                        DragonDll.DragonMoveCursorBackward();
                    }
                    else
                    {
                        DragonDll.DragonMicrophoneOffAndStop();
                    }
                    break;

                // 次の文字へ移動
                case 302://カーソルを次の文字へ移動
                    if (buttonEvent == BaseCmd.ButtonEvent.On)
                    {
                        DragonDll.DragonMoveCurosrForward();
                    }
                    else
                    {
                        DragonDll.DragonMicrophoneOffAndStop();
                    }
                    break;

                // 1つ前の文字を選択
                case 303://カーソルを前の文字へ移動し、文字を選択する
                    if (buttonEvent == BaseCmd.ButtonEvent.On)
                    {
                        DragonDll.DragonSelectWordBackward();
                    }
                    else
                    {
                        DragonDll.DragonMicrophoneOffAndStop();
                    }
                    break;

                // 1つ後の文字を選択
                case 304://カーソルを次の文字へ移動し、文字を選択する
                    if (buttonEvent == BaseCmd.ButtonEvent.On)
                    {
                        DragonDll.DragonSelectWordForward();
                    }
                    else
                    {
                        DragonDll.DragonMicrophoneOffAndStop();
                    }
                    break;

                //カーソル位置から再生を開始
                case 501:
                    // For a slider, 501 plays from the cursor on On and stops on any other event.
                    // For a button, every event starts playback.
                    if (slider)
                    {
                        if (buttonEvent == BaseCmd.ButtonEvent.On)
                        {
                            DragonDll.DragonPlayFromCursor();
                        }
                        else
                        {
                            DragonDll.DragonMicrophoneOffAndStop();
                        }
                    }
                    else
                    {
                        DragonDll.DragonPlayFromCursor();
                    }
                    break;
                //高速再生
                case 502:
                // 502 and 503 share one branch, so both end up calling DragonFastPlayback.
                case 503:
                    if (slider)
                    {
                        if (buttonEvent == BaseCmd.ButtonEvent.On)
                        {
                            DragonDll.DragonFastPlayback();
                        }
                        else
                        {
                            DragonDll.DragonMicrophoneOffAndStop();
                        }
                    }
                    else
                    {
                        DragonDll.DragonFastPlayback();
                    }
                    break;
                // Same slider and button pattern as 501, with DragonRewind as the On action.
                case 504://レコードの巻き戻し
                    if (slider)
                    {
                        if (buttonEvent == BaseCmd.ButtonEvent.On)
                        {
                            DragonDll.DragonRewind();
                        }
                        else
                        {
                            DragonDll.DragonMicrophoneOffAndStop();
                        }
                    }
                    else
                    {
                        DragonDll.DragonRewind();
                    }
                    break;

                //プッシュ中のみ再生する処理
                case 505:
                    // Play only while held: On plays from the cursor and any other event stops,
                    // whatever the slider flag.
                    if (buttonEvent == BaseCmd.ButtonEvent.On)
                    {
                        DragonDll.DragonPlayFromCursor();
                    }
                    else
                    {
                        DragonDll.DragonMicrophoneOffAndStop();
                    }
                    break;

                // Every code not listed above goes to Execute, whatever the event or slider flag.
                // For example, 212 on either a press or a release always calls
                // DragonMicrophoneOffAndStop through Execute.
                default:
                    // 上記以外は同一の処理
                    Execute();
                    break;
            }
            // True is returned for every code, including codes that Execute does not handle.
            return true;
        }

        /// <summary>
        /// Handles a motion trigger, which has no press or release state. Each code gets a single
        /// action, so for example 211 only opens the microphone and nothing here closes it again.
        /// </summary>
        public override bool ExecuteMotionEvent()
        {
            string log = String.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(log);
            //Marshalにて文字列へ変換
            //別プロセスのプロセス名を文字列で確保
            string strDgnPrcName = Marshal.PtrToStringUni(DragonDll.DragonGetProcessName());
            DebugLog.TraceDbg(String.Format("{0} DgnPrcName {1}", log, strDgnPrcName));
            if (Utility.IsLaunchedProcess(strDgnPrcName) == false)
            {
                DebugLog.TraceDbg(String.Format("{0} Not launched DragonBar", log));
                return true;
            }
            // Both 505 and 501 map to DragonPlayFromCursor here, because a motion has no release
            // that could stop playback.
            switch (((ProfileDragonCommand)this.profile).command)
            {
                // マイク ON （接続済みのマイクボタンによる）
                case 201://マイクを有効化
                    DragonDll.DragonMicrophoneOn();
                    break;

                // マイク有効/無効の切り替え
                case 210://マイク有効/無効の切り替え
                    DragonDll.DragonMicOnOff();
                    break;
                //プッシュ中は開始、それ以外は終了
                case 211://プッシュ中は開始、それ以外は終了
                    DragonDll.DragonMicrophoneOn();
                    break;

                // マイクをスリープにする
                case 213://マイクをスリープにする
                    DragonDll.DragonMicSleepOn();
                    break;

                // 前の文字へ移動
                case 301://カーソルを前の文字へ移動
                    DragonDll.DragonMoveCursorBackward();
                    break;

                // 次の文字へ移動
                case 302://カーソルを次の文字へ移動
                    DragonDll.DragonMoveCurosrForward();
                    break;

                // 1つ前の文字を選択
                case 303://カーソルを前の文字へ移動し、文字を選択する
                    DragonDll.DragonSelectWordBackward();
                    break;

                // 1つ後の文字を選択
                case 304://カーソルを次の文字へ移動し、文字を選択する
                    DragonDll.DragonSelectWordForward();
                    break;

                //カーソル位置から再生を開始
                case 501:
                    DragonDll.DragonPlayFromCursor();
                    break;
                //高速再生
                case 502:
                case 503:
                    DragonDll.DragonFastPlayback();
                    break;
                case 504://レコードの巻き戻し
                    DragonDll.DragonRewind();
                    break;
                case 505:
                    DragonDll.DragonPlayFromCursor();
                    break;

                case 202://マイクをスリープさせて有効化
                         // 押している間 特定動作」はプレス中以外の処理を持たないので実行すべき処理が無い
                    break;
                // As in ExecuteButtonEvent, codes not handled here, such as 101 or 601, are run by
                // Execute.
                default:
                    // 上記以外は同一の処理
                    Execute();
                    break;
            }
            return true;
        }

        /// <summary>
        /// The type label is a fixed localized resource and does not depend on the command code.
        /// </summary>
        public override string GetTypeString()
        {
            return Localize.GetString("IDS_ECD_Type_Item_Dragon");
        }

        /// <summary>
        /// Maps the command code to its localized display name. An unknown code leaves value as
        /// string.Empty, so the method never returns null from this switch.
        /// </summary>
        public override string GetValueString()
        {
            string value = string.Empty;
            ProfileDragonCommand profile = (ProfileDragonCommand)this.profile;
            switch (profile.command)
            {
                case 101: value = Localize.GetString("IDC_DragonEditor_Item_DragonMenu"); break;
                case 102: value = Localize.GetString("IDC_DragonEditor_Item_DictationBox"); break;
                case 103: value = Localize.GetString("IDC_DragonEditor_Item_CreateCommand"); break;
                case 201: value = Localize.GetString("IDC_DragonEditor_Item_MicOn"); break;
                case 202: value = Localize.GetString("IDC_DragonEditor_Item_MicSleep"); break;
                case 203: value = Localize.GetString("IDC_DragonEditor_Item_CorrectionMenu"); break;
                case 204: value = Localize.GetString("IDC_DragonEditor_Item_Capitalize"); break;
                case 205: value = Localize.GetString("IDC_DragonEditor_Item_Compound"); break;
                case 206: value = Localize.GetString("IDC_DragonEditor_Item_NewWord"); break;
                case 207: value = Localize.GetString("IDC_DragonEditor_Item_TrainWord"); break;
                case 208: value = Localize.GetString("IDC_DragonEditor_Item_TranscribeRecording"); break;
                case 209: value = Localize.GetString("IDC_DragonEditor_Item_TransferText"); break;
                case 210: value = Localize.GetString("IDC_DragonEditor_Item_MicToggle"); break;
                case 211: value = Localize.GetString("IDC_DragonEditor_Item_MicDuringPush"); break;
                case 212: value = Localize.GetString("IDC_DragonEditor_Item_MicOffStop"); break;
                case 213: value = Localize.GetString("IDC_DragonEditor_Item_MicSleepOn"); break;
                case 301: value = Localize.GetString("IDC_DragonEditor_Item_CursorBackword"); break;
                case 302: value = Localize.GetString("IDC_DragonEditor_Item_CursorForward"); break;
                case 303: value = Localize.GetString("IDC_DragonEditor_Item_SelectBack"); break;
                case 304: value = Localize.GetString("IDC_DragonEditor_Item_SelectForward"); break;
                case 305: value = Localize.GetString("IDC_DragonEditor_Item_PressOK"); break;
                case 306: value = Localize.GetString("IDC_DragonEditor_Item_PressCancel"); break;
                case 307: value = Localize.GetString("IDC_DragonEditor_Item_TabForward"); break;
                case 308: value = Localize.GetString("IDC_DragonEditor_Item_PreviousField"); break;
                case 309: value = Localize.GetString("IDC_DragonEditor_Item_NextField"); break;
                case 310: value = Localize.GetString("IDC_DragonEditor_Item_ClearDelimiters"); break;
                case 401: value = Localize.GetString("IDC_DragonEditor_Item_SwitchNormalMode"); break;
                case 402: value = Localize.GetString("IDC_DragonEditor_Item_SwitchDictationMode"); break;
                case 403: value = Localize.GetString("IDC_DragonEditor_Item_SwitchCommandMode"); break;
                case 404: value = Localize.GetString("IDC_DragonEditor_Item_SwitchNumberMode"); break;
                case 405: value = Localize.GetString("IDC_DragonEditor_Item_SwitchSpellMode"); break;
                case 406: value = Localize.GetString("IDC_DragonEditor_Item_SwitchHiddenMode"); break;
                case 501: value = Localize.GetString("IDC_DragonEditor_Item_Play"); break;
                case 502: value = Localize.GetString("IDC_DragonEditor_Item_FastPlayback"); break;
                case 503: value = Localize.GetString("IDC_DragonEditor_Item_FastForward"); break;
                case 504: value = Localize.GetString("IDC_DragonEditor_Item_Rewind"); break;
                case 505: value = Localize.GetString("IDC_DragonEditor_Item_PlayDuringPush"); break;
                case 506: value = Localize.GetString("IDC_DragonEditor_Item_PlayToggle"); break;
                // The user-command label is followed by the stored command text in parentheses.
                // For example, a userCommand of "abc" yields the group label plus "(abc)".
                case 601:
                    value = Localize.GetString("IDC_DragonEditor_Group_UserCommand");
                    value += String.Format("({0})", profile.userCommand);
                    break;
            }
            return value;
        }

        /// <summary>
        /// Exposes the stored integer code as the ProfileDragonCommand.CommandId enum by a plain
        /// cast, so a code without a matching enum member still converts.
        /// </summary>
        public ProfileDragonCommand.CommandId CommandId
        {
            get
            {
                return (ProfileDragonCommand.CommandId)(((ProfileDragonCommand)profile).command);
            }
        }

        /// <summary>
        /// Classifies the current command for slider or button input using the lists built in the
        /// constructor. Codes in neither list of the chosen pair yield None.
        /// </summary>
        public override ButtonEventExecuteType GetButtonEventExecuteType(bool slider)
        {
            ProfileDragonCommand prof = (ProfileDragonCommand)profile;
            // For a slider, the On list is checked before the OnOff list. For example, 206 gives
            // On, 201 gives OnOff and 210 gives None.
            if (slider)
            {
                if (lstExeTypeSliderOn.Contains(prof.command) == true)
                {
                    return ButtonEventExecuteType.On;
                }
                else if (lstExeTypeSliderOnOff.Contains(prof.command) == true)
                {
                    return ButtonEventExecuteType.OnOff;
                }
            }
            else
            {
                // For a button, the Off list is checked before the OnOff list. For example, 201
                // gives Off and 211 gives OnOff.
                if (lstExeTypeButtonOff.Contains(prof.command) == true)
                {
                    return ButtonEventExecuteType.Off;
                }
                else if (lstExeTypeButtonOnOff.Contains(prof.command) == true)
                {
                    return ButtonEventExecuteType.OnOff;
                }
            }
            // Reached by every code not in the two lists for the input kind, such as 101, 210 and
            // 601 in both cases.
            return ButtonEventExecuteType.None;
        }

        /// <summary>
        /// 各独自実行タイプのリストを作成する
        /// </summary>
        /// <returns>なし</returns>
        private void CreateExecuteTypeList()
        {
            //プレス（ボタンオフ）時にコマンド実行
            lstExeTypeButtonOff.Add(103);   //新規コマンド作成ダイアログを表示
            // The lists start empty and this method runs once, from the constructor. A code may
            // sit in both a button list and a slider list: 201 is Off for a button and OnOff for a
            // slider.
            lstExeTypeButtonOff.Add(201);   //マイク接続済みのマイクボタンによるオンオフ
            lstExeTypeButtonOff.Add(206);   //New Wordダイアログを表示
            lstExeTypeButtonOff.Add(207);   //Trainダイアログを表示
            lstExeTypeButtonOff.Add(212);   //現在の音声入力を Stop (Microphone) で停止し、マイクはオフにする
            lstExeTypeButtonOff.Add(501);   //再生を開始する
            lstExeTypeButtonOff.Add(502);   //高速再生
            lstExeTypeButtonOff.Add(503);   //早送り
            lstExeTypeButtonOff.Add(504);   //レコードの巻き戻し
            //押している間 / プレス動作にOn/ Offトグルを行うコマンド
            lstExeTypeButtonOnOff.Add(211); //押している間 / プレス動作にOn/ Offトグルを行うコマンド
            // These cursor codes match the cases in ExecuteButtonEvent that act on On and stop on
            // any other event.
            lstExeTypeButtonOnOff.Add(301); //カーソルを前の文字へ移動
            lstExeTypeButtonOnOff.Add(302); //カーソルを次の文字へ移動
            lstExeTypeButtonOnOff.Add(303); //カーソルを前の文字へ移動し、文字を選択する
            lstExeTypeButtonOnOff.Add(304); //カーソルを次の文字へ移動し、文字を選択する
            lstExeTypeButtonOnOff.Add(505);//押している間のみ再生を行う
            //スライダーオン - 要求時にコマンド実行する
            lstExeTypeSliderOn.Add(103);    //新規コマンド作成ダイアログを表示
            // Dialog codes are classed On for sliders, but they still reach Execute through the
            // default branch for any event.
            lstExeTypeSliderOn.Add(206);    //New Wordダイアログを表示
            lstExeTypeSliderOn.Add(207);    //Trainダイアログを表示
            //スライダーオン - 要求時にOn/ Offトグルを行うコマンド
            lstExeTypeSliderOnOff.Add(201); //マイク ON （接続済みのマイクボタンによる）
            // 202 appears only among the slider lists, which matches ExecuteButtonEvent acting on
            // 202 only when slider is true.
            lstExeTypeSliderOnOff.Add(202); //マイクをスリープさせて有効化
            lstExeTypeSliderOnOff.Add(301); //カーソルを前の文字へ移動
            lstExeTypeSliderOnOff.Add(302); //カーソルを次の文字へ移動
            lstExeTypeSliderOnOff.Add(303); //カーソルを前の文字へ移動し、文字を選択する
            lstExeTypeSliderOnOff.Add(304); //カーソルを次の文字へ移動し、文字を選択する
            lstExeTypeSliderOnOff.Add(501); //再生を開始する
            lstExeTypeSliderOnOff.Add(502); //高速再生
            lstExeTypeSliderOnOff.Add(503); //早送り
            lstExeTypeSliderOnOff.Add(504);//レコードの巻き戻し
        }

        /// <summary>
        /// Runs the codes that need no press-state handling with one DragonDll call each. Codes
        /// without a case, including those handled directly by the event methods, do nothing here.
        /// </summary>
        private bool Execute()
        {
            DebugLog.TraceDbg(String.Format("({0}:{1})", className, System.Reflection.MethodBase.GetCurrentMethod().Name));

            ProfileDragonCommand prof = (ProfileDragonCommand)profile;

            // The switch has no default, so a code outside these cases is silently ignored and
            // true is still returned.
            switch (prof.command)
            {
                // DragonBarプルダウンメニューを表示する
                case 101: //DragonBarプルダウンメニューを表示する (Show DragonBar Dropdown Menu)コマンド.
                    DragonDll.DragonShowDragonBarMenu();
                    break;
                // ディクテーションボックス表示
                case 102:
                    DragonDll.DragonShowDictationBox();
                    break;

                // Dragon プルダウンメニュー > New Macro Command (OnPushのみ)コマンド
                case 103: //「新規マクロコマンド作成」ダイアログへのショートカット
                    DragonDll.DragonCreateNewCommand();
                    break;

                // 補正メニューを開く
                case 203: //訂正ダイアログを開く
                    DragonDll.DragonCorrectionMenu();
                    break;
                // 音声入力した語句の大文字化処理を行う
                case 204: // 「大文字化」タスクを実施
                    DragonDll.DragonCapitalizeThat();
                    break;
                // 2語間の間隔を調整し結合して複合語にする
                case 205: // 連結タスクを実行
                    DragonDll.DragonCompoundWords();
                    break;
                // テキストの入力単位を単語単位として登録する  押して語句登録ダイアログ表示
                case 206: // 「新規単語(一つの単語を登録するためのリンク)」ダイアログへのショートカット
                    DragonDll.DragonNewWord();
                    break;
                // 音声入力した語句で、認識されなかった場合に登録する時 //押して語句登録ダイアログ表示
                case 207: // 「語句登録(単一または複数の単語を登録するためのリンク)」ダイアログへのショートカット
                    DragonDll.DragonTrainWord();
                    break;
                // 音声データから文字に起こす
                case 208: //「転記(録音のトランスクリプション)」ダイアログへのショートカット
                    DragonDll.DragonTranscribeRec();
                    break;
                // 選択したテキストを場の入力フィールドに転送する
                case 209: //「テキスト転送」選択テキストの転送タスクを実行
                    DragonDll.DragonTransferText();
                    break;

                // マイク オフ
                case 212: //現在の音声入力を Stop (Microphone) で停止し、マイクはオフにする.
                    DragonDll.DragonMicrophoneOffAndStop();
                    break;

                // PressOKキーが実行されます。
                case 305:
                    DragonDll.DragonPressOk();
                    break;

                // PressCancel キーが実行されます
                case 306:
                    DragonDll.DragonPressCancel();
                    break;
                case 307: // 「Tabキー(各モード共通、次フィールドに移動)」を押す
                    DragonDll.DragonTabForward();
                    break;

                // シフト + Tab キー
                case 308://前フィールドに移動
                    DragonDll.DragonPreviousField();
                    break;

                case 309://次フィールドに移動
                    DragonDll.DragonNextField();
                    break;

                case 310://フィールドの区切り文字を削除する
                    DragonDll.DragonClearFieldDelimiters();
                    break;

                /***************************
                // ** モード変更
                ***************************/
                case 401://ノーマルモードに切り替える
                    DragonDll.DragonNormalMode();
                    break;
                case 402://ディクテーションモードに切り替える
                    DragonDll.DragonDictationMode();
                    break;
                case 403://コマンドモードに切り替える
                    DragonDll.DragonCommandMode();
                    break;
                case 404://数字モードに切り替える
                    DragonDll.DragonNumbersMode();
                    break;
                case 405://スペルモードに切り替える
                    DragonDll.DragonSpellMode();
                    break;
                case 406://隠しモードに切り替える
                    DragonDll.DragonHiddenMode();
                    break;

                // Play/Pause)
                case 506://Play/Pause(再生/一時停止) 押すごとに再生/一時停止)オンオフ動作
                    // Each call toggles playback, so repeated presses alternate between playing
                    // and pausing without this class tracking the state.
                    DragonDll.DragonPlaybackToggle();
                    break;
                case 601://ユーザコマンドを実行
                    // The stored userCommand text from the profile is passed unchanged to
                    // DragonDll.
                    DragonDll.DragonUserCommands(prof.userCommand);
                    break;
            }
            // Always true; the caller of Execute does not use the value.
            return true;
        }
    }
}
