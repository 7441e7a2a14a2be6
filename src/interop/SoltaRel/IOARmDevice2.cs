#pragma warning disable 1591

namespace interop.SoltaRel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// IOARmDevice2 Interface: a microphone device. Its settings, capabilities and firmware
    /// update interfaces are obtained through QueryRmFunctionInterface. The same device object
    /// raises the button and motion events (IOAButtonEvent_Event).
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("FF44E08D-F0CB-4237-BCBB-BA75B28EAF44")]
    [TypeIdentifier]
    public interface IOARmDevice2 : IOADevice
    {
        /// <summary>
        /// Hands out the interface iid names (IIDs.IID_IOARmSettings2, IID_IOARmCapabilities2,
        /// IID_IOAFirmwareUpdate) as an IUnknown pointer, to be turned into the object with
        /// Marshal.GetObjectForIUnknown. An unknown iid throws COMException (E_NOINTERFACE).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void QueryRmFunctionInterface([In] ref Guid iid, [Out] out IntPtr ppUnknown);
    }

#pragma warning restore 1591
}
