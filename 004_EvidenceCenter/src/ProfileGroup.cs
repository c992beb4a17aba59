/*
 * Holds a key and a read-only copy of a set of data type entries, and names the group after the
 * first entry's Path.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

public sealed class ProfileGroup
{
    private ReadOnlyCollection<DataTypeInfo> items;

    private string name;

    private string key;

    public ReadOnlyCollection<DataTypeInfo> GetItems()
    {
        return this.items;
    }

    public string GetName()
    {
        return this.name;
    }

    public string GetKey()
    {
        return this.key;
    }

    public ProfileGroup(string key, IEnumerable<DataTypeInfo> dataTypeInfos)
    {
        this.key = key;
        this.items = new ReadOnlyCollection<DataTypeInfo>(dataTypeInfos.ToList());
        DataTypeInfo item = this.GetItems().FirstOrDefault();
        // ToList copies the input, so later changes to the source sequence do not reach the items;
        // an empty sequence gives an empty name.
        this.name = item == null ? string.Empty : item.Path;
    }
}
