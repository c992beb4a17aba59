namespace EvidenceCenter.Database
{
    /// <summary>The database engine a case is stored on.</summary>
    public enum DbEngine
    {
        Sqlite,
        PostgreSql,
        Postgres = PostgreSql
    }
}
