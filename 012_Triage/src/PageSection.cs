
/// <summary>
/// Splits a row total into fixed-size pages and reports a new chunk each time the advancing
/// position enters another page, then labels that page with a one-based range.
/// </summary>
internal class PageSection : ReportPart
{
    private readonly bool skipReadOnly;

    private readonly int pageSize;

    private readonly int total;

    private readonly string title;

    private string rangeText;

    /// <summary>
    /// Both start at -1 so that on the first call next is 0, which lands in page 0 and differs from
    /// chunkIndex.
    /// </summary>
    private int chunkIndex = -1;

    private int position = -1;

    public PageSection(int pageSize, int total, string title, bool skipReadOnly = true)
    {
        this.pageSize = pageSize;
        this.total = total;
        this.title = title;
        this.skipReadOnly = skipReadOnly;
    }

    protected override bool HasNextChunk(ExportItemList items)
    {
        if (pageSize <= 0)
        {
            return false;
        }
        if (skipReadOnly && items.IsReadOnly)
        {
            return false;
        }
        int next = position + 1;
        if (next >= total)
        {
            return false;
        }
        bool result = false;
        // Example: with pageSize 10 and total 25, next values 0, 10 and 20 open pages 0, 1 and 2,
        // and the calls in between return false.
        int chunk = next / pageSize;
        if (chunkIndex != chunk)
        {
            chunkIndex = chunk;
            result = true;
        }
        // The position moves only for writable items with a positive MaxCount; otherwise next
        // stays put and later calls report nothing new.
        if (!items.IsReadOnly && items.MaxCount > 0)
        {
            position++;
        }
        return result;
    }

    protected override string Title(ExportItemList items)
    {
        return title;
    }

    protected override string PageRange(ExportItemList items)
    {
        int start = chunkIndex * pageSize;
        int end = start + pageSize;
        if (end > total)
        {
            end = total;
        }
        // With chunkIndex 2, pageSize 10 and total 25, end is clamped from 30 to 25, giving
        // "21...25".
        rangeText = string.Format("{0}...{1}", start + 1, end);
        return rangeText;
    }

    protected override string Subtitle(ExportItemList items)
    {
        // Reads the rangeText that PageRange stores, so PageRange must run first; WriteCore
        // evaluates its arguments left to right, which ensures that.
        return ReportExporter.AppendQualifier(Title(items), rangeText);
    }
}
