#pragma warning disable 1591

namespace interop.SoltaRel
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// OAProgressEvent: the progress sink IOAFirmwareUpdate.StartUpdate takes. The caller
    /// implements it; Begin, Progress and End are called on a thread of the library.
    /// </summary>
    [ComImport]
    [Guid("1A7DA863-B360-49BE-9A06-3F2FBFD0A431")]
    public interface OAProgressEvent : IOAProgressEvent
    {
    }

#pragma warning restore 1591
}
