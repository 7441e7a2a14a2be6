// Stand-in for com.pelnotia.Service.Communication, the reader of the update-service configuration.
// The product's ConfigLoad decodes its encoded Update/olservice.dat; this stand-in decodes nothing
// and never reads that file. It returns the plain XML configuration that belongs to the update
// server stand-in (stubs/update-server, whose start script writes it):
//   - the file named by the environment variable RECMIC_SERVICE_CONFIG, when it is set;
//   - otherwise service.xml in the folder of the given path, i.e. <exe>/Update/service.xml.
// The caller only calls ConfigLoad once the given path exists (see stubs/update-server/README.md).
using System;
using System.IO;

namespace com.pelnotia.Service
{
    public class Communication
    {
        public static readonly string ENV_SERVICE_CONFIG = "RECMIC_SERVICE_CONFIG";
        public static readonly string FILENAME_SERVICE_CONFIG = "service.xml";

        /// <summary>
        /// Returns the service configuration as XML text. A missing configuration file throws
        /// FileNotFoundException.
        /// </summary>
        public string ConfigLoad(string path)
        {
            string strConfig = Environment.GetEnvironmentVariable(ENV_SERVICE_CONFIG);
            if (string.IsNullOrEmpty(strConfig))
            {
                strConfig = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), FILENAME_SERVICE_CONFIG);
            }
            return File.ReadAllText(strConfig);
        }
    }
}
