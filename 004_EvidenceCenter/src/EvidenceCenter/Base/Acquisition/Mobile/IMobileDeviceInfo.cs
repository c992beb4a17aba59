namespace EvidenceCenter.Base.Acquisition.Mobile
{
    /// <summary>
    /// A mobile device found for acquisition: its id, USB vendor and product ids, names and kind.
    /// </summary>
    public interface IMobileDeviceInfo
    {
        string Id { get; }
        int PID { get; }
        int VID { get; }
        string DisplayName { get; }
        string SymbolicName { get; }
        MobileDeviceType DeviceType { get; }
    }
}
