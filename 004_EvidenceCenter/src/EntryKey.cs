/// <summary>
/// Pairs a long id with a GuidPayload owner, exposed only through accessor methods.
/// </summary>
public struct EntryKey
{
	private long id;

	private GuidPayload owner;

	public EntryKey(long id, GuidPayload owner)
	{
		this.id = id;
		this.owner = owner;
	}

	public long Id()
	{
		return id;
	}

	public GuidPayload Owner()
	{
		return owner;
	}

	/// <summary>
	/// Sentinel key with id -1; Owner() returns null for it.
	/// </summary>
	public static EntryKey Empty()
	{
		return new EntryKey(-1L, null);
	}
}
