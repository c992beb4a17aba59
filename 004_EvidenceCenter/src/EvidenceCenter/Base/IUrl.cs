using System;

namespace EvidenceCenter.Base
{
    /// <summary>
    /// A browser history entry: visit times, the page's host, name, content and folder, the user
    /// and the request headers, with the URL's category and search engine.
    /// </summary>
    public interface IUrl : IKeyAbstraction
    {
        UrlCategory Category { get; }
        SearchEngineType SearchEngineType { get; }
        DateTime? FirstVisitTimeUtc { get; }
        DateTime? LastVisitTimeUtc { get; }
        string HostName { get; }
        string PageName { get; }
        string PageContent { get; }
        string UserName { get; }
        string UrlFile { get; }
        string Directory { get; }
        string HttpHeaders { get; }
    }
}
