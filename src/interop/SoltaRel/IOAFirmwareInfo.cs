#pragma warning disable 1591

namespace interop.SoltaRel
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// IOAFirmwareInfo Interface: reads the target device and the version of a firmware file.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("8A73F4DF-E7C3-42BD-875C-1DE2E8CEB818")]
    [TypeIdentifier]
    public interface IOAFirmwareInfo
    {
        /// <summary>
        /// Reads the firmware file; a file that is missing or is not a firmware file throws
        /// COMException and leaves the values of the previous file.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Initialize([In] [MarshalAs(UnmanagedType.BStr)] string firmwareFile);
        /// <summary>
        /// Version of the file read by Initialize, as (major &lt;&lt; 16) | minor.
        /// </summary>
        uint FirmwareVersion { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        oaFirmUpTargetDevice TargetDevice { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }

#pragma warning restore 1591
}
