public class DocumentRecord : IFileAttributes
{
	private int attempts;

	private long size;

	private string hash;

	private string source;

	private string destination;

	private string owner;

	private string category;

	private System.DateTime createdAt;

	private System.DateTime modifiedAt;

	private System.DateTime accessedAt;

	private string comment;

	private string notes;

	/// <summary>
	/// Excluded from serialization, so after a round trip this text is null.
	/// </summary>
	[System.NonSerialized]
	internal string ScratchText;

	public int Attempts()
	{
		return attempts;
	}

	/// <summary>
	/// Writes the attempt count, which is returned by Attempts().
	/// </summary>
	public void set_Priority(int value)
	{
		attempts = value;
	}

	public long Size()
	{
		return size;
	}

	public void set_Size(long value)
	{
		size = value;
	}

	public string Hash()
	{
		return hash;
	}

	/// <summary>
	/// Writes the hash, which is returned by Hash().
	/// </summary>
	public void set_Title(string value)
	{
		hash = value;
	}

	public string Source()
	{
		return source;
	}

	/// <summary>
	/// Writes the source, which is returned by Source().
	/// </summary>
	public void set_Description(string value)
	{
		source = value;
	}

	public string Destination()
	{
		return destination;
	}

	public void SetLabel(string value)
	{
		destination = value;
	}

	public string Owner()
	{
		return owner;
	}

	/// <summary>
	/// Writes the owner; set_Note writes the category instead.
	/// </summary>
	public void set_Summary(string value)
	{
		owner = value;
	}

	public string Category()
	{
		return category;
	}

	public void set_Note(string value)
	{
		category = value;
	}

	public System.DateTime CreatedAt()
	{
		return createdAt;
	}

	public void set_CreatedAt(System.DateTime value)
	{
		createdAt = value;
	}

	public System.DateTime ModifiedAt()
	{
		return modifiedAt;
	}

	public void set_UpdatedAt(System.DateTime value)
	{
		modifiedAt = value;
	}

	public System.DateTime AccessedAt()
	{
		return accessedAt;
	}

	/// <summary>
	/// Writes the access time returned by AccessedAt(), not a separate expiry.
	/// </summary>
	public void set_ExpiresAt(System.DateTime value)
	{
		accessedAt = value;
	}

	public string Comment()
	{
		return comment;
	}

	/// <summary>
	/// Writes the comment; set_Code writes the notes.
	/// </summary>
	public void set_Label(string value)
	{
		comment = value;
	}

	public string Notes()
	{
		return notes;
	}

	public void set_Code(string value)
	{
		notes = value;
	}

	int IFileAttributes.Attempts => Attempts();
	long IFileAttributes.Size => Size();
	string IFileAttributes.Hash => Hash();
	string IFileAttributes.Source => Source();
	string IFileAttributes.Destination => Destination();
	string IFileAttributes.Owner => Owner();
	string IFileAttributes.Category => Category();
	System.DateTime IFileAttributes.CreatedAt => CreatedAt();
	System.DateTime IFileAttributes.ModifiedAt => ModifiedAt();
	System.DateTime IFileAttributes.AccessedAt => AccessedAt();
	string IFileAttributes.Comment => Comment();
	string IFileAttributes.Notes => Notes();
}
