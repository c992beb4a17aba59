/// <summary>
/// Holds one document's file attributes in private fields. Each field is read by a parameterless
/// method and written by a matching setter method, with no validation, so values such as a negative
/// Size or a null Hash are stored as given. The IFileAttributes properties at the end forward to
/// those reader methods, giving interface callers a read-only view of the same state that the
/// setters change.
/// </summary>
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
	/// Internal working text that the interface does not expose; NonSerialized leaves it out when
	/// the record goes through formatter-based serialization.
	/// </summary>
	[System.NonSerialized]
	internal string ScratchText;

	public int Attempts()
	{
		return attempts;
	}

	public void set_Attempts(int value)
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

	public void set_Hash(string value)
	{
		hash = value;
	}

	public string Source()
	{
		return source;
	}

	public void set_Source(string value)
	{
		source = value;
	}

	public string Destination()
	{
		return destination;
	}

	/// <summary>
	/// The destination is written only through this method, named differently from the other
	/// setters; the interface offers no way to set it.
	/// </summary>
	public void SetDestination(string value)
	{
		destination = value;
	}

	public string Owner()
	{
		return owner;
	}

	/// <summary>
	/// Writes the owner.
	/// </summary>
	public void set_Owner(string value)
	{
		owner = value;
	}

	public string Category()
	{
		return category;
	}

	public void set_Category(string value)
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

	public void set_ModifiedAt(System.DateTime value)
	{
		modifiedAt = value;
	}

	public System.DateTime AccessedAt()
	{
		return accessedAt;
	}

	/// <summary>
	/// Writes the access time returned by AccessedAt().
	/// </summary>
	public void set_AccessedAt(System.DateTime value)
	{
		accessedAt = value;
	}

	public string Comment()
	{
		return comment;
	}

	/// <summary>
	/// Writes the comment.
	/// </summary>
	public void set_Comment(string value)
	{
		comment = value;
	}

	public string Notes()
	{
		return notes;
	}

	public void set_Notes(string value)
	{
		notes = value;
	}

	/// <summary>
	/// These are explicit implementations, reachable only through an IFileAttributes reference.
	/// Each one calls the reader method, so any later setter call shows through here.
	/// </summary>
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
