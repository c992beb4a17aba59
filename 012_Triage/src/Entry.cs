/// <summary>
/// Pairs an integer Index with a TextCollection Tag that starts as a new instance for each entry.
/// </summary>
internal class Entry
{
	public int Index
	{
		get => index;
		set => index = value;
	}

	private int index;

	public TextCollection Tag
	{
		get => tag;
		set => tag = value;
	}

	private TextCollection tag = new TextCollection();
}
