namespace EvidenceCenter.Base.Acquisition.Mobile.Iphone
{
    /// <summary>
    /// An Apple device found over USB, with its UDID, board and chip ids and USB location.
    /// </summary>
    public interface IAppleDeviceInfo : IMobileDeviceInfo
    {
        string UDID { get; }
        string BDID { get; }
        string CPID { get; }
        string UsbSerialString { get; }
        string DeviceId { get; }
        string ProductId { get; }
        string LocationId { get; }
    }
}
