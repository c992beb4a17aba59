namespace EvidenceCenter.Base
{
    /// <summary>
    /// A browser's "top sites" entry: address, title, category and rank (when the browser keeps one).
    /// </summary>
    public interface ITopSite : IKeyAbstraction
    {
        string Url { get; }
        string Title { get; }
        UrlCategory Category { get; }
        int? Rank { get; }
    }
}
