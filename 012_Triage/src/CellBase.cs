/// <summary>
/// Base of the report cells whose children take on the cell's alignment: a SheetCell keeps the
/// alignment it was given, a TableCell uses its own Alignment.
/// </summary>
internal abstract class CellBase
{
	public AlignmentSettings GetParent()
	{
		if (this is SheetCell sheetCell)
		{
			return sheetCell.GetParent();
		}
		return (this as TableCell)?.Alignment;
	}
}
