// Stand-in for the device COM library (SoltaRel): reads the header of a firmware file.
// The header is one ASCII line "RMFW <target> <major>.<minor>\n", where <target> is the decimal
// value of oaFirmUpTargetDevice and the version is kept as (major << 16) | minor. Any bytes may
// follow. A file without this header is not a firmware file.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using interop.SoltaRel;

namespace stubs.SoltaRel
{
    internal class FirmwareFile
    {
        private const string MAGIC = "RMFW";
        private const int MAX_HEADER_LENGTH = 64;
        private const int E_FAIL = unchecked((int)0x80004005);

        public oaFirmUpTargetDevice targetDevice;
        public uint version;

        /// <summary>
        /// Reads the header; throws COMException when the file cannot be read or has no header.
        /// </summary>
        public static FirmwareFile Read(string path)
        {
            byte[] head = new byte[MAX_HEADER_LENGTH];
            int length = 0;
            try
            {
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    int read;
                    while (length < head.Length && (read = stream.Read(head, length, head.Length - length)) > 0)
                    {
                        length += read;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new COMException(string.Format("Cannot read firmware file {0}: {1}", path, ex.Message), E_FAIL);
            }

            int end = Array.IndexOf(head, (byte)'\n', 0, length);
            if (end < 0)
            {
                throw new COMException(string.Format("{0} is not a firmware file", path), E_FAIL);
            }
            string[] parts = Encoding.ASCII.GetString(head, 0, end).Split(' ');
            int target;
            uint version;
            if (parts.Length != 3 || parts[0] != MAGIC || !int.TryParse(parts[1], out target) || !TryParseVersion(parts[2], out version))
            {
                throw new COMException(string.Format("{0} is not a firmware file", path), E_FAIL);
            }

            FirmwareFile file = new FirmwareFile();
            file.targetDevice = (oaFirmUpTargetDevice)target;
            file.version = version;
            return file;
        }

        /// <summary>
        /// "major.minor" (decimal, each 0..65535) to (major &lt;&lt; 16) | minor.
        /// </summary>
        public static bool TryParseVersion(string text, out uint version)
        {
            version = 0;
            string[] parts = text.Split('.');
            ushort major;
            ushort minor;
            if (parts.Length != 2 || !ushort.TryParse(parts[0], out major) || !ushort.TryParse(parts[1], out minor))
            {
                return false;
            }
            version = ((uint)major << 16) | minor;
            return true;
        }
    }
}
