namespace EvidenceCenter.Base.Acquisition.Mobile.Android
{
    /// <summary>
    /// Reads an Android device chosen in the add-data-source wizard. The add-data-source provider hands it out; a provider without the feature gives null.
    /// </summary>
    public interface IAndroidSourceProvider
    {
    }
}
