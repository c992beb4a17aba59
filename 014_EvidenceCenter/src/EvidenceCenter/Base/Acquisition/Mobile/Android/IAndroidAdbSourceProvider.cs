namespace EvidenceCenter.Base.Acquisition.Mobile.Android
{
    /// <summary>
    /// Reads an Android device over ADB, for the device the user picked in the wizard. The add-data-source provider hands it out; a provider without the feature gives null.
    /// </summary>
    public interface IAndroidAdbSourceProvider
    {
    }
}
