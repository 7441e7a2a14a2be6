#pragma warning disable 1591

namespace interop.SoltaRel
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Events of a device object (the IOAButtonEvent source interface): button pushes and
    /// releases, and the microphone laid down or picked up. They are raised on a thread of the
    /// library, not on the UI thread.
    /// </summary>
    [ComVisible(false)]
    [TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.IOAButtonEvent_Event")]
    public interface IOAButtonEvent_Event
    {
        event IOAButtonEvent_OnButtonNotifyEventHandler OnButtonNotify;
        event IOAButtonEvent_OnMotionNotifyEventHandler OnMotionNotify;
    }

#pragma warning restore 1591
}
