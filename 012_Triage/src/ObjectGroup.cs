/*
 * Abstract base for groups identified by a string key. Equality and hashing use only Key, so
 * groups with the same key are equal whatever their subtype. HeaderText comes from the table that
 * GetTable returns.
 */
using System.Collections.Generic;

public abstract class ObjectGroup
{
    protected ObjectGroup(string key)
    {
        this.key = key;
    }

    public string Key => key;

    public virtual string[] RelativePathParts => null;

    /// <summary>
    /// This is null when GetTable returns null.
    /// </summary>
    public virtual string HeaderText => GetTable()?.HeaderText;

    public override int GetHashCode() => Key.GetHashCode();

    public override bool Equals(object obj)
    {
        return (obj is ObjectGroup group) && group.Key == Key;
    }

    public virtual IEnumerable<IExportableEntity> SubGroups => emptySubGroups;

    public string ImageFileName
    {
        get
        {
            return imageFileName;
        }
        protected set
        {
            imageFileName = value;
        }
    }

    public abstract ITable GetTable();
    private readonly string key;

    private static readonly IExportableEntity[] emptySubGroups;
    private string imageFileName;

    static ObjectGroup()
    {
        // All instances share this one empty array as their default SubGroups.
        emptySubGroups = new IExportableEntity[0];
    }
}
