#pragma warning disable 1591

namespace interop.SoltaRel
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of the device manager (the IOADeviceEvent source interface): a device connected,
    /// disconnected, or its settings changed. They are raised on a thread of the library, not on
    /// the UI thread.
    /// </summary>
    [ComVisible(false)]
    [TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.IOADeviceEvent_Event")]
    public interface IOADeviceEvent_Event
    {
        event IOADeviceEvent_OnDeviceNotifyEventHandler OnDeviceNotify;
    }

#pragma warning restore 1591
}
