namespace EvidenceCenter.Base
{
    /// <summary>A browser session entry; the search index reads its referrer.</summary>
    public interface ISession : IProfileItemKeyAbstraction
    {
        string Referrer { get; }
    }
}
