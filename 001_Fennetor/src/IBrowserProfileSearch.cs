using EvidenceCenter.Base;

/// <summary>
/// A profile source that finds the profiles of one web browser.
/// </summary>
public interface IBrowserProfileSearch : IProfileSearchStrategy
{
    BrowserType GetBrowserType();
}
