using System.Collections.Generic;

namespace Fennetor.A
{
    /// <summary>
    /// The kind of a SQLite page by its header byte. Zero, the default, is a table leaf page
    /// (13); Text is a table interior page (5).
    /// </summary>
    internal enum ValueKind
    {
        Unknown = 0,
        Text = 1,
        Index = 2,
        FreelistTrunk = 3,
        Overflow = 4,
        PointerMap = 5
    }
}

/// <summary>A child pointer of an interior table page: the child's page number and its key.</summary>
internal sealed class RecordCursor
{
    public int PageIndex;

    public long ByteOffset;
}

/// <summary>
/// A table leaf page (type 13): its cell count and the offsets of its cells within the page,
/// sorted.
/// </summary>
internal sealed class CellPage : Fennetor.A.PageBase
{
    private readonly int cellCount;

    private int[] cellOffsets;

    public CellPage(long number, int cellCount)
        : base(number)
    {
        this.cellCount = cellCount;
    }

    public override Fennetor.A.ValueKind PageType => Fennetor.A.ValueKind.Unknown;

    public int GetCellCount() => cellCount;

    public int[] GetCellOffsets() => cellOffsets;

    public void SetCellOffsets(int[] offsets) => cellOffsets = offsets;
}

/// <summary>
/// A table interior page (type 5): the offsets of its cells, the child pointers read from them,
/// the right-most pointer (-1 when not valid), and the leaf pages found under it.
/// </summary>
internal sealed class PageTreeNode : Fennetor.A.PageBase
{
    private int[] cellOffsets;

    private RecordCursor[] children;

    private long rightMostPointer = -1L;

    private List<Fennetor.A.PageBase> leafPages;

    public PageTreeNode(long number)
        : base(number)
    {
    }

    public override Fennetor.A.ValueKind PageType => Fennetor.A.ValueKind.Text;

    public int[] GetCellOffsets() => cellOffsets;

    public void SetCellOffsets(int[] offsets) => cellOffsets = offsets;

    public RecordCursor[] GetChildren() => children;

    public void SetChildren(RecordCursor[] pointers) => children = pointers;

    public long GetRightMostPointer() => rightMostPointer;

    public void SetRightMostPointer(long pageNumber) => rightMostPointer = pageNumber;

    public List<Fennetor.A.PageBase> GetLeafPages() => leafPages;

    public void SetLeafPages(List<Fennetor.A.PageBase> pages) => leafPages = pages;
}

/// <summary>An index page (type 2 or 10); only its unallocated space is kept.</summary>
internal sealed class ReferenceValue : Fennetor.A.PageBase
{
    public ReferenceValue(long number)
        : base(number)
    {
    }

    public override Fennetor.A.ValueKind PageType => Fennetor.A.ValueKind.Index;
}

/// <summary>A freelist trunk page: the next trunk page (0 at the end) and its leaf page numbers.</summary>
internal sealed class Int64ArrayValue : Fennetor.A.PageBase
{
    private long nextTrunk;

    private long[] leaves;

    public Int64ArrayValue(long number)
        : base(number)
    {
    }

    public override Fennetor.A.ValueKind PageType => Fennetor.A.ValueKind.FreelistTrunk;

    public long GetNextTrunk() => nextTrunk;

    public void SetNextTrunk(long value) => nextTrunk = value;

    public long[] GetLeaves() => leaves;

    public void SetLeaves(long[] value) => leaves = value;
}

/// <summary>An overflow page: the number of the next overflow page (0 at the end).</summary>
internal sealed class Int64Value : Fennetor.A.PageBase
{
    private long nextPage;

    public Int64Value(long number)
        : base(number)
    {
    }

    public override Fennetor.A.ValueKind PageType => Fennetor.A.ValueKind.Overflow;

    public long GetNextPage() => nextPage;

    public void SetNextPage(long value) => nextPage = value;
}

/// <summary>A pointer-map page of an auto-vacuum database; its content is not read.</summary>
internal sealed class PageRef : Fennetor.A.PageBase
{
    public PageRef(long number)
        : base(number)
    {
    }

    public override Fennetor.A.ValueKind PageType => Fennetor.A.ValueKind.PointerMap;
}
