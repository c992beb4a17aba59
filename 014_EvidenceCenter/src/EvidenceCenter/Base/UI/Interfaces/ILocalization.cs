namespace EvidenceCenter.Base.UI.Interfaces
{
    /// <summary>
    /// The application's localization service, as the UI registry hands it out.
    /// </summary>
    public interface ILocalization
    {
    }
}
