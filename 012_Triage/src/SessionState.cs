/// <summary>
/// A page band (header or footer): its content and the margins around it.
/// </summary>
internal class SessionState
{
	private ChildCollection content = new ChildCollection(null);

	private Bounds margins;

	public ChildCollection Content
	{
		get { return content; }
		set { content = value; }
	}

	public Bounds Margins
	{
		get { return margins; }
		set { margins = value; }
	}
}
