#pragma warning disable 1591

namespace interop.SoltaRel
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// OAFirmwareInfo coclass interface: `new OAFirmwareInfo()` creates OAFirmwareInfoClass
    /// (CLSID 505322EF-30C4-4882-8C15-E02F06CC40E9).
    /// </summary>
    [ComImport]
    [Guid("8A73F4DF-E7C3-42BD-875C-1DE2E8CEB818")]
    [CoClass(typeof(OAFirmwareInfoClass))]
    public interface OAFirmwareInfo : IOAFirmwareInfo
    {
    }

#pragma warning restore 1591
}
