namespace EvidenceCenter.Base.Acquisition.Mobile
{
    /// <summary>
    /// What every mobile acquisition's options hold: the connection the device must be in, the
    /// folder the image goes to and the device's names.
    /// </summary>
    public interface IMobileAcquisitionOptions
    {
        MobileConnectionType MobileConnectionType { get; }

        string TargetFolderPath { get; set; }

        string DeviceName { get; set; }

        string DeviceModelName { get; set; }
    }
}
