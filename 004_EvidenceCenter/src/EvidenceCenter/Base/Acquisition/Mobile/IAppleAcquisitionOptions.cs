namespace EvidenceCenter.Base.Acquisition.Mobile
{
    /// <summary>
    /// Apple acquisition settings; the Apple ID login and app password go into the image's
    /// device info.
    /// </summary>
    public interface IAppleAcquisitionOptions : IMobileAcquisitionOptions
    {
        MobileAcquisitionType AppleAcquisitionType { get; set; }

        string AppleIDLogin { get; set; }

        string AppleIDAppPassword { get; set; }
    }
}
