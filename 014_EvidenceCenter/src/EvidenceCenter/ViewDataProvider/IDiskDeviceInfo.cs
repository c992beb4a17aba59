namespace EvidenceCenter.ViewDataProvider
{
    /// <summary>
    /// The device a file-system data source lies on, as the file-system tree labels it.
    /// </summary>
    public interface IDiskDeviceInfo
    {
        Fennetor.IO.Handles.DeviceType GetDeviceType();

        /// <summary>
        /// The device's own name (a drive letter, device path or image file); may be null.
        /// </summary>
        string GetRealDeviceName();
    }
}
