// Stand-in for the device COM library (SoltaRel): IOAFirmwareUpdate of a simulated microphone.
// PrepareFirmware checks the firmware file's header (FirmwareFile.cs) against the device;
// StartUpdate reports Begin, Progress and End to the sink from a worker thread and then the
// device runs the new version.
using System;
using System.Runtime.InteropServices;
using System.Threading;
using interop.SoltaRel;

namespace stubs.SoltaRel
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    internal class SimFirmwareUpdate : IOAFirmwareUpdate
    {
        private const int E_FAIL = unchecked((int)0x80004005);
        private const int PROGRESS_STEP = 10;
        private const int PROGRESS_INTERVAL_MS = 50;

        private readonly SimDevice device;
        private FirmwareFile preparedFile = null;

        public SimFirmwareUpdate(SimDevice device)
        {
            this.device = device;
        }

        public void PrepareFirmware(string firmwareFile)
        {
            FirmwareFile file = FirmwareFile.Read(firmwareFile);
            if (file.targetDevice != device.Model.FirmwareTarget)
            {
                throw new COMException(string.Format("{0} is firmware for {1}, not for {2}", firmwareFile, file.targetDevice, device.Model.name), E_FAIL);
            }
            preparedFile = file;
        }

        /// <summary>
        /// Needs PrepareFirmware first. Returns at once; the sink hears Begin, Progress 0..100 and
        /// End on a worker thread, and the new version is in place before End.
        /// </summary>
        public void StartUpdate(OAProgressEvent pProgress)
        {
            FirmwareFile file = preparedFile;
            if (null == file)
            {
                throw new COMException("No firmware prepared", E_FAIL);
            }
            preparedFile = null;

            Thread worker = new Thread(() =>
            {
                try
                {
                    pProgress.Begin();
                    for (uint percent = 0; percent <= 100; percent += PROGRESS_STEP)
                    {
                        pProgress.Progress(null, percent, percent);
                        Thread.Sleep(PROGRESS_INTERVAL_MS);
                    }
                    device.firmwareVersion = file.version;
                    pProgress.End();
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("SoltaRel stand-in: firmware update sink failed: " + ex);
                }
            });
            worker.IsBackground = true;
            worker.Name = "SoltaRel firmware update";
            worker.Start();
        }

        public uint CurrentFirmwareVersion
        {
            get { return device.firmwareVersion; }
        }

        public uint CurrentSubCPUVersion
        {
            get { return device.subCpuVersion; }
        }
    }
}
