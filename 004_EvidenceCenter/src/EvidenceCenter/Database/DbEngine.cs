namespace EvidenceCenter.Database
{
    /// <summary>
    /// The database engine a store runs on.
    /// </summary>
    public enum DbEngine
    {
        Sqlite,
        PostgreSql
    }
}
