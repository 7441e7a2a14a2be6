namespace RecMicConfigurationTool
{
    /// <summary>
    /// One entry of the main window's device list: the model name shown in the list and the
    /// serial number added to it when the same model is connected more than once.
    /// </summary>
    public class DeviceListInfo
    {
        public string modelName = string.Empty;
        public string serialNumber = string.Empty;
    }
}
