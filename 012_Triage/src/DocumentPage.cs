/// <summary>
/// Holds a page's setup, header and footer state and a collection of child items. AddItem builds a
/// SheetCell from a label and a grid region and appends it to the collection.
/// </summary>
internal class DocumentPage
{
	private PageSetup pageSetup;

	private SessionState header;

	private SessionState footer;

	private ChildCollection items = new ChildCollection(null);

	public PageSetup PageSetup
	{
		get { return pageSetup; }
		set { pageSetup = value; }
	}

	public SessionState Header
	{
		get { return header; }
		set { header = value; }
	}

	public SessionState Footer
	{
		get { return footer; }
		set { footer = value; }
	}

	public ChildCollection Items
	{
		get { return items; }
		set { items = value; }
	}

	public void AddItem(string label, GridRegion region)
	{
		// Reads through the property, so a collection set through the Items setter receives the
		// cell instead of the one created at construction.
		ChildCollection collection = Items;
		SheetCell cell = new SheetCell();
		cell.SetLabel(label);
		cell.SetBounds(region);
		collection.Add(cell);
	}
}
