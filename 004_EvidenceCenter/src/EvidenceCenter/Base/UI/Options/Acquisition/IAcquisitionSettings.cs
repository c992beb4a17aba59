using EvidenceCenter.Base.Acquisition.Mobile;

namespace EvidenceCenter.Base.UI.Options.Acquisition
{
    /// <summary>
    /// The acquisition a wizard run was set up for: its kind and, for a mobile device, the method.
    /// </summary>
    public interface IAcquisitionSettings
    {
        AcquisitionType AcquisitionType { get; set; }

        MobileAcquisitionType MobileAcquisitionType { get; }
    }
}
