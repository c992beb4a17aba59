namespace EvidenceCenter.NativeSQLiteParsing.SQLiteStructure.Header
{
    /// <summary>
    /// The header a file of an SQLite database starts with.
    /// </summary>
    public enum HeaderType
    {
        SQLiteHeader,
        WalHeader,
        RollbackJournalHeader
    }
}
