#pragma warning disable 1591

namespace interop.SoltaRel
{
    using System;

    /// <summary>
    /// Interface IDs for IOARmDevice2.QueryRmFunctionInterface.
    /// </summary>
    public static class IIDs
    {
        /// <summary>
        /// Each IID is read from the interface's Guid attribute, so it always matches the interop
        /// declaration.
        /// </summary>
        public static readonly Guid IID_IOARmSettings2 = typeof(IOARmSettings2).GUID;
        public static readonly Guid IID_IOARmCapabilities2 = typeof(IOARmCapabilities2).GUID;
        public static readonly Guid IID_IOAFirmwareUpdate = typeof(IOAFirmwareUpdate).GUID;
    }

#pragma warning restore 1591
}
