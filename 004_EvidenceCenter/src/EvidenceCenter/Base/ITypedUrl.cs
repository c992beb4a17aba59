namespace EvidenceCenter.Base
{
    /// <summary>
    /// An address typed into the browser's address bar, with its category and search engine.
    /// </summary>
    public interface ITypedUrl : IKeyAbstraction
    {
        UrlCategory Category { get; }
        SearchEngineType SearchEngineType { get; }
    }
}
