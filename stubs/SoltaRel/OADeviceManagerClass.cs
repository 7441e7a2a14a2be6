// Stand-in for the device COM library (SoltaRel): the OADeviceManager coclass. It lists the
// simulated microphones of SimHost and passes on its device notifications (connect,
// disconnect, settings changed). The thread that subscribes receives every device event (see
// SimHost.SetClientContext).
using System.Runtime.InteropServices;
using System.Threading;
using stubs.SoltaRel;

namespace interop.SoltaRel
{
    [ComVisible(true)]
    [Guid("B28042F6-417A-4D8E-B0CE-1F05D786D681")]
    [ClassInterface(ClassInterfaceType.None)]
    public class OADeviceManagerClass : OADeviceManager
    {
        private IOADeviceEvent_OnDeviceNotifyEventHandler onDeviceNotify;

        public event IOADeviceEvent_OnDeviceNotifyEventHandler OnDeviceNotify
        {
            add
            {
                SimHost.SetClientContext(SynchronizationContext.Current);
                onDeviceNotify += value;
            }
            remove
            {
                onDeviceNotify -= value;
            }
        }

        public OADeviceManagerClass()
        {
            SimHost.Start();
            SimHost.DeviceNotify += HostDeviceNotify;
        }

        private void HostDeviceNotify(oaDeviceEvent deviceEvent, uint hDevice)
        {
            IOADeviceEvent_OnDeviceNotifyEventHandler handler = onDeviceNotify;
            if (null != handler)
            {
                handler(deviceEvent, hDevice);
            }
        }

        public uint DeviceCount
        {
            get { return SimHost.DeviceCount; }
        }

        public IOADevice GetDevice(uint hDevice)
        {
            return SimHost.GetDevice(hDevice);
        }

        public IOADevice GetDeviceByIndex(uint index)
        {
            return SimHost.GetDeviceByIndex(index);
        }
    }
}
