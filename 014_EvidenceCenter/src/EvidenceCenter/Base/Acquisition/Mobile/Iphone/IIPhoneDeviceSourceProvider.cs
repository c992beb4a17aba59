namespace EvidenceCenter.Base.Acquisition.Mobile.Iphone
{
    /// <summary>
    /// Reads an iPhone connected in normal mode, as set up in the add-data-source wizard. The add-data-source provider hands it out; a provider without the feature gives null.
    /// </summary>
    public interface IIPhoneDeviceSourceProvider
    {
    }
}
