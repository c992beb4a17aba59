namespace EvidenceCenter.Base.Acquisition.Mobile.Iphone
{
    /// <summary>
    /// Reads an iPhone connected in DFU mode. The add-data-source provider hands it out; a provider without the feature gives null.
    /// </summary>
    public interface IIPhoneDFUDeviceSourceProvider
    {
    }
}
