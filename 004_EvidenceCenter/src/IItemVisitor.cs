/// <summary>
/// Visitor called with each byte range it is handed.
/// </summary>
public interface IItemVisitor
{
	void Visit(ByteRange range);
}
