// Stand-in for the device COM library (SoltaRel): one simulated microphone. It is the
// IOADevice / IOARmDevice2 object the device manager hands out, hands out its settings,
// capabilities and firmware-update objects as IUnknown pointers, and raises the button and
// motion events (IOAButtonEvent_Event) through the library's event thread (see SimHost.Post).
using System;
using System.Runtime.InteropServices;
using interop.SoltaRel;

namespace stubs.SoltaRel
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    internal class SimDevice : IOARmDevice2, IOAButtonEvent_Event
    {
        private const int E_NOINTERFACE = unchecked((int)0x80004002);

        private readonly SimModel model;
        private readonly string serialNumber;
        private readonly SimSettings settings;
        private readonly SimCapabilities capabilities;
        private readonly SimFirmwareUpdate firmwareUpdate;
        public uint handle = 0;
        public uint firmwareVersion;
        public uint subCpuVersion;

        public event IOAButtonEvent_OnButtonNotifyEventHandler OnButtonNotify;
        public event IOAButtonEvent_OnMotionNotifyEventHandler OnMotionNotify;

        public SimDevice(SimModel model, string serialNumber, uint firmwareVersion, uint subCpuVersion)
        {
            this.model = model;
            this.serialNumber = serialNumber;
            this.firmwareVersion = firmwareVersion;
            this.subCpuVersion = subCpuVersion;
            settings = new SimSettings(this);
            capabilities = new SimCapabilities(model);
            firmwareUpdate = new SimFirmwareUpdate(this);
        }

        public SimModel Model
        {
            get { return model; }
        }

        public SimSettings Settings
        {
            get { return settings; }
        }

        public string DeviceName
        {
            get { return model.name; }
        }

        public string SerialNumber
        {
            get { return serialNumber; }
        }

        public uint Handle
        {
            get { return handle; }
        }

        public void QueryRmFunctionInterface(ref Guid iid, out IntPtr ppUnknown)
        {
            object target = null;
            if (iid == IIDs.IID_IOARmSettings2)
            {
                target = settings;
            }
            else if (iid == IIDs.IID_IOARmCapabilities2)
            {
                target = capabilities;
            }
            else if (iid == IIDs.IID_IOAFirmwareUpdate)
            {
                target = firmwareUpdate;
            }
            if (null == target)
            {
                ppUnknown = IntPtr.Zero;
                throw new COMException(string.Format("No interface {0}", iid), E_NOINTERFACE);
            }
            ppUnknown = Marshal.GetIUnknownForObject(target);
        }

        /// <summary>
        /// A button push or release: reported with the function the button has in the settings.
        /// </summary>
        public void RaiseButton(oaButtonID buttonID, oaButtonEvent buttonEvent)
        {
            oaFunctionID functionID = settings.Button_GetFunction(buttonID);
            SimHost.Post(() =>
            {
                IOAButtonEvent_OnButtonNotifyEventHandler handler = OnButtonNotify;
                if (null != handler)
                {
                    handler(buttonID, functionID, buttonEvent);
                }
            });
        }

        public void RaiseMotion(oaMotionEvent motionEvent)
        {
            SimHost.Post(() =>
            {
                IOAButtonEvent_OnMotionNotifyEventHandler handler = OnMotionNotify;
                if (null != handler)
                {
                    handler(motionEvent);
                }
            });
        }

        public void RaiseSettingChanged()
        {
            SimHost.RaiseDeviceNotify(oaDeviceEvent.OA_EVENT_DEVICE_SETTING_CHANGED, handle);
        }
    }
}
