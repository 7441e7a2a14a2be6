/*
 * Describes the RM4110 recorder microphone model by filling in fields it inherits from RecMicInfo.
 * These fields cover its images, a default user ID, the button type, mouse support, one drawing
 * entry per button, the lists of supported button and function IDs, and two per-button
 * keyboard-mode tables (lstKeyboardModeSettings_Dragon and lstKeyboardModeSettings_Windows).
 * Everything is set once in the constructor through five private reset methods. The draw
 * dictionary and the two ID lists are created anew by their reset methods. The two keyboard tables
 * are only appended to, so they must already exist when the constructor body runs.
 */
using System.Collections.Generic;
using System.Drawing;

namespace RecMicConfigurationTool
{
	internal class RecMicInfoRM4110 : RecMicInfo
	{
		/// <summary>
		/// constructor
		/// </summary>
		public RecMicInfoRM4110()
		{
			generation = 2;

			// The hit-mask image is stored next to the display image. Every colour given to a
			// button in ResetButtonDrawInfoDictionaries differs from the others, so any one of
			// those colours identifies exactly one button.
			imgRecMic = Properties.Resources.RM4110;
			imgHitMask = Properties.Resources.RM4110_HitMask;

			// RecMicInfoRM4110N calls this constructor first and then overwrites this value with
			// its own ID, so the value here only remains for plain RM4110 instances.
			strDefaultUserId = "RM_4110S";

			// The slide button type matches the FF button, which the tables below label as the
			// slide control.
			buttonType = interop.SoltaRel.oaButtonType.OA_BUTTONTYPE_SLIDE;

			// Mouse support is switched on, in line with the three mouse buttons that get draw
			// entries and mouse-event mappings below.
			mouseAvailable = true;

			// The keyboard resets add to lstKeyboardModeSettings_Dragon and
			// lstKeyboardModeSettings_Windows, which nothing in this class creates, so those lists
			// have to exist before this constructor body runs or the calls fail on null.
			ResetButtonDrawInfoDictionaries();
			ResetSupportedButtonIdList();
			ResetSupportedFunctionIdList();
			ResetKeyboardModeSettings_Dragon();
			ResetKeyboardModeSettings_Windows();
		}

		/// <summary>
		/// ボタンの描画情報ディクショナリを設定します
		/// </summary>
		private void ResetButtonDrawInfoDictionaries()
		{
			// A new dictionary replaces any earlier one, so calling this again rebuilds the 16
			// entries rather than adding to them. REC, STOP, PLAY and REV all share the point (62,
			// 94) and are the only buttons given a second image; the other twelve pass null for
			// it. The rest sit in two columns at x 32 and x 90 or 91, with FUNC_E alone at (169,
			// 209).
			dicButtonDrawInfo = new Dictionary<interop.SoltaRel.oaButtonID, ButtonDrawInfo>();

			// 録音
			AddButtonDrawInfo(
				interop.SoltaRel.oaButtonID.OA_BUTTONID_REC,
				Color.FromArgb(63, 72, 204), new Point(62, 94), Properties.Resources.RecMic2Parts0060, Properties.Resources.RecMic2Parts0056);
			// 停止
			AddButtonDrawInfo(
				interop.SoltaRel.oaButtonID.OA_BUTTONID_STOP,
				Color.FromArgb(0, 162, 232), new Point(62, 94), Properties.Resources.RecMic2Parts0059, Properties.Resources.RecMic2Parts0055);
			// 再生
			AddButtonDrawInfo(
				interop.SoltaRel.oaButtonID.OA_BUTTONID_PLAY,
				Color.FromArgb(34, 177, 76), new Point(62, 94), Properties.Resources.RecMic2Parts0058, Properties.Resources.RecMic2Parts0054);
			// 巻戻
			AddButtonDrawInfo(
				interop.SoltaRel.oaButtonID.OA_BUTTONID_REV,
				Color.FromArgb(255, 127, 39), new Point(62, 94), Properties.Resources.RecMic2Parts0057, Properties.Resources.RecMic2Parts0053);
			// 短押し
			AddButtonDrawInfo(
				interop.SoltaRel.oaButtonID.OA_BUTTONID_NEW,
				Color.FromArgb(136, 0, 21), new Point(32, 104), Properties.Resources.RecMic2Parts0031, null);
			// 長押し
			AddButtonDrawInfo(
				interop.SoltaRel.oaButtonID.OA_BUTTONID_INSERT,
				Color.FromArgb(163, 73, 164), new Point(90, 104), Properties.Resources.RecMic2Parts0033, null);
			// ３回
			AddButtonDrawInfo(
				interop.SoltaRel.oaButtonID.OA_BUTTONID_INDEX,
				Color.FromArgb(237, 28, 36), new Point(32, 127), Properties.Resources.RecMic2Parts0061, null);
			// スライド
			AddButtonDrawInfo(
				interop.SoltaRel.oaButtonID.OA_BUTTONID_FF,
				Color.FromArgb(112, 146, 190), new Point(90, 127), Properties.Resources.RecMic2Parts0036, null);
			// マウス左
			AddButtonDrawInfo(
				interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_L,
				Color.FromArgb(153, 217, 234), new Point(32, 193), Properties.Resources.RecMic2Parts0048, null);
			// マウス右
			AddButtonDrawInfo(
				interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_R,
				Color.FromArgb(181, 230, 29), new Point(91, 193), Properties.Resources.RecMic2Parts0050, null);
			// マウス中
			AddButtonDrawInfo(
				interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_C,
				Color.FromArgb(0, 0, 0), new Point(61, 194), Properties.Resources.RecMic2Parts0049, null);
			// 独自１
			AddButtonDrawInfo(
				interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_A,
				Color.FromArgb(255, 201, 14), new Point(32, 224), Properties.Resources.RecMic2Parts0042, null);
			// 独自３
			AddButtonDrawInfo(
				interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_B,
				Color.FromArgb(255, 174, 201), new Point(32, 241), Properties.Resources.RecMic2Parts0044, null);
			// 独自２
			AddButtonDrawInfo(
				interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_C,
				Color.FromArgb(185, 122, 87), new Point(90, 224), Properties.Resources.RecMic2Parts0043, null);
			// 独自４
			AddButtonDrawInfo(
				interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_D,
				Color.FromArgb(0, 255, 255), new Point(90, 241), Properties.Resources.RecMic2Parts0045, null);
			// 独自５
			AddButtonDrawInfo(
				interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_E,
				Color.FromArgb(255, 0, 255), new Point(169, 209), Properties.Resources.RecMic2Parts0041, null);
		}

		/// <summary>
		/// サポートボタンリストを設定します
		/// </summary>
		private void ResetSupportedButtonIdList()
		{
			// Also replaced rather than extended on each call. It names the same 16 buttons as the
			// draw dictionary, but in a different order, with NEW and INSERT first, so anything
			// walking this list meets them in this sequence.
			lstSupportedButtonIds = new List<interop.SoltaRel.oaButtonID>();

			// 短押し
			lstSupportedButtonIds.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_NEW);
			// 長押し
			lstSupportedButtonIds.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_INSERT);

			// 録音
			lstSupportedButtonIds.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_REC);
			// 停止
			lstSupportedButtonIds.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_STOP);
			// 再生
			lstSupportedButtonIds.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_PLAY);
			// 巻戻
			lstSupportedButtonIds.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_REV);
			// ３回
			lstSupportedButtonIds.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_INDEX);
			// スライド
			lstSupportedButtonIds.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_FF);
			// マウス左
			lstSupportedButtonIds.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_L);
			// マウス右
			lstSupportedButtonIds.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_R);
			// マウス中
			lstSupportedButtonIds.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_C);
			// 独自１
			lstSupportedButtonIds.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_A);
			// 独自３
			lstSupportedButtonIds.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_B);
			// 独自２
			lstSupportedButtonIds.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_C);
			// 独自４
			lstSupportedButtonIds.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_D);
			// 独自５
			lstSupportedButtonIds.Add(interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_E);
		}

		/// <summary>
		/// サポートファンクションリストを設定します
		/// </summary>
		private void ResetSupportedFunctionIdList()
		{
			// Holds 22 function IDs, again rebuilt from an empty list. Unlike the button list it
			// has separate entries for fast-forward, volume down and up, mute and both scroll
			// directions, and it ends with DISABLE. So there are more functions than buttons to
			// assign them to.
			lstSupportedFunctionIds = new List<interop.SoltaRel.oaFunctionID>();

			// ファイル先頭
			lstSupportedFunctionIds.Add(interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_NEW);
			// ファイル挿入
			lstSupportedFunctionIds.Add(interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_INSERT);

			// 録音
			lstSupportedFunctionIds.Add(interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_REC);
			// 停止
			lstSupportedFunctionIds.Add(interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_STOP);
			// 再生
			lstSupportedFunctionIds.Add(interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_PLAY);
			// 巻戻
			lstSupportedFunctionIds.Add(interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_REV);
			// ３回
			lstSupportedFunctionIds.Add(interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_INDEX);
			// 早送り
			lstSupportedFunctionIds.Add(interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FF);
			// スライド→↓
			lstSupportedFunctionIds.Add(interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_VOLUMEDOWN);
			// スライド→↑
			lstSupportedFunctionIds.Add(interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_VOLUMEUP);
			// 左クリック
			lstSupportedFunctionIds.Add(interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MOUSE_L);
			// 右クリック
			lstSupportedFunctionIds.Add(interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MOUSE_R);
			// ホイールクリック
			lstSupportedFunctionIds.Add(interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MOUSE_WHEEL);
			// FUNCTION_A
			lstSupportedFunctionIds.Add(interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_A);
			// FUNCTION_B
			lstSupportedFunctionIds.Add(interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_B);
			// FUNCTION_C
			lstSupportedFunctionIds.Add(interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_C);
			// FUNCTION_D
			lstSupportedFunctionIds.Add(interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_D);
			// FUNCTION_E
			lstSupportedFunctionIds.Add(interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_FUNC_E);
			// ミュート切↔
			lstSupportedFunctionIds.Add(interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_MUTE);
			// スクロール↑
			lstSupportedFunctionIds.Add(interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_SCROLLUP);
			// スクロール↓
			lstSupportedFunctionIds.Add(interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_SCROLLDOWN);
			// なし
			lstSupportedFunctionIds.Add(interop.SoltaRel.oaFunctionID.OA_FUNCTIONID_DISABLE);
		}

		/// <summary>
		/// キーボードモード ＤｒａｇｏｎＮａｔｕｒａｌＳｐｅａｋｉｎｇ 指定時の
		/// 各ボタンに対するキーボードモードの設定値を設定します
		/// </summary>
		private void ResetKeyboardModeSettings_Dragon()
		{
			// One scratch list serves every call that takes key codes. Each block clears it and
			// adds that button's key just before its call, so the Clear right below does nothing
			// on the fresh list but keeps every block in the same shape.
			List<int> lstVirtualKeyCode = new List<int>();

			// 短押し
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x09/*VK_TAB*/);
			// Three call forms are used. The five-argument form takes the target table, the
			// button, two numeric values, the key-code list and an output method. STOP, PLAY and
			// REV use a form with a single numeric value. The mouse buttons and FUNC_E pass a
			// mouse event instead of keys.
			AddKeyboardSettings(this.lstKeyboardModeSettings_Dragon,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_NEW,
				0x00,
				0x02,
				lstVirtualKeyCode,
				interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);

			// 長押し
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x09/*VK_TAB*/);
			AddKeyboardSettings(this.lstKeyboardModeSettings_Dragon,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_INSERT,
				0x00,
				0x00,
				lstVirtualKeyCode,
				interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);

			// 録音
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x6B/*VK_ADD*/);
			// REC is the only button in this table given the DOUBLE output method; every other key
			// entry uses LONG. The Windows table follows the same split.
			AddKeyboardSettings(this.lstKeyboardModeSettings_Dragon,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_REC,
				0x01,
				0x00,
				lstVirtualKeyCode,
				interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_DOUBLE);

			// 停止
			AddKeyboardSettings(this.lstKeyboardModeSettings_Dragon,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_STOP,
				0x01);

			// 再生
			AddKeyboardSettings(this.lstKeyboardModeSettings_Dragon,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_PLAY,
				0x01);

			// 巻戻
			AddKeyboardSettings(this.lstKeyboardModeSettings_Dragon,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_REV,
				0x01);

			// ３回
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x25/*VK_LEFT*/);
			// This INDEX entry (0x01, 0x03, VK_LEFT, LONG) is repeated unchanged in the Windows
			// table, as are STOP, PLAY and REV with 0x01.
			AddKeyboardSettings(this.lstKeyboardModeSettings_Dragon,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_INDEX,
				0x01,
				0x03,
				lstVirtualKeyCode,
				interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);

			// スライド
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x4E/*VK_N*/);
			// In this table the slide button sends the N key. The Windows table keeps the same
			// numeric values and output method but sends the right arrow instead.
			AddKeyboardSettings(this.lstKeyboardModeSettings_Dragon,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_FF,
				0x00,
				0x03,
				lstVirtualKeyCode,
				interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);

			// マウス左
			AddKeyboardSettings(this.lstKeyboardModeSettings_Dragon,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_L,
				0x00,
				interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_LEFT);

			// マウス右
			AddKeyboardSettings(this.lstKeyboardModeSettings_Dragon,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_R,
				0x00,
				interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_RIGHT);

			// マウス中
			AddKeyboardSettings(this.lstKeyboardModeSettings_Dragon,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_C,
				0x00,
				interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_LEFT);

			// 独自１(保留=オールインすべて)
			lstVirtualKeyCode.Clear();
			// The list was just cleared and nothing is added, so FUNC_A is registered with an
			// empty key list, and only its numeric values and output method carry its setting.
			// FUNC_C below is handled the same way with 0x02.
			AddKeyboardSettings(this.lstKeyboardModeSettings_Dragon,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_A,
				0x00,
				0x01,
				lstVirtualKeyCode,
				interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);

			// 独自３(マイクミュート＝Ｔ)
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x54/*VK_T*/);
			// FUNC_B and FUNC_D each send one letter key with the same numeric values 0x00 and
			// 0x03 and LONG output.
			AddKeyboardSettings(this.lstKeyboardModeSettings_Dragon,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_B,
				0x00,
				0x03,
				lstVirtualKeyCode,
				interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);

			// 独自２(保留=方言)
			lstVirtualKeyCode.Clear();
			AddKeyboardSettings(this.lstKeyboardModeSettings_Dragon,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_C,
				0x00,
				0x02,
				lstVirtualKeyCode,
				interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);

			// 独自４(一時停止＝Ｄ)
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x44/*VK_D*/);
			// FUNC_D is the last key-based entry here. FUNC_E after it, like MOUSE_C above, is
			// mapped to the same left mouse event as MOUSE_L.
			AddKeyboardSettings(this.lstKeyboardModeSettings_Dragon,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_D,
				0x00,
				0x03,
				lstVirtualKeyCode,
				interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);

			// 独自５
			AddKeyboardSettings(this.lstKeyboardModeSettings_Dragon,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_E,
				0x00,
				interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_LEFT);
		}

		/// <summary>
		/// キーボードモード Ｗｉｎｄｏｗｓ 指定時の
		/// 各ボタンに対するキーボードモードの設定値を設定します
		/// </summary>
		private void ResetKeyboardModeSettings_Windows()
		{
			// Builds the Windows table with the same buttons, call forms and scratch-list pattern
			// as the Dragon table. The entries for STOP, PLAY, REV, INDEX, the three mouse buttons
			// and FUNC_E are identical in both. NEW, INSERT, REC, FF and FUNC_A to FUNC_D differ
			// in key code, numeric values or both.
			List<int> lstVirtualKeyCode = new List<int>();

			// 短押し
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x25/*VK_LEFT*/);
			// NEW and INSERT get the same numeric values, 0x00 and 0x01, and differ only in key:
			// left arrow here, right arrow for INSERT.
			AddKeyboardSettings(this.lstKeyboardModeSettings_Windows,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_NEW,
				0x00,
				0x01,
				lstVirtualKeyCode,
				interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);

			// 長押し
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x27/*VK_RIGHT*/);
			AddKeyboardSettings(this.lstKeyboardModeSettings_Windows,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_INSERT,
				0x00,
				0x01,
				lstVirtualKeyCode,
				interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);

			// 録音
			lstVirtualKeyCode.Clear();
			// REC is registered with an empty key list and 0x09, whereas the Dragon table gives it
			// a key and 0x00. Its setting here rests only on the numeric values and the DOUBLE
			// output method.
			AddKeyboardSettings(this.lstKeyboardModeSettings_Windows,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_REC,
				0x01,
				0x09,
				lstVirtualKeyCode,
				interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_DOUBLE);

			// 停止
			AddKeyboardSettings(this.lstKeyboardModeSettings_Windows,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_STOP,
				0x01);

			// 再生
			AddKeyboardSettings(this.lstKeyboardModeSettings_Windows,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_PLAY,
				0x01);

			// 巻戻
			AddKeyboardSettings(this.lstKeyboardModeSettings_Windows,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_REV,
				0x01);

			// ３回
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x25/*VK_LEFT*/);
			AddKeyboardSettings(this.lstKeyboardModeSettings_Windows,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_INDEX,
				0x01,
				0x03,
				lstVirtualKeyCode,
				interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);

			// スライド
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x27/*VK_RIGHT*/);
			AddKeyboardSettings(this.lstKeyboardModeSettings_Windows,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_FF,
				0x00,
				0x03,
				lstVirtualKeyCode,
				interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);

			// マウス左
			AddKeyboardSettings(this.lstKeyboardModeSettings_Windows,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_L,
				0x00,
				interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_LEFT);

			// マウス右
			AddKeyboardSettings(this.lstKeyboardModeSettings_Windows,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_R,
				0x00,
				interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_RIGHT);

			// マウス中
			AddKeyboardSettings(this.lstKeyboardModeSettings_Windows,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_MOUSE_C,
				0x00,
				interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_LEFT);

			// 独自１
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x43/*VK_C*/);
			// FUNC_A and FUNC_C below both use 0x00 and 0x01 with a single letter key, the same
			// numeric pair as NEW and INSERT.
			AddKeyboardSettings(this.lstKeyboardModeSettings_Windows,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_A,
				0x00,
				0x01,
				lstVirtualKeyCode,
				interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);

			// 独自３
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x26/*VK_UP*/);
			// FUNC_B uses 0x08 here and FUNC_D uses 0x04. Neither value appears as the second
			// numeric value anywhere in the Dragon table.
			AddKeyboardSettings(this.lstKeyboardModeSettings_Windows,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_B,
				0x00,
				0x08,
				lstVirtualKeyCode,
				interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);

			// 独自２
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x56/*VK_V*/);
			AddKeyboardSettings(this.lstKeyboardModeSettings_Windows,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_C,
				0x00,
				0x01,
				lstVirtualKeyCode,
				interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);

			// 独自４
			lstVirtualKeyCode.Clear();
			lstVirtualKeyCode.Add(0x73/*VK_F4*/);
			// This is the last key-based entry. The FUNC_E mouse mapping after it matches the
			// Dragon table exactly.
			AddKeyboardSettings(this.lstKeyboardModeSettings_Windows,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_D,
				0x00,
				0x04,
				lstVirtualKeyCode,
				interop.SoltaRel.oaSignalOutputMethod.OA_SIGNAL_OUTPUT_METHOD_LONG);

			// 独自５
			AddKeyboardSettings(this.lstKeyboardModeSettings_Windows,
				interop.SoltaRel.oaButtonID.OA_BUTTONID_FUNC_E,
				0x00,
				interop.SoltaRel.oaMouseEvent.OA_MOUSE_EVENT_LEFT);
		}
	}
}
