namespace EvidenceCenter.Base.Acquisition.Mobile
{
    /// <summary>
    /// SIM card reading settings: the method the card is read with.
    /// </summary>
    public interface ISimCardAcquisitionOptions : IMobileAcquisitionOptions
    {
        MobileAcquisitionType SimCardAcquisitionMethodType { get; set; }
    }
}
