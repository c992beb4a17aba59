using EvidenceCenter.Database.Interface;

namespace EvidenceCenter.Database
{
    /// <summary>
    /// Where the open case database is reached from: whoever opens a case sets Instance, and
    /// closing it sets null again.
    /// </summary>
    public static class DatabasesCollection
    {
        public static IDatabase Instance { get; set; }
    }
}
