namespace EvidenceCenter.Base.Acquisition.Mobile.Android
{
    /// <summary>
    /// An Android device found over USB/ADB, with the names and identifiers the system reports for it.
    /// </summary>
    public interface IAndroidDeviceInfo : IMobileDeviceInfo
    {
        string Description { get; }
        string Manufacturer { get; }
        string FriendlyName { get; }
        string SerialString { get; }
        string[] HardwareIdentifiers { get; }
        string DeviceId { get; }
    }
}
