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
    public void Parent(Availability2 value)
    {
        kind = value;
    }

    public int Size()
    {
        return size;
    }

    /// <summary>
    /// Writes size, read back through Size(). The version field is set only by Priority.
    /// </summary>
    public void Version(int value)
    {
        size = value;
    }

    public string Name()
    {
        return name;
    }

    /// <summary>
    /// Writes name. The one-argument Title overload writes title instead.
    /// </summary>
    public void Title(string value)
    {
        name = value;
    }

    public string Path()
    {
        return path;
    }

    /// <summary>
    /// Writes path. The one-argument Path overload writes title.
    /// </summary>
    public void Author(string value)
    {
        path = value;
    }

    public string Hash()
    {
        return hash;
    }

    /// <summary>
    /// Writes hash. The one-argument Hash overload writes category.
    /// </summary>
    public void Description(string value)
    {
        hash = value;
    }

    public string Owner()
    {
        return owner;
    }

    public void Tag(string value)
    {
        owner = value;
    }

    public IReadOnlyCollection<string> Tags()
    {
        return tags;
    }

    /// <summary>
    /// Stores the caller's collection reference, so Tags() returns that same instance.
    /// </summary>
    public void Labels(IReadOnlyCollection<string> value)
    {
        tags = value;
    }

    public string Title()
    {
        return title;
    }

    public void Path(string value)
    {
        title = value;
    }

    public string Description()
    {
        return description;
    }

    public void Key(string value)
    {
        description = value;
    }

    public DateTime CreatedUtc()
    {
        return createdUtc;
    }

    public void Created(DateTime value)
    {
        createdUtc = value;
    }

    public DateTime ModifiedUtc()
    {
        return modifiedUtc;
    }

    /// <summary>
    /// Writes modifiedUtc. Modified writes accessedUtc, and LastAccessed writes lastWriteUtc.
    /// </summary>
    public void Expires(DateTime value)
    {
        modifiedUtc = value;
    }

    public DateTime AccessedUtc()
    {
        return accessedUtc;
    }

    public void Modified(DateTime value)
    {
        accessedUtc = value;
    }

    public DateTime LastWriteUtc()
    {
        return lastWriteUtc;
    }

    public void LastAccessed(DateTime value)
    {
        lastWriteUtc = value;
    }

    public bool IsDeleted()
    {
        return isDeleted;
    }

    /// <summary>
    /// Sets isDeleted, read back through IsDeleted().
    /// </summary>
    public void IsLocked(bool value)
    {
        isDeleted = value;
    }

    public long Length()
    {
        return length;
    }

    /// <summary>
    /// The long overload writes length. The int Size() getter reads size, a separate field.
    /// </summary>
    public void Size(long value)
    {
        length = value;
    }

    public int Index()
    {
        return index;
    }

    public void Count(int value)
    {
        index = value;
    }

    public string Author()
    {
        return author;
    }

    /// <summary>
    /// Writes author. The one-argument Author overload writes path.
    /// </summary>
    public void Name(string value)
    {
        author = value;
    }

    public string Source()
    {
        return source;
    }

    public void Location(string value)
    {
        source = value;
    }

    public string Category()
    {
        return category;
    }

    public void Hash(string value)
    {
        category = value;
    }

    public string Label()
    {
        return label;
    }

    /// <summary>
    /// Writes label. The one-argument Hash overload writes category.
    /// </summary>
    public void Category(string value)
    {
        label = value;
    }

    public int Version()
    {
        return version;
    }

    public void Priority(int value)
    {
        version = value;
    }

    public long Identifier()
    {
        return identifier;
    }

    /// <summary>
    /// Writes identifier, read back through Identifier().
    /// </summary>
    public void Offset(long value)
    {
        identifier = value;
    }
}
