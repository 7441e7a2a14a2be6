#pragma warning disable 1591

namespace interop.SoltaRel
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// IOARmCapabilities Interface (base of IOARmCapabilities2)
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("25CE1B10-D84C-4439-9E21-D787886E9ED1")]
    [TypeIdentifier]
    public interface IOARmCapabilities
    {
        /// <summary>
        /// Number of entries Basic_CustomButton_CustomizableButtons_List fills, i.e. the uSize a
        /// caller passes with an oaButtonID array of that length.
        /// </summary>
        uint Basic_CustomButton_CustomizableButtons_Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Number of entries Basic_CustomButton_Functions_List fills.
        /// </summary>
        uint Basic_CustomButton_Functions_Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }

#pragma warning restore 1591
}
