namespace RecMicConfigurationTool {
    /// <summary>
    /// NotTrace is the zero value, so an unset level reads NotTrace.
    /// </summary>
    internal enum DebugLevel {
        NotTrace,      // Not Trace.
        Info,          // Application information.
        Error,         // Error infomation.
        Debug,         // Some process information.
    }
}
