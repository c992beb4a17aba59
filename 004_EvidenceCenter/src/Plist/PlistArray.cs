using System.Collections.Generic;
using System.Text;

/// <summary>
/// A property-list array (binary sets are read as arrays too).
/// </summary>
public class PlistArray : PlistObject, IList<PlistObject>
{
    private readonly List<PlistObject> items = new List<PlistObject>();

    public PlistArray(IStatusSource source, PlistObject parent, string key) : base(source, parent, key)
    {
    }

    public int Count { get { return items.Count; } }

    public bool IsReadOnly { get { return false; } }

    public PlistObject this[int index]
    {
        get { return items[index]; }
        set { items[index] = value; }
    }

    public void Add(PlistObject item) { items.Add(item); }

    public void Insert(int index, PlistObject item) { items.Insert(index, item); }

    public bool Remove(PlistObject item) { return items.Remove(item); }

    public void RemoveAt(int index) { items.RemoveAt(index); }

    public void Clear() { items.Clear(); }

    public bool Contains(PlistObject item) { return items.Contains(item); }

    public int IndexOf(PlistObject item) { return items.IndexOf(item); }

    public void CopyTo(PlistObject[] array, int arrayIndex) { items.CopyTo(array, arrayIndex); }

    public IEnumerator<PlistObject> GetEnumerator() { return items.GetEnumerator(); }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return items.GetEnumerator(); }

    public override object GetValue()
    {
        object[] result = new object[items.Count];
        for (int i = 0; i < items.Count; i++)
            result[i] = items[i] == null ? null : items[i].GetValue();
        return result;
    }

    internal override void ToXml(StringBuilder builder, int indent)
    {
        Indent(builder, indent);
        builder.Append("<array>\n");
        foreach (PlistObject item in items)
        {
            item.ToXml(builder, indent + 1);
            builder.Append('\n');
        }
        Indent(builder, indent);
        builder.Append("</array>");
    }

    internal override void WriteBinary(BinaryPlistWriter writer)
    {
        writer.WriteMarker(0xA, items.Count);
        foreach (PlistObject item in items)
            writer.WriteReference(item);
    }

    internal override void ToAscii(StringBuilder builder, int indent)
    {
        Indent(builder, indent);
        builder.Append("(\n");
        for (int i = 0; i < items.Count; i++)
        {
            items[i].ToAscii(builder, indent + 1);
            builder.Append(i + 1 < items.Count ? ",\n" : "\n");
        }
        Indent(builder, indent);
        builder.Append(')');
    }

    public override bool ValueEquals(PlistObject other)
    {
        PlistArray array = other as PlistArray;
        if (array == null || array.Count != Count)
            return false;
        for (int i = 0; i < items.Count; i++)
        {
            if (!items[i].ValueEquals(array[i]))
                return false;
        }
        return true;
    }
}
