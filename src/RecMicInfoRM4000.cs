/*
 * Supplies one recorder-microphone model's fixed defaults to the shared RecMicInfo base. These are
 * its pictures, default user ID, push button type, and which buttons and functions exist, where
 * each button is drawn, and the key output assigned to each button in two keyboard-mode tables.
 * The constructor first sets the single-value fields and then runs the private reset methods in a
 * fixed order. Each reset method fills one collection that the base class holds. The button and
 * function collections are created fresh here. The two keyboard tables are only appended to,
 * through a scratch key list that is cleared and refilled before each entry.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Media;
using OlyAudCom = interop.SoltaRel;



namespace RecMicConfigurationTool
{
	/// <summary>
	/// Model-specific subclass: nothing here reads the data back; it only fills the protected state
	/// inherited from RecMicInfo, so any new button must be added consistently to the draw
	/// dictionary, the supported list and both keyboard tables.
	/// </summary>
	internal class RecMicInfoRM4000 : RecMicInfo
	{
		/// <summary>
		/// The base constructor runs before this body by C# rules, so any base collections that the
		/// keyboard reset methods append to already exist when they are called below.
		/// </summary>
		public RecMicInfoRM4000()
		{
			//製品のジェネレーションを設定
			this.generation				= 2;
			//コンフィグレーション用画像を設定
			this.imgRecMic				= Properties.Resources.RM4000;
			// The picture and its hit mask are both set here, and every draw entry below is
			// positioned against this same picture, so changing one image means re-checking the
			// coordinates in ResetButtonDrawInfoDictionaries.
			this.imgHitMask				= Properties.Resources.RM4000_HitMask;
			//デフォルトのUserIDを設定
			this.strDefaultUserId 		= "RM_4000P";
			//ボタンタイプを設定
			this.buttonType				= OlyAudCom.oaButtonType.OA_BUTTONTYPE_PUSH;
			//キーボードモードの設定
			this.mouseAvailable 		= false;
			//対象機種のボタン描画情報を初期設定
			ResetButtonDrawInfoDictionaries();
			//対象機種がサポートするボタンIDを初期設定
			ResetSupportedButtonIdList();
			//対象機種がサポートする機能IDを初期設定
			ResetSupportedFunctionIdList();
			//キーボードモード設定を初期化
			ResetKeyboardModeSettings_Dragon();
			// The two keyboard tables are independent, so the order of these last two calls does
			// not matter; the earlier resets only build draw and ID lists and are not read by
			// them.
			ResetKeyboardModeSettings_Windows();
		}
		#region 対象機種固有の初期値設定メソッド群
		/***	コンフィグレーションツール	***/
		//対象機種のボタン描画情報を初期設定
		private void ResetButtonDrawInfoDictionaries()
		{
			//対象機種でサポートするボタンとその描画情報の辞書キー、枠色、左上座標、描画画像、境界画像を初期値として設定
			this.dicButtonDrawInfo = new Dictionary<OlyAudCom.oaButtonID, ButtonDrawInfo>();
			// Fifteen entries, one per button in lstSupportedButtonIds, each button ID used once;
			// every entry passes null for the last image argument, and the colour given with each
			// button is its own distinct value.
			this.AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_REC	,	Color.FromArgb(034,177,076), new Point(062,122),	Properties.Resources.RecMic2Parts0034,	null);
			this.AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_PLAY,		Color.FromArgb(000,162,232), new Point(062,153),	Properties.Resources.RecMic2Parts0037,	null);
			this.AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_NEW	,	Color.FromArgb(136,0,021),	 new Point(032,104),	Properties.Resources.RecMic2Parts0031,	null);
			this.AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_INSERT,	Color.FromArgb(163,73,164),  new Point(090,104),	Properties.Resources.RecMic2Parts0033,	null);
			this.AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_INDEX	,	Color.FromArgb(255,127,039), new Point(062,104),	Properties.Resources.RecMic2Parts0032,	null);
			this.AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_REW	,	Color.FromArgb(237,28,036),  new Point(032,127),	Properties.Resources.RecMic2Parts0035,	null);
			this.AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_FF		,	Color.FromArgb(112,146,190), new Point(090,127),	Properties.Resources.RecMic2Parts0036,	null);
			this.AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_F	,	Color.FromArgb(153,217,234), new Point(032,193),	Properties.Resources.RecMic2Parts0038,	null);
			this.AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_G	,	Color.FromArgb(000,0,0),     new Point(061,194),	Properties.Resources.RecMic2Parts0039,	null);
			this.AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_H	,	Color.FromArgb(181,230,29),  new Point(091,193),	Properties.Resources.RecMic2Parts0040,	null);
			this.AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_A	,	Color.FromArgb(255,201,14),  new Point(032,224),	Properties.Resources.RecMic2Parts0042,	null);
			this.AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_B	,	Color.FromArgb(255,174,201), new Point(032,241),	Properties.Resources.RecMic2Parts0044,	null);
			this.AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_C	,	Color.FromArgb(185,122,087), new Point(090,224),	Properties.Resources.RecMic2Parts0043,	null);
			this.AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_D	,	Color.FromArgb(000,255,255), new Point(090,241),	Properties.Resources.RecMic2Parts0045,	null);
			// FUNC_E is drawn well to the right (x 169) of the three columns the other buttons use
			// (x about 32, 62 and 90), so its coordinates are not a pattern to copy when adding
			// buttons.
			this.AddButtonDrawInfo(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_E	,	Color.FromArgb(255,000,255), new Point(169,209),	Properties.Resources.RecMic2Parts0041,	null);
		}

		//対象機種がサポートするボタンIDを初期設定
		private void ResetSupportedButtonIdList()
		{
			// Same fifteen button IDs as the draw dictionary, in a different order; the list is
			// replaced rather than cleared, so a second call discards the previous contents.
			this.lstSupportedButtonIds = new List<OlyAudCom.oaButtonID>();
			this.lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_NEW);
			this.lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_INSERT);
			this.lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_REC);
			this.lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_PLAY);
			this.lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_INDEX);
			this.lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_REW);
			this.lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_FF);
			this.lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_A);
			this.lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_B);
			this.lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_C);
			this.lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_D);
			this.lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_F);
			this.lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_G);
			this.lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_H);
			this.lstSupportedButtonIds.Add(OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_E);
		}
		//対象機種がサポートする機能IDを初期設定
		private void ResetSupportedFunctionIdList()
		{
			// Nineteen function IDs, more than the fifteen buttons, because the list also holds
			// functions with no button of their own, such as the volume and mute entries below.
			this.lstSupportedFunctionIds = new List<OlyAudCom.oaFunctionID>();
			this.lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_NEW);
			this.lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_INSERT);
			this.lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_REC);
			this.lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_PLAY);
			this.lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_INDEX);
			this.lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_REW);
			this.lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_FF);
			// Volume down and up have no matching button ID in either the draw dictionary or the
			// supported button list.
			this.lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_VOLUMEDOWN);
			this.lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_VOLUMEUP);
			this.lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_FUNC_A);
			this.lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_FUNC_B);
			this.lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_FUNC_C);
			this.lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_FUNC_D);
			this.lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_FUNC_F);
			this.lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_FUNC_G);
			this.lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_FUNC_H);
			this.lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_FUNC_E);
			// Mute and disable end the list and, like the volume pair, match no button ID.
			this.lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_MUTE);
			this.lstSupportedFunctionIds.Add(OlyAudCom.oaFunctionID.OA_FUNCTIONID_DISABLE);
		}
		//キーボード関連
		private void ResetKeyboardModeSettings_Dragon()
		{
			// A single scratch list is reused for every entry; it is cleared and refilled before
			// each call, so each entry must take its key codes from the list during its own
			// AddKeyboardSettings call, and holding on to the list would leave every entry with
			// the last contents.
			List<int>	lstVirtualKeyCode	= new List<int>();

			// The list is brand new here, so this first Clear changes nothing; it is kept so every
			// entry block has the same clear-fill-add shape.
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x09);	//TABキーコード
			// Five-argument form: the button, 0x00, a second numeric value, the key list, and the
			// output method; every five-argument entry in both tables passes 0x00 and the LONG
			// output method, and only the second value and the keys vary.
			AddKeyboardSettings(this.lstKeyboardModeSettings_Dragon, OlyAudCom.oaButtonID.OA_BUTTONID_NEW     , 0x00, 0x02, lstVirtualKeyCode	, OlyAudCom.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
			
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x09);	//TABキーコード
			AddKeyboardSettings(this.lstKeyboardModeSettings_Dragon, OlyAudCom.oaButtonID.OA_BUTTONID_INSERT  , 0x00, 0x00, lstVirtualKeyCode	, OlyAudCom.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
			
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x6B);	//+キーコード
			AddKeyboardSettings(this.lstKeyboardModeSettings_Dragon, OlyAudCom.oaButtonID.OA_BUTTONID_REC     , 0x00, 0x00, lstVirtualKeyCode	, OlyAudCom.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
			
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x0D);	//Enterキーコード
			AddKeyboardSettings(this.lstKeyboardModeSettings_Dragon, OlyAudCom.oaButtonID.OA_BUTTONID_PLAY    , 0x00, 0x00, lstVirtualKeyCode	, OlyAudCom.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
			
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x44);	//Dキーコード
			// INDEX and FUNC_F (further down) both get D with the same 0x03 value, so the two
			// buttons produce identical output in this table.
			AddKeyboardSettings(this.lstKeyboardModeSettings_Dragon, OlyAudCom.oaButtonID.OA_BUTTONID_INDEX , 0x00, 0x03, lstVirtualKeyCode	, OlyAudCom.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
			
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x25);	//←キーコード（左矢印）
			AddKeyboardSettings(this.lstKeyboardModeSettings_Dragon, OlyAudCom.oaButtonID.OA_BUTTONID_REW     , 0x00, 0x03, lstVirtualKeyCode	, OlyAudCom.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
			
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x4E);	//Nキーコード
			AddKeyboardSettings(this.lstKeyboardModeSettings_Dragon, OlyAudCom.oaButtonID.OA_BUTTONID_FF      , 0x00, 0x03, lstVirtualKeyCode	, OlyAudCom.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
			
			lstVirtualKeyCode.Clear();
			// The key list is left empty here, so this entry carries only its numeric value 0x01
			// and no virtual key; FUNC_C below does the same with 0x02.
			AddKeyboardSettings(this.lstKeyboardModeSettings_Dragon, OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_A  , 0x00, 0x01, lstVirtualKeyCode	, OlyAudCom.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
			
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x54);	//Tキーコード
			AddKeyboardSettings(this.lstKeyboardModeSettings_Dragon, OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_B  , 0x00, 0x03, lstVirtualKeyCode	, OlyAudCom.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);

			lstVirtualKeyCode.Clear();
			AddKeyboardSettings(this.lstKeyboardModeSettings_Dragon, OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_C  , 0x00, 0x02, lstVirtualKeyCode	, OlyAudCom.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
			
			// Three-argument form with no numeric value, key list or output method; FUNC_D and
			// FUNC_E both use it in this table.
			AddKeyboardSettings(this.lstKeyboardModeSettings_Dragon, OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_D  , 0x00);
			
			AddKeyboardSettings(this.lstKeyboardModeSettings_Dragon, OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_E  , 0x00);
			
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x44);	//Dキーコード
			// FUNC_B and FUNC_G (next) both get T with 0x03, matching the INDEX/FUNC_F pair, so
			// two pairs of buttons share output here.
			AddKeyboardSettings(this.lstKeyboardModeSettings_Dragon, OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_F  , 0x00, 0x03, lstVirtualKeyCode	, OlyAudCom.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
			
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x54);	//Tキーコード
			AddKeyboardSettings(this.lstKeyboardModeSettings_Dragon, OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_G  , 0x00, 0x03, lstVirtualKeyCode	, OlyAudCom.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
			
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x48);	//Hキーコード
			AddKeyboardSettings(this.lstKeyboardModeSettings_Dragon, OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_H , 0x00, 0x03, lstVirtualKeyCode	, OlyAudCom.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);


		}
		/// <summary>
		/// Builds the second table the same way, again one entry per supported button, but with its
		/// own key and value choices; it shares no state with the _Dragon table except the pattern
		/// of a reused scratch list.
		/// </summary>
		private void ResetKeyboardModeSettings_Windows()
		{
			List<int>	lstVirtualKeyCode	= new List<int>();

			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x25);	//←キーコード
			// NEW and REW (below) both send the left-arrow key and differ only in the numeric
			// value, 0x01 here against 0x03; INSERT and FF pair up the same way on the right
			// arrow.
			AddKeyboardSettings(this.lstKeyboardModeSettings_Windows, OlyAudCom.oaButtonID.OA_BUTTONID_NEW     , 0x00, 0x01, lstVirtualKeyCode, OlyAudCom.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);

			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x27);	//→キーコード
			AddKeyboardSettings(this.lstKeyboardModeSettings_Windows, OlyAudCom.oaButtonID.OA_BUTTONID_INSERT  , 0x00, 0x01, lstVirtualKeyCode, OlyAudCom.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
			
			lstVirtualKeyCode.Clear();
			// REC gets no virtual key and only the value 0x09, the same empty-list case as FUNC_A
			// and FUNC_C in the _Dragon table.
			AddKeyboardSettings(this.lstKeyboardModeSettings_Windows, OlyAudCom.oaButtonID.OA_BUTTONID_REC     , 0x00, 0x09, lstVirtualKeyCode, OlyAudCom.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);

			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x0D);	//Enterキーコード
			AddKeyboardSettings(this.lstKeyboardModeSettings_Windows, OlyAudCom.oaButtonID.OA_BUTTONID_PLAY    , 0x00, 0x00, lstVirtualKeyCode, OlyAudCom.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
			
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x09);	//TABキーコード
			AddKeyboardSettings(this.lstKeyboardModeSettings_Windows, OlyAudCom.oaButtonID.OA_BUTTONID_INDEX , 0x00, 0x00, lstVirtualKeyCode, OlyAudCom.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
			
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x25);	//←キーコード
			// Same left-arrow key as NEW above but with 0x03, so changing either entry's key alone
			// would merge or separate the two buttons' output.
			AddKeyboardSettings(this.lstKeyboardModeSettings_Windows, OlyAudCom.oaButtonID.OA_BUTTONID_REW     , 0x00, 0x03, lstVirtualKeyCode, OlyAudCom.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);

			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x27);	//→キーコード
			AddKeyboardSettings(this.lstKeyboardModeSettings_Windows, OlyAudCom.oaButtonID.OA_BUTTONID_FF      , 0x00, 0x03, lstVirtualKeyCode, OlyAudCom.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);

			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x43);	//Cキーコード
			// C is sent by both FUNC_A (0x01) and FUNC_G (0x08, below); the numeric value is the
			// only thing telling the two apart.
			AddKeyboardSettings(this.lstKeyboardModeSettings_Windows, OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_A  , 0x00, 0x01, lstVirtualKeyCode, OlyAudCom.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
			
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x26);	//↑キーコード
			AddKeyboardSettings(this.lstKeyboardModeSettings_Windows, OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_B  , 0x00, 0x08, lstVirtualKeyCode, OlyAudCom.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
			
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x56);	//Vキーコード
			AddKeyboardSettings(this.lstKeyboardModeSettings_Windows, OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_C  , 0x00, 0x01, lstVirtualKeyCode, OlyAudCom.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
			
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x73);	//F4キーコード
			AddKeyboardSettings(this.lstKeyboardModeSettings_Windows, OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_D  , 0x00, 0x04, lstVirtualKeyCode, OlyAudCom.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
			
			// FUNC_E alone uses the three-argument form in this table, while FUNC_D, which had no
			// keys in the _Dragon table, gets F4 here.
			AddKeyboardSettings(this.lstKeyboardModeSettings_Windows, OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_E  , 0x00);
			
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x21);	//PageUpキーコード
			AddKeyboardSettings(this.lstKeyboardModeSettings_Windows, OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_F  , 0x00, 0x00, lstVirtualKeyCode, OlyAudCom.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
			
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x43);	//Cキーコード
			// FUNC_F and FUNC_H around this entry carry Page Up and Page Down with 0x00, the same
			// value PLAY and INDEX use here.
			AddKeyboardSettings(this.lstKeyboardModeSettings_Windows, OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_G  , 0x00, 0x08, lstVirtualKeyCode, OlyAudCom.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
			
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x22);	//PageDownキーコード
			AddKeyboardSettings(this.lstKeyboardModeSettings_Windows, OlyAudCom.oaButtonID.OA_BUTTONID_FUNC_H , 0x00, 0x00, lstVirtualKeyCode, OlyAudCom.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);
		}
		#endregion
	}
}
