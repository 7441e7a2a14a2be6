// Stand-in for the device COM library (SoltaRel): the OAFirmwareInfo coclass
// (CLSID 505322EF-30C4-4882-8C15-E02F06CC40E9), which reads the target device and the version
// from the header of a firmware file (see FirmwareFile.cs).
using System.Runtime.InteropServices;
using stubs.SoltaRel;

namespace interop.SoltaRel
{
    [ComVisible(true)]
    [Guid("505322EF-30C4-4882-8C15-E02F06CC40E9")]
    [ClassInterface(ClassInterfaceType.None)]
    public class OAFirmwareInfoClass : OAFirmwareInfo
    {
        private uint firmwareVersion = 0;
        private oaFirmUpTargetDevice targetDevice = oaFirmUpTargetDevice.OA_FIRMUP_TARGET_UNKNOWN;

        public void Initialize(string firmwareFile)
        {
            FirmwareFile file = FirmwareFile.Read(firmwareFile);
            firmwareVersion = file.version;
            targetDevice = file.targetDevice;
        }

        public uint FirmwareVersion
        {
            get { return firmwareVersion; }
        }

        public oaFirmUpTargetDevice TargetDevice
        {
            get { return targetDevice; }
        }
    }
}
