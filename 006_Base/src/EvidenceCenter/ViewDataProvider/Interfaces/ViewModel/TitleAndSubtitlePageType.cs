namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewModel
{
    /// <summary>
    /// Kind of title and subtitle a titled page shows. No code names a kind yet, so every page
    /// keeps the default.
    /// </summary>
    public enum TitleAndSubtitlePageType
    {
    }
}
