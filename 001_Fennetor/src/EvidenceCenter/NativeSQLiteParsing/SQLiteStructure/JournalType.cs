namespace EvidenceCenter.NativeSQLiteParsing.SQLiteStructure
{
    /// <summary>
    /// The journal kept beside an SQLite database file, if any.
    /// </summary>
    public enum JournalType
    {
        None,
        /// <summary>
        /// A write-ahead log ("-wal" file).
        /// </summary>
        Wal,
        /// <summary>
        /// A rollback journal ("-journal" file).
        /// </summary>
        RollbackJournal
    }
}
