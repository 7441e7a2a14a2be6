// Stand-in for the device COM library (SoltaRel): the OADeviceManager coclass. It lists the
// simulated microphones of SimHost and passes on its device notifications (connect,
// disconnect, settings changed), which come from the stand-in's event thread.
using System.Runtime.InteropServices;
using stubs.SoltaRel;

namespace interop.SoltaRel
{
    [ComVisible(true)]
    [Guid("B28042F6-417A-4D8E-B0CE-1F05D786D681")]
    [ClassInterface(ClassInterfaceType.None)]
    public class OADeviceManagerClass : OADeviceManager
    {
        public event IOADeviceEvent_OnDeviceNotifyEventHandler OnDeviceNotify;

        public OADeviceManagerClass()
        {
            SimHost.Start();
            SimHost.DeviceNotify += HostDeviceNotify;
        }

        private void HostDeviceNotify(oaDeviceEvent deviceEvent, uint hDevice)
        {
            IOADeviceEvent_OnDeviceNotifyEventHandler handler = OnDeviceNotify;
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
