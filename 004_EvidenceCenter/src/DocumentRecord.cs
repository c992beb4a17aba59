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
	public void set_Priority(int A_0)
	{
		attempts = A_0;
	}

	public long Size()
	{
		return size;
	}

	public void set_Size(long A_0)
	{
		size = A_0;
	}

	public string Hash()
	{
		return hash;
	}

	/// <summary>
	/// Writes the hash, which is returned by Hash().
	/// </summary>
	public void set_Title(string A_0)
	{
		hash = A_0;
	}

	public string Source()
	{
		return source;
	}

	/// <summary>
	/// Writes the source, which is returned by Source().
	/// </summary>
	public void set_Description(string A_0)
	{
		source = A_0;
	}

	public string Destination()
	{
		return destination;
	}

	public void SetLabel(string A_0)
	{
		destination = A_0;
	}

	public string Owner()
	{
		return owner;
	}

	/// <summary>
	/// Writes the owner; set_Note writes the category instead.
	/// </summary>
	public void set_Summary(string A_0)
	{
		owner = A_0;
	}

	public string Category()
	{
		return category;
	}

	public void set_Note(string A_0)
	{
		category = A_0;
	}

	public System.DateTime CreatedAt()
	{
		return createdAt;
	}

	public void set_CreatedAt(System.DateTime A_0)
	{
		createdAt = A_0;
	}

	public System.DateTime ModifiedAt()
	{
		return modifiedAt;
	}

	public void set_UpdatedAt(System.DateTime A_0)
	{
		modifiedAt = A_0;
	}

	public System.DateTime AccessedAt()
	{
		return accessedAt;
	}

	/// <summary>
	/// Writes the access time returned by AccessedAt(), not a separate expiry.
	/// </summary>
	public void set_ExpiresAt(System.DateTime A_0)
	{
		accessedAt = A_0;
	}

	public string Comment()
	{
		return comment;
	}

	/// <summary>
	/// Writes the comment; set_Code writes the notes.
	/// </summary>
	public void set_Label(string A_0)
	{
		comment = A_0;
	}

	public string Notes()
	{
		return notes;
	}

	public void set_Code(string A_0)
	{
		notes = A_0;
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
