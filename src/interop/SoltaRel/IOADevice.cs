/*
 * Declares managed bindings for native COM interfaces that handle firmware updating, progress and
 * error callbacks, button and microphone capability queries, and device name, serial and handle,
 * plus a delegate for device notifications. Each interface is IUnknown-based, so calls reach the
 * native object through its vtable in the order the members are declared, and the runtime supplies
 * every method body. Without PreserveSig, a failing HRESULT from a native call surfaces as a
 * managed exception. TypeIdentifier lets the runtime treat each type as equivalent to any other
 * type with the same GUID or identity.
 */
#pragma warning disable 1591

namespace interop.SoltaRel
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// IOAFirmwareUpdate Interface
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	[global::System.Runtime.InteropServices.GuidAttribute("D178DB88-730F-493B-8AC5-BBD1B117AA5F")]
	[global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
	public interface IOAFirmwareUpdate
	{
	    /// <summary>
	    /// firmwareFile is marshaled as a BSTR that the runtime allocates for the call and frees
	    /// afterwards, and a null string arrives as a null BSTR. Moving this member would shift
	    /// every later vtable slot.
	    /// </summary>
	    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	    void PrepareFirmware([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string firmwareFile);
	    /// <summary>
	    /// pProgress crosses as a COM interface pointer of type OAProgressEvent, and a null
	    /// reference passes a null pointer.
	    /// </summary>
	    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	    void StartUpdate([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] interop.SoltaRel.OAProgressEvent pProgress);
	    /// <summary>
	    /// The DispId only serves IDispatch-style binding. The vtable slot comes from this
	    /// property's position after StartUpdate, and the same DispId on another interface does not
	    /// clash.
	    /// </summary>
	    [global::System.Runtime.InteropServices.DispIdAttribute(1610678275)]
	    uint CurrentFirmwareVersion { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;}
	    /// <summary>
	    /// The unsigned 32-bit value is returned without conversion, so how its bits encode a
	    /// version is decided on the native side.
	    /// </summary>
	    [global::System.Runtime.InteropServices.DispIdAttribute(1610678276)]
	    uint CurrentSubCPUVersion { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;}
	}

	/// <summary>
	/// _IOAProgressEvent Interface
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	[global::System.Runtime.InteropServices.GuidAttribute("1A7DA863-B360-49BE-9A06-3F2FBFD0A431")]
	[global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
	public interface IOAProgressEvent
	{
	    /// <summary>
	    /// If this interface is implemented in managed code and called from native code, an
	    /// exception escaping any of these methods reaches the caller as a failure HRESULT instead
	    /// of propagating.
	    /// </summary>
	    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	    void Begin();
	    /// <summary>
	    /// An implementation is reached by position, so this member order must be kept exactly.
	    /// </summary>
	    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	    void End();
	    /// <summary>
	    /// A null pOAFile pointer arrives as a null reference. Both uint arguments are passed by
	    /// value and are unsigned, so they can't be negative.
	    /// </summary>
	    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	    void Progress([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] interop.SoltaRel.OAFile pOAFile, [global::System.Runtime.InteropServices.In] uint percentSingle, [global::System.Runtime.InteropServices.In] uint percentTotal);
	    /// <summary>
	    /// result carries a 32-bit HRESULT unchanged. By COM convention a negative value marks
	    /// failure: for example E_FAIL, unchecked((int)0x80004005), is below zero.
	    /// </summary>
	    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	    void FileControlError([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] interop.SoltaRel.OAFile pOAFile, [global::System.Runtime.InteropServices.In] interop.SoltaRel.oaOperationCode opCode, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)] int result);
	}

	/// <summary>
	/// IOARmCapabilities2 Interface
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	[global::System.Runtime.InteropServices.GuidAttribute("73ADD64C-9F40-4C22-A44C-4F6FE3D139E1")]
	[global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
	public interface IOARmCapabilities2 : IOARmCapabilities
	{
	    /// <summary>
	    /// The oaBeepSounds members are single bits from 1 to 16, so a returned value that combines
	    /// bits, such as 2|4 = 6, matches no named member.
	    /// </summary>
	    [global::System.Runtime.InteropServices.DispIdAttribute(1610678273)]
	    interop.SoltaRel.oaBeepSounds Basic_General_BeepSounds_Supported { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;}
	    /// <summary>
	    /// oaButtonType names only 0 and 1, but any other integer still casts into the enum without
	    /// error, so Enum.IsDefined is needed to detect it.
	    /// </summary>
	    [global::System.Runtime.InteropServices.DispIdAttribute(1610678274)]
	    interop.SoltaRel.oaButtonType Basic_General_ButtonType { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;}
	    /// <summary>
	    /// In COM calls a bool marshals by default as a 2-byte VARIANT_BOOL, where any nonzero
	    /// value reads as true.
	    /// </summary>
	    [global::System.Runtime.InteropServices.DispIdAttribute(1610678275)]
	    bool Basic_General_Mouse_Available { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;}
	    /// <summary>
	    /// uSize pairs a count with a single by-ref element. Because these enums are blittable
	    /// 32-bit values, passing ref to element 0 of an oaButtonID array hands native code that
	    /// array's address, for example a 4-element array with uSize 4. uSize should not exceed the
	    /// number of elements reachable from that reference.
	    /// </summary>
	    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	    void Basic_CustomButton_CustomizableButtons_List([global::System.Runtime.InteropServices.In] uint uSize, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.Out] ref interop.SoltaRel.oaButtonID pVal);
	    /// <summary>
	    /// This has the same count-plus-reference shape but is filled with oaFunctionID values.
	    /// Their numbering differs from oaButtonID, so the two can't be converted by casting: STOP
	    /// is 1 as a button ID but 13 as a function ID.
	    /// </summary>
	    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
	    void Basic_CustomButton_Functions_List([global::System.Runtime.InteropServices.In] uint uSize, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.Out] ref interop.SoltaRel.oaFunctionID pVal);
	    /// <summary>
	    /// Its slot follows Basic_CustomButton_Functions_List, and the differing DispId does not
	    /// move it.
	    /// </summary>
	    [global::System.Runtime.InteropServices.DispIdAttribute(1610743810)]
	    interop.SoltaRel.oaMicSettingProfileType Basic_MicSetting_ProfileType_Supported { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;}
	}

	/// <summary>
	/// IOADevice Interface
	/// </summary>
	[global::System.Runtime.InteropServices.ComImportAttribute()]
	[global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	[global::System.Runtime.InteropServices.GuidAttribute("81E1E1E3-CA98-4069-BA9E-A439D4C96148")]
	[global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
	public interface IOADevice
	{
	    /// <summary>
	    /// The returned BSTR becomes a managed string and the runtime frees the native copy, so
	    /// callers have nothing to free. A null BSTR comes back as null.
	    /// </summary>
	    [global::System.Runtime.InteropServices.DispIdAttribute(1610678274)]
	    string DeviceName { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get;}
	    /// <summary>
	    /// This is marshaled like DeviceName, so callers that need a usable serial must check for
	    /// both null and empty.
	    /// </summary>
	    [global::System.Runtime.InteropServices.DispIdAttribute(1610678275)]
	    string SerialNumber { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get;}
	    /// <summary>
	    /// Handle has the same uint type as hDevice in IOADeviceEvent_OnDeviceNotifyEventHandler,
	    /// so the two compare without conversion.
	    /// </summary>
	    [global::System.Runtime.InteropServices.DispIdAttribute(1610678277)]
	    uint Handle { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get;}
	}

	/// <summary>
	/// IOADeviceEvent_OnDeviceNotifyEventHandler delegate.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeIdentifierAttribute("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.IOADeviceEvent_OnDeviceNotifyEventHandler")]
	public delegate void IOADeviceEvent_OnDeviceNotifyEventHandler([global::System.Runtime.InteropServices.In] interop.SoltaRel.oaDeviceEvent deviceEvent, [global::System.Runtime.InteropServices.In] uint hDevice);
	
#pragma warning restore 1591
}
