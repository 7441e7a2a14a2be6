using System;
using System.Collections.Generic;
using System.Reflection;
using interop.SoltaRel;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// The connected mics in the order they were added, and the one the main window works on.
    /// In setup mode the first entry is the mic built from the profile, which has no device.
    /// </summary>
    internal class RecMicList
    {
        private static readonly string className = "RecMicList";

        private static RecMicList instance = new RecMicList();

        private List<RecMic> lstRecMic = new List<RecMic>();
        private RecMic currentRecMic = null;

        private IOAButtonEvent_OnButtonNotifyEventHandler buttonNotifyHandler = null;
        private IOAButtonEvent_OnMotionNotifyEventHandler motionNotifyHandler = null;

        private RecMicList()
        {
        }

        public static RecMicList GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// The mic the tabs show and edit; null when none is selected.
        /// </summary>
        public RecMic CurrentRecMic
        {
            get { return currentRecMic; }
        }

        /// <summary>
        /// The first listed mic that has a device. In setup mode it is the device the profile is
        /// written to; later devices are ignored while it stays connected.
        /// </summary>
        public RecMic SetupRecMic
        {
            get
            {
                foreach (RecMic recMic in lstRecMic)
                {
                    if (recMic.HasDevice)
                    {
                        return recMic;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// The handlers every listed mic attaches to its device's button and motion events.
        /// </summary>
        public IOAButtonEvent_OnButtonNotifyEventHandler ButtonNotifyHandler
        {
            get { return buttonNotifyHandler; }
        }

        public IOAButtonEvent_OnMotionNotifyEventHandler MotionNotifyHandler
        {
            get { return motionNotifyHandler; }
        }

        public int Count
        {
            get { return lstRecMic.Count; }
        }

        /// <summary>
        /// Null for an index outside the list.
        /// </summary>
        public RecMic GetRecMic(int index)
        {
            if (index < 0 || index >= lstRecMic.Count)
            {
                return null;
            }
            return lstRecMic[index];
        }

        /// <summary>
        /// Null when no listed mic has this device handle.
        /// </summary>
        public RecMic GetRecMic(uint deviceHandle)
        {
            foreach (RecMic recMic in lstRecMic)
            {
                if (recMic.HasDevice && recMic.DeviceHandle == deviceHandle)
                {
                    return recMic;
                }
            }
            return null;
        }

        /// <summary>
        /// Adds a connected device and reads its settings. A device already listed under this
        /// handle gets the new interfaces instead of a second entry. Throws when the settings
        /// cannot be read, and the device is then not listed.
        /// </summary>
        public void AddRecMic(uint deviceHandle, IOARmDevice2 device, IOARmSettings2 rmSettings, IOARmCapabilities2 rmCapabilities, IOAFirmwareUpdate firmwareUpdate)
        {
            string traceData = string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name);
            DebugLog.TraceDbg(string.Format("{0} deviceHandle: {1}", traceData, deviceHandle));

            RecMic recMic = GetRecMic(deviceHandle);
            if (recMic != null)
            {
                recMic.ResetParams(device, rmSettings, rmCapabilities, firmwareUpdate);
            }
            else
            {
                recMic = new RecMic(deviceHandle, device, rmSettings, rmCapabilities, firmwareUpdate);
            }
            if (!recMic.Load() || !recMic.LoadLEDControlMode(false))
            {
                if (!lstRecMic.Contains(recMic))
                {
                    recMic.Release();
                }
                throw new InvalidOperationException(string.Format("Failed to load the settings of device {0}", deviceHandle));
            }
            if (!lstRecMic.Contains(recMic))
            {
                lstRecMic.Add(recMic);
            }
        }

        /// <summary>
        /// Setup mode: adds a mic that shows the given profile and has no device.
        /// </summary>
        public void AddRecMic(Profile profile)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            RecMic recMic = new RecMic(profile);
            lstRecMic.Add(recMic);
        }

        /// <summary>
        /// Removes the mic of a disconnected device; it stops being the current mic.
        /// </summary>
        public void RemoveRecMic(uint deviceHandle)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1}) deviceHandle: {2}", className, MethodBase.GetCurrentMethod().Name, deviceHandle));

            RecMic recMic = GetRecMic(deviceHandle);
            if (recMic == null)
            {
                return;
            }
            lstRecMic.Remove(recMic);
            if (recMic == currentRecMic)
            {
                currentRecMic = null;
            }
            recMic.Release();
        }

        /// <summary>
        /// Sets the handlers each mic added from now on attaches to its device's button and
        /// motion events.
        /// </summary>
        public void SetDeviceEventHandlers(IOAButtonEvent_OnButtonNotifyEventHandler buttonHandler, IOAButtonEvent_OnMotionNotifyEventHandler motionHandler)
        {
            DebugLog.TraceDbg(string.Format("({0}:{1})", className, MethodBase.GetCurrentMethod().Name));

            buttonNotifyHandler = buttonHandler;
            motionNotifyHandler = motionHandler;
        }

        /// <summary>
        /// Makes the mic at this index current; an index outside the list leaves no current mic.
        /// </summary>
        public void SelectRecMic(int index)
        {
            currentRecMic = GetRecMic(index);
        }

        /// <summary>
        /// Drops every mic, as when the device manager is released.
        /// </summary>
        public void Clear()
        {
            foreach (RecMic recMic in lstRecMic)
            {
                recMic.Release();
            }
            lstRecMic.Clear();
            currentRecMic = null;
        }
    }
}
