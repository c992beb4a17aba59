/// <summary>
/// Offset and length of a span, with End computed as their sum, so offset 100 and length 20 give
/// 120. The two-argument constructor sets HasLength only for positive lengths.
/// </summary>
public class SpanRange
    {
    public SpanRange(long offset, long length)
        {
        this.Offset = offset;
        this.Length = length;
        this.HasLength = (length > 0L);
        }

    public SpanRange(long offset, long length, bool hasLength)
        {
        this.Offset = offset;
        this.Length = length;
        this.HasLength = hasLength;
        }

    public long End
        {
        get
            {
            return this.Offset + this.Length;
            }
        }

    public long Offset;
    public long Length;
    public bool HasLength;
    }
