/// <summary>
/// Holds one segment's offset, length, next position, raw bytes, preview text and journal-origin
/// flag, all set once by the constructor with no validation.
/// </summary>
public sealed class JournalSegment
{
    private readonly long offset;

    private readonly int length;

    private readonly long next;

    private readonly byte[] data;

    private string preview;

    private readonly bool fromJournal;

    public JournalSegment(long offset, int length, long next, byte[] data, string preview, bool fromJournal)
    {
        this.Preview = preview;
        this.fromJournal = fromJournal;
        this.offset = offset;
        this.length = length;
        this.next = next;
        this.data = data;
    }

    public long Offset => this.offset;

    public int Length => this.length;

    public long Next => this.next;

    /// <summary>
    /// Returns the stored array itself, so changes through it reach every holder of this segment.
    /// </summary>
    public byte[] Data => this.data;

    public string Preview
    {
        get
        {
            return this.preview;
        }
        // Only the constructor calls this setter, so Preview stays fixed afterwards.
        private set
        {
            this.preview = value;
        }
    }

    public bool FromJournal => this.fromJournal;
}
