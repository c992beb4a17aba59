namespace EvidenceCenter.NativeSQLiteParsing.SQLiteParsing
{
    /// <summary>
    /// How reading a part of an SQLite file went.
    /// </summary>
    public enum SQLiteErrorCode
    {
        Success,
        /// <summary>
        /// The data read is not valid SQLite data.
        /// </summary>
        Corrupted,
        /// <summary>
        /// The data to read lies past the end of the stream.
        /// </summary>
        EndOfStream
    }
}
