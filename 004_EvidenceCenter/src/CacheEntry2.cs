using System;
using System.Collections.Generic;
using String = System.String;

/// <summary>
/// Plain holder for one cached record. Every getter returns its field as stored and every setter
/// overwrites it, with no checks, copies or defaults. Setter names do not follow the field they
/// write, so match by body, not by name.
/// </summary>
public class CacheEntry2 : IRecordMetadata
{
    private Availability2 kind;
    private int size;
    private string name;
    private string path;
    private string hash;
    private string owner;
    private IReadOnlyCollection<string> tags;
    private string title;
    private string description;
    private DateTime createdUtc;
    private DateTime modifiedUtc;
    private DateTime accessedUtc;
    private DateTime lastWriteUtc;
    private bool isDeleted;
    private long length;
    private int index;
    private string author;
    private string source;
    private string category;
    private string label;
    private int version;
    private long identifier;

    [NonSerialized]
    internal String comment;

    public Availability2 Kind()
    {
        return kind;
    }

    /// <summary>
    /// Writes kind, read back through Kind().
    /// </summary>
    public void Parent(Availability2 A_0)
    {
        kind = A_0;
    }

    public int Size()
    {
        return size;
    }

    /// <summary>
    /// Writes size, read back through Size(). The version field is set only by Priority.
    /// </summary>
    public void Version(int A_0)
    {
        size = A_0;
    }

    public string Name()
    {
        return name;
    }

    /// <summary>
    /// Writes name. The one-argument Title overload writes title instead.
    /// </summary>
    public void Title(string A_0)
    {
        name = A_0;
    }

    public string Path()
    {
        return path;
    }

    /// <summary>
    /// Writes path. The one-argument Path overload writes title.
    /// </summary>
    public void Author(string A_0)
    {
        path = A_0;
    }

    public string Hash()
    {
        return hash;
    }

    /// <summary>
    /// Writes hash. The one-argument Hash overload writes category.
    /// </summary>
    public void Description(string A_0)
    {
        hash = A_0;
    }

    public string Owner()
    {
        return owner;
    }

    public void Tag(string A_0)
    {
        owner = A_0;
    }

    public IReadOnlyCollection<string> Tags()
    {
        return tags;
    }

    /// <summary>
    /// Stores the caller's collection reference, so Tags() returns that same instance.
    /// </summary>
    public void Labels(IReadOnlyCollection<string> A_0)
    {
        tags = A_0;
    }

    public string Title()
    {
        return title;
    }

    public void Path(string A_0)
    {
        title = A_0;
    }

    public string Description()
    {
        return description;
    }

    public void Key(string A_0)
    {
        description = A_0;
    }

    public DateTime CreatedUtc()
    {
        return createdUtc;
    }

    public void Created(DateTime A_0)
    {
        createdUtc = A_0;
    }

    public DateTime ModifiedUtc()
    {
        return modifiedUtc;
    }

    /// <summary>
    /// Writes modifiedUtc. Modified writes accessedUtc, and LastAccessed writes lastWriteUtc.
    /// </summary>
    public void Expires(DateTime A_0)
    {
        modifiedUtc = A_0;
    }

    public DateTime AccessedUtc()
    {
        return accessedUtc;
    }

    public void Modified(DateTime A_0)
    {
        accessedUtc = A_0;
    }

    public DateTime LastWriteUtc()
    {
        return lastWriteUtc;
    }

    public void LastAccessed(DateTime A_0)
    {
        lastWriteUtc = A_0;
    }

    public bool IsDeleted()
    {
        return isDeleted;
    }

    /// <summary>
    /// Sets isDeleted, read back through IsDeleted().
    /// </summary>
    public void IsLocked(bool A_0)
    {
        isDeleted = A_0;
    }

    public long Length()
    {
        return length;
    }

    /// <summary>
    /// The long overload writes length. The int Size() getter reads size, a separate field.
    /// </summary>
    public void Size(long A_0)
    {
        length = A_0;
    }

    public int Index()
    {
        return index;
    }

    public void Count(int A_0)
    {
        index = A_0;
    }

    public string Author()
    {
        return author;
    }

    /// <summary>
    /// Writes author. The one-argument Author overload writes path.
    /// </summary>
    public void Name(string A_0)
    {
        author = A_0;
    }

    public string Source()
    {
        return source;
    }

    public void Location(string A_0)
    {
        source = A_0;
    }

    public string Category()
    {
        return category;
    }

    public void Hash(string A_0)
    {
        category = A_0;
    }

    public string Label()
    {
        return label;
    }

    /// <summary>
    /// Writes label. The one-argument Hash overload writes category.
    /// </summary>
    public void Category(string A_0)
    {
        label = A_0;
    }

    public int Version()
    {
        return version;
    }

    public void Priority(int A_0)
    {
        version = A_0;
    }

    public long Identifier()
    {
        return identifier;
    }

    /// <summary>
    /// Writes identifier, read back through Identifier().
    /// </summary>
    public void Offset(long A_0)
    {
        identifier = A_0;
    }
}
