#pragma warning disable 1591

namespace interop.SoltaRel
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// OAFile Interface: the file an IOAProgressEvent report is about (may be null).
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("8FE8EAF7-57F1-41BF-B4B1-A23A20924433")]
    [TypeIdentifier]
    public interface OAFile
    {
    }

#pragma warning restore 1591
}
