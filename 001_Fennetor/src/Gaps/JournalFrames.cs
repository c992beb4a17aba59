/// <summary>
/// A write-ahead log frame: its 24-byte header holds the page number, the database size after a
/// commit, the two salts and the two checksums (kept as read, in the order they are stored).
/// </summary>
internal sealed class RecordHeader : FrameRecordBase
{
    public long SequenceNumber { get; set; }

    public byte[] FirstBlock { get; set; }

    public byte[] SecondBlock { get; set; }

    public byte[] ThirdBlock { get; set; }

    public byte[] LastBlock { get; set; }
}

/// <summary>
/// A rollback journal record: the page's number, its old content and the 4-byte checksum that
/// follows the content.
/// </summary>
internal sealed class PageHeader : FrameRecordBase
{
    public byte[] Payload { get; set; }
}
