/*
 * Defines the enumerations and packed structures exchanged with the native device interfaces. Enum
 * values are given explicitly and out of declaration order (oaFirmUpTargetDevice lists 25 after
 * 32), so changing one changes the integer that crosses the boundary. oaButtonID and oaFunctionID
 * number similarly named members differently: PLAY is 2 as a button but 10 as a function, so
 * mapping between them needs explicit code rather than a cast. The structs use sequential layout
 * with Pack=1, so fields lie back to back with no padding. TypeIdentifier scope and name decide
 * which other types the runtime treats as the same.
 */
#pragma warning disable 1591

namespace interop.SoltaRel
{
	using System.Runtime.InteropServices;
	
	/// <summary>
	/// oaDeviceEvent enumeration.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeIdentifierAttribute("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaDeviceEvent")]
	public enum oaDeviceEvent {
	    /// <summary>オーディオデバイス接続</summary>
	    OA_EVENT_DEVICE_CONNECT = 1,
	    /// <summary>オーディオデバイス切断</summary>
	    OA_EVENT_DEVICE_DISCONNECT = 2,
	    /// <summary>オーディオデバイスの設定が変更されました</summary>
	    OA_EVENT_DEVICE_SETTING_CHANGED = 16,
	}
	
	/// <summary>
	/// oaLEDControlMode enumeration.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeIdentifierAttribute("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaLEDControlMode")]
	public enum oaLEDControlMode {
	    /// <summary>デバイス制御</summary>
	    OA_LEDCONTROL_DEVICE = 0,
	    /// <summary>コマンド制御</summary>
	    OA_LEDCONTROL_COMMAND = 1,
	}
	
	/// <summary>
	/// oaFirmUpTargetDevice enumeration.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeIdentifierAttribute("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaFirmUpTargetDevice")]
	public enum oaFirmUpTargetDevice {
	    /// <summary>不正デバイス</summary>
	    OA_FIRMUP_TARGET_UNKNOWN = 0,
	    /// <summary>DS-5000</summary>
	    OA_FIRMUP_TARGET_DS5000 = 30,
	    /// <summary>DS-2400</summary>
	    OA_FIRMUP_TARGET_DS2400 = 31,
	    /// <summary>DS-3400</summary>
	    OA_FIRMUP_TARGET_DS3400 = 32,
	    /// <summary>DS-2800</summary>
	    OA_FIRMUP_TARGET_DS2800 = 25,
	    /// <summary>DS-7000</summary>
	    OA_FIRMUP_TARGET_DS7000 = 33,
	    /// <summary>RecMic</summary>
	    OA_FIRMUP_TARGET_RECMIC = 35,
	    /// <summary>DS-3500</summary>
	    OA_FIRMUP_TARGET_DS3500 = 36,
	    /// <summary>DS-2500</summary>
	    OA_FIRMUP_TARGET_DS2500 = 40,
	    /// <summary>DS-5500</summary>
	    OA_FIRMUP_TARGET_DS5500 = 56,
	    /// <summary>RecMic2</summary>
	    OA_FIRMUP_TARGET_RECMIC2 = 69,
	    /// <summary>DS-9500</summary>
	    OA_FIRMUP_TARGET_DS9500 = 73,
	    /// <summary>DS-9000/DS-2600</summary>
	    OA_FIRMUP_TARGET_DS9000_2600 = 74,
	    /// <summary>DS-9100</summary>
	    OA_FIRMUP_TARGET_DS9100 = 81,
	    /// <summary>DS-2700</summary>
	    OA_FIRMUP_TARGET_DS2700 = 82,
	}
	
	/// <summary>
	/// oaMicFunctionEvent enumeration.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeIdentifierAttribute("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaMicFunctionEvent")]
	public enum oaMicFunctionEvent {
	    /// <summary>マイクファンクション（通常）</summary>
	    OA_MIC_EVENT_TOGGLE = 0,
	    /// <summary>マイクファンクション（プッシュトーク）：押した状態</summary>
	    OA_MIC_EVENT_PUSH_TO_TALK = 1,
	    /// <summary>マイクファンクション（ボタンで操作）：ON</summary>
	    OA_MIC_EVENT_MICON = 2,
	    /// <summary>マイクファンクション（ボタンで操作）：OFF</summary>
	    OA_MIC_EVENT_MICOFF = 3,
	}
	
	/// <summary>
	/// _oaButtonID enumeration.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeIdentifierAttribute("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaButtonID")]
	public enum oaButtonID {
	    /// <summary>No button (RecMicInfo.GetButtonId finds none)</summary>
	    OA_BUTTONID_NONE = 0,
	    /// <summary>STOP</summary>
	    OA_BUTTONID_STOP = 1,
	    /// <summary>PLAY</summary>
	    OA_BUTTONID_PLAY = 2,
	    /// <summary>REW</summary>
	    OA_BUTTONID_REW = 3,
	    /// <summary>FF</summary>
	    OA_BUTTONID_FF = 4,
	    /// <summary>REC</summary>
	    OA_BUTTONID_REC = 5,
	    /// <summary>ERASE</summary>
	    OA_BUTTONID_ERASE = 6,
	    /// <summary>INDEX</summary>
	    OA_BUTTONID_INDEX = 7,
	    /// <summary>MENU</summary>
	    OA_BUTTONID_MENU = 8,
	    /// <summary>FOLDER</summary>
	    OA_BUTTONID_FOLDER = 9,
	    /// <summary>DISPLAY</summary>
	    OA_BUTTONID_DISPLAY = 10,
	    /// <summary>NEW</summary>
	    OA_BUTTONID_NEW = 11,
	    /// <summary>REV</summary>
	    OA_BUTTONID_REV = 12,
	    /// <summary>VOLUMEDOWN</summary>
	    OA_BUTTONID_VOLUMEDOWN = 13,
	    /// <summary>VOLUMEUP</summary>
	    OA_BUTTONID_VOLUMEUP = 14,
	    /// <summary>MIC-Aファンクションボタン</summary>
	    OA_BUTTONID_FUNC_A = 15,
	    /// <summary>MIC-Bファンクションボタン</summary>
	    OA_BUTTONID_FUNC_B = 16,
	    /// <summary>MIC-Cファンクションボタン</summary>
	    OA_BUTTONID_FUNC_C = 20,
	    /// <summary>MIC-Dファンクションボタン</summary>
	    OA_BUTTONID_FUNC_D = 23,
	    /// <summary>MIC-Eファンクションボタン</summary>
	    OA_BUTTONID_FUNC_E = 24,
	    /// <summary>MIC-Fファンクションボタン</summary>
	    OA_BUTTONID_FUNC_F = 27,
	    /// <summary>MIC-Gファンクションボタン</summary>
	    OA_BUTTONID_FUNC_G = 28,
	    /// <summary>MIC-Hファンクションボタン</summary>
	    OA_BUTTONID_FUNC_H = 29,
	    /// <summary>INSERT</summary>
	    OA_BUTTONID_INSERT = 25,
	    /// <summary>FrontScreen REW</summary>
	    OA_BUTTONID_FS_REW = 17,
	    /// <summary>FrontScreen LISTEN</summary>
	    OA_BUTTONID_FS_LISTEN = 18,
	    /// <summary>FrontScreen FF</summary>
	    OA_BUTTONID_FS_FF = 19,
	    /// <summary>FrontScreen TOP</summary>
	    OA_BUTTONID_FS_TOP = 26,
	    /// <summary>マウス左クリック</summary>
	    OA_BUTTONID_MOUSE_L = 21,
	    /// <summary>マウス右クリック</summary>
	    OA_BUTTONID_MOUSE_R = 22,
	    /// <summary>マウス中央クリック（ホイール押し込み動作）</summary>
	    OA_BUTTONID_MOUSE_C = 30,
	}
	
	/// <summary>
	/// _oaFunctionID enumeration.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeIdentifierAttribute("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaFunctionID")]
	public enum oaFunctionID {
	    /// <summary>Disable</summary>
	    OA_FUNCTIONID_DISABLE = 0,
	    /// <summary>STOP</summary>
	    OA_FUNCTIONID_STOP = 13,
	    /// <summary>PLAY</summary>
	    OA_FUNCTIONID_PLAY = 10,
	    /// <summary>REW</summary>
	    OA_FUNCTIONID_REW = 15,
	    /// <summary>FF</summary>
	    OA_FUNCTIONID_FF = 11,
	    /// <summary>REC</summary>
	    OA_FUNCTIONID_REC = 12,
	    /// <summary>NEW</summary>
	    OA_FUNCTIONID_NEW = 14,
	    /// <summary>REV</summary>
	    OA_FUNCTIONID_REV = 9,
	    /// <summary>VOLUMEDOWN</summary>
	    OA_FUNCTIONID_VOLUMEDOWN = 16,
	    /// <summary>VOLUMEUP</summary>
	    OA_FUNCTIONID_VOLUMEUP = 17,
	    /// <summary>MUTE</summary>
	    OA_FUNCTIONID_MUTE = 18,
	    /// <summary>MIC-Aファンクションに対応するファンクション</summary>
	    OA_FUNCTIONID_FUNC_A = 51,
	    /// <summary>MIC-Bファンクションに対応するファンクション</summary>
	    OA_FUNCTIONID_FUNC_B = 52,
	    /// <summary>MIC-Cファンクションに対応するファンクション</summary>
	    OA_FUNCTIONID_FUNC_C = 53,
	    /// <summary>MIC-Dファンクションに対応するファンクション</summary>
	    OA_FUNCTIONID_FUNC_D = 54,
	    /// <summary>MIC-Eファンクションに対応するファンクション</summary>
	    OA_FUNCTIONID_FUNC_E = 55,
	    /// <summary>MIC-Fファンクションに対応するファンクション</summary>
	    OA_FUNCTIONID_FUNC_F = 56,
	    /// <summary>MIC-Gファンクションに対応するファンクション</summary>
	    OA_FUNCTIONID_FUNC_G = 57,
	    /// <summary>MIC-Hファンクションに対応するファンクション</summary>
	    OA_FUNCTIONID_FUNC_H = 58,
	    /// <summary>FrontScreen REW</summary>
	    OA_FUNCTIONID_FS_REW = 32,
	    /// <summary>FrontScreen LISTEN</summary>
	    OA_FUNCTIONID_FS_LISTEN = 33,
	    /// <summary>FrontScreen FF</summary>
	    OA_FUNCTIONID_FS_FF = 34,
	    /// <summary>FrontScreen TOP</summary>
	    OA_FUNCTIONID_FS_TOP = 70,
	    /// <summary>マウス左クリック</summary>
	    OA_FUNCTIONID_MOUSE_L = 40,
	    /// <summary>マウス右クリック</summary>
	    OA_FUNCTIONID_MOUSE_R = 41,
	    /// <summary>マウス中央クリック（ホイール押し込み動作）</summary>
	    OA_FUNCTIONID_MOUSE_WHEEL = 42,
	    /// <summary>スクロール手前回転</summary>
	    OA_FUNCTIONID_SCROLLDOWN = 43,
	    /// <summary>スクロール奥回転</summary>
	    OA_FUNCTIONID_SCROLLUP = 44,
	    /// <summary>FOLDER</summary>
	    OA_FUNCTIONID_FOLDER = 1,
	    /// <summary>INDEX</summary>
	    OA_FUNCTIONID_INDEX = 2,
	    /// <summary>DISPLAY</summary>
	    OA_FUNCTIONID_DISPLAY = 3,
	    /// <summary>PRIORITY</summary>
	    OA_FUNCTIONID_PRIORITY = 4,
	    /// <summary>RECORDING MODE</summary>
	    OA_FUNCTIONID_RECORDINGMODE = 5,
	    /// <summary>MIC SENSE</summary>
	    OA_FUNCTIONID_MICSENSE = 6,
	    /// <summary>VCVA</summary>
	    OA_FUNCTIONID_VCVA = 7,
	    /// <summary>INSERT</summary>
	    OA_FUNCTIONID_INSERT = 8,
	    /// <summary>バーコード</summary>
	    OA_FUNCTIONID_BARCODE = 45,
	    /// <summary>切替機能</summary>
	    OA_FUNCTIONID_APPLICATION = 50,
	}
	
	/// <summary>
	/// _oaBeepSounds enumeration.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeIdentifierAttribute("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaBeepSounds")]
	public enum oaBeepSounds {
	    /// <summary>ビープ音なし</summary>
	    OA_BEEPSOUND_OFF = 1,
	    /// <summary>ビープ音あり</summary>
	    OA_BEEPSOUND_ON = 2,
	    /// <summary>ビープ音 - 音量が小さい</summary>
	    OA_BEEPSOUND_VOLUME1 = 4,
	    /// <summary>ビープ音 - 音量が大きい</summary>
	    OA_BEEPSOUND_VOLUME2 = 8,
	    /// <summary>ビープ音 - 音量が最大</summary>
	    OA_BEEPSOUND_VOLUME3 = 16,
	}
	
	/// <summary>
	/// _oaButtonType enumeration.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeIdentifierAttribute("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaButtonType")]
	public enum oaButtonType {
	    /// <summary>プッシュタイプボタン</summary>
	    OA_BUTTONTYPE_PUSH = 0,
	    /// <summary>スライドボタン</summary>
	    OA_BUTTONTYPE_SLIDE = 1,
	}
	
	/// <summary>
	/// oaButtonEvent enumeration.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeIdentifierAttribute("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaButtonEvent")]
	public enum oaButtonEvent {
	    /// <summary>押されていない</summary>
	    OA_EVENT_BUTTON_NONE = 0,
	    /// <summary>ボタンが押される（MouseDown）</summary>
	    OA_EVENT_BUTTON_PUSH = 1,
	    /// <summary>ボタンが離される（MouseUp）</summary>
	    OA_EVENT_BUTTON_RELEASE = 2,
	}
	
	/// <summary>
	/// _OA_MICSETTINGPROFILE structure.
	/// </summary>
	[global::System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, Pack=1)]
	[global::System.Runtime.InteropServices.TypeIdentifierAttribute("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.OA_MICSETTINGPROFILE")]
	public struct OA_MICSETTINGPROFILE
	{
	    /// <summary>指向性</summary>
	    public oaMicSettingDirectivity directivity;
	    /// <summary>
	    /// Under Pack=1 this field starts right after directivity with no alignment gap, and its
	    /// own size, set by its enum's underlying type, fixes where autoGain begins. If both enums
	    /// are the default 4-byte int, autoGain sits at offset 8 and the struct is 10 bytes, where
	    /// default packing would pad it to 12.
	    /// </summary>
	    public oaMicSettingNoiseCancel noiseCancel;
	    /// <summary>オートゲイン</summary>
	    public short autoGain;
	}
	
	/// <summary>
	/// _OA_KEYBOARD_SHORTCUT_FUNCTION structure.
	/// </summary>
	[global::System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, Pack=1)]
	[global::System.Runtime.InteropServices.TypeIdentifierAttribute("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.OA_KEYBOARD_SHORTCUT_FUNCTION")]
	public struct OA_KEYBOARD_SHORTCUT_FUNCTION
	{
	    /// <summary>
	    /// signal and modifier open both keyboard structures with the same types, so they sit at
	    /// the same offsets in each. Their sizes, set by the enums' underlying types, decide where
	    /// vKey starts.
	    /// </summary>
	    public oaSignalOutputMethod signal;
	    /// <summary>
	    /// A value outside the enum's named members still marshals as its raw integer, and nothing
	    /// here rejects it.
	    /// </summary>
	    public oaModifierKey modifier;
	    /// <summary>
	    /// vKey is embedded inline as six consecutive uints, 24 bytes, rather than as a pointer.
	    /// When the struct is marshaled to native memory, the managed array must hold at least six
	    /// elements, and any elements beyond the sixth are not copied. When it is marshaled back, a
	    /// six-element array is created.
	    /// </summary>
	    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=6)]
	    public uint[] vKey;
	}
	
	/// <summary>
	/// OA_KEYBOARD_MULTIMEDIA_FUNCTION structure.
	/// </summary>
	[global::System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, Pack=1)]
	[global::System.Runtime.InteropServices.TypeIdentifierAttribute("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.OA_KEYBOARD_MULTIMEDIA_FUNCTION")]
	public struct OA_KEYBOARD_MULTIMEDIA_FUNCTION
	{
	    /// <summary>
	    /// Unlike the shortcut structure, this one holds no array, only fixed-size values, so its
	    /// native size follows from the field sizes alone.
	    /// </summary>
	    public oaSignalOutputMethod signal;
	    /// <summary>
	    /// With 4-byte enums, modifier sits at offset 4 and multimediaKey at offset 8, giving 12
	    /// bytes in all. Narrower enum types would pull multimediaKey forward.
	    /// </summary>
	    public oaModifierKey modifier;
	    /// <summary>
	    /// This is one uint where the shortcut structure carries six vKey entries. It is stored as
	    /// is, with no check that it names a known key.
	    /// </summary>
	    public uint multimediaKey;
	}
	
#pragma warning restore 1591
}
