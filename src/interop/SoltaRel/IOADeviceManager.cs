#pragma warning disable 1591

namespace interop.SoltaRel
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// IOADeviceManager Interface: the connected devices.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("BF3BE321-A869-439A-8382-B411289D52D9")]
    [TypeIdentifier]
    public interface IOADeviceManager
    {
        uint DeviceCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        /// <summary>
        /// The device whose Handle is hDevice (the value device notifications carry). An unknown
        /// handle throws COMException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IOADevice GetDevice([In] uint hDevice);
        /// <summary>
        /// The device at index 0 .. DeviceCount-1. An index out of range throws COMException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IOADevice GetDeviceByIndex([In] uint index);
    }

#pragma warning restore 1591
}
