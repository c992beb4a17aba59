using Fennetor.A;
/// <summary>
/// One frame of an SQLite journal (a write-ahead log frame or a rollback journal record): the
/// database page it holds a copy of, and where.
/// </summary>
internal abstract class FrameRecordBase
{
    /// <summary>
    /// The frame's position in its journal.
    /// </summary>
    public long FrameNumber { get; set; }

    /// <summary>
    /// The number of the database page the frame holds.
    /// </summary>
    public long PageNumber { get; set; }

    /// <summary>
    /// Where the page's data starts in the journal stream.
    /// </summary>
    public long PageAddress { get; set; }

    /// <summary>
    /// Set once the page was found to belong to a table.
    /// </summary>
    public bool HasRelatedTable { get; set; }

    public PageBase Page { get; set; }
}
