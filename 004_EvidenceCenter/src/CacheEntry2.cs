/*
 * Keeps the metadata of one cached record in private fields, each read through a getter method and
 * written through a matching Set method, and exposes them as an IRecordMetadata. All state lives
 * in these fields, and setters can be called in any order. No setter touches any field but its
 * own, so related values such as size and length, or the four timestamps, can disagree.
 */
using System;
using System.Collections.Generic;
using String = System.String;

/// <summary>
/// Plain holder for one cached record. Every getter returns its field as stored and every setter
/// overwrites it, with no checks, copies or defaults.
/// </summary>
public class CacheEntry2 : IRecordMetadata
{
    /// <summary>
    /// Holds the default value of Availability2 until SetKind is called.
    /// </summary>
    private Availability2 kind;
    private int size;
    private string name;
    private string path;
    private string hash;
    private string owner;
    /// <summary>
    /// SetTags stores the reference it is given, so if the caller later changes a mutable
    /// collection behind this interface, Tags() shows the change.
    /// </summary>
    private IReadOnlyCollection<string> tags;
    private string title;
    private string description;
    /// <summary>
    /// All four timestamps start at DateTime.MinValue. The setters neither convert nor check
    /// DateTimeKind, so a local time passed in is returned unchanged.
    /// </summary>
    private DateTime createdUtc;
    private DateTime modifiedUtc;
    private DateTime accessedUtc;
    private DateTime lastWriteUtc;
    /// <summary>
    /// Defaults to false. It is only a flag: setting it removes nothing and leaves every other
    /// field readable.
    /// </summary>
    private bool isDeleted;
    /// <summary>
    /// Kept as a long, so it can hold values above int.MaxValue (2,147,483,647) that the int size
    /// field cannot.
    /// </summary>
    private long length;
    private int index;
    private string author;
    private string source;
    private string category;
    private string label;
    private int version;
    private long identifier;

    /// <summary>
    /// Has no getter or setter and is reachable only inside the assembly. Serializers that honour
    /// NonSerialized skip it.
    /// </summary>
    [NonSerialized]
    internal String comment;

    public Availability2 Kind()
    {
        return kind;
    }

    public void SetKind(Availability2 value)
    {
        kind = value;
    }

    public int Size()
    {
        return size;
    }

    /// <summary>
    /// Writes size, read back through Size(). The version field is set only by SetVersion.
    /// </summary>
    public void SetSize(int value)
    {
        size = value;
    }

    public string Name()
    {
        return name;
    }

    /// <summary>
    /// Writes name.
    /// </summary>
    public void SetName(string value)
    {
        name = value;
    }

    public string Path()
    {
        return path;
    }

    /// <summary>
    /// Writes path.
    /// </summary>
    public void SetPath(string value)
    {
        path = value;
    }

    public string Hash()
    {
        return hash;
    }

    /// <summary>
    /// Writes hash.
    /// </summary>
    public void SetHash(string value)
    {
        hash = value;
    }

    public string Owner()
    {
        return owner;
    }

    public void SetOwner(string value)
    {
        owner = value;
    }

    public IReadOnlyCollection<string> Tags()
    {
        return tags;
    }

    public void SetTags(IReadOnlyCollection<string> value)
    {
        // A null value is stored as is, and Tags() then returns null.
        tags = value;
    }

    public string Title()
    {
        return title;
    }

    public void SetTitle(string value)
    {
        title = value;
    }

    public string Description()
    {
        return description;
    }

    public void SetDescription(string value)
    {
        description = value;
    }

    public DateTime CreatedUtc()
    {
        return createdUtc;
    }

    public void SetCreatedUtc(DateTime value)
    {
        createdUtc = value;
    }

    public DateTime ModifiedUtc()
    {
        return modifiedUtc;
    }

    /// <summary>
    /// Writes modifiedUtc.
    /// </summary>
    public void SetModifiedUtc(DateTime value)
    {
        modifiedUtc = value;
    }

    public DateTime AccessedUtc()
    {
        return accessedUtc;
    }

    public void SetAccessedUtc(DateTime value)
    {
        accessedUtc = value;
    }

    public DateTime LastWriteUtc()
    {
        return lastWriteUtc;
    }

    public void SetLastWriteUtc(DateTime value)
    {
        lastWriteUtc = value;
    }

    public bool IsDeleted()
    {
        return isDeleted;
    }

    public void SetIsDeleted(bool value)
    {
        isDeleted = value;
    }

    public long Length()
    {
        return length;
    }

    /// <summary>
    /// Writes length. The int Size() getter reads size, a separate field.
    /// </summary>
    public void SetLength(long value)
    {
        length = value;
    }

    public int Index()
    {
        return index;
    }

    public void SetIndex(int value)
    {
        // Any int is accepted, including negative values.
        index = value;
    }

    public string Author()
    {
        return author;
    }

    /// <summary>
    /// Writes author.
    /// </summary>
    public void SetAuthor(string value)
    {
        author = value;
    }

    public string Source()
    {
        return source;
    }

    public void SetSource(string value)
    {
        source = value;
    }

    public string Category()
    {
        return category;
    }

    public void SetCategory(string value)
    {
        category = value;
    }

    public string Label()
    {
        return label;
    }

    /// <summary>
    /// Writes label.
    /// </summary>
    public void SetLabel(string value)
    {
        label = value;
    }

    public int Version()
    {
        return version;
    }

    public void SetVersion(int value)
    {
        // This is the only write to version, so it stays 0 until this is called.
        version = value;
    }

    public long Identifier()
    {
        return identifier;
    }

    /// <summary>
    /// Defaults to 0. Nothing here keeps identifiers unique across entries.
    /// </summary>
    public void SetIdentifier(long value)
    {
        identifier = value;
    }
}
