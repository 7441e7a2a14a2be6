#pragma warning disable 1591

namespace interop.SoltaRel
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// OADeviceManager coclass interface: `new OADeviceManager()` creates OADeviceManagerClass.
    /// </summary>
    [ComImport]
    [Guid("BF3BE321-A869-439A-8382-B411289D52D9")]
    [CoClass(typeof(OADeviceManagerClass))]
    public interface OADeviceManager : IOADeviceManager, IOADeviceEvent_Event
    {
    }

#pragma warning restore 1591
}
