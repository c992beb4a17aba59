/// <summary>
/// Base of report cells: the alignment settings that the cell's content follows.
/// </summary>
internal abstract class CellBase
{
	public abstract AlignmentSettings GetParent();
}
