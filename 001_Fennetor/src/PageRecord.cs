/// <summary>
/// Page number, file offset and dirty and pinned flags for one page, set by the constructor and
/// read-only to outside code.
/// </summary>
internal sealed class PageRecord
{
	public int PageNumber { get; private set; }

	public long Offset { get; private set; }

	public bool IsDirty { get; private set; }

	public bool IsPinned { get; private set; }

	public PageRecord(int pageNumber, long offset, bool isDirty, bool isPinned)
	{
		PageNumber = pageNumber;
		Offset = offset;
		IsDirty = isDirty;
		IsPinned = isPinned;
	}
}
