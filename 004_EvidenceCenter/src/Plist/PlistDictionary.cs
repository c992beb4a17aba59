using System.Collections;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// A property-list dictionary: string keys to nodes, in the order they were read.
/// </summary>
public class PlistDictionary : PlistObject, IEnumerable<KeyValuePair<string, PlistObject>>
{
    private readonly Dictionary<string, PlistObject> entries = new Dictionary<string, PlistObject>();
    private readonly List<string> order = new List<string>();
    private readonly Dictionary<string, PlistString> keyNodes = new Dictionary<string, PlistString>();

    public PlistDictionary(IStatusSource source, PlistObject parent, string key) : base(source, parent, key)
    {
    }

    public int Count
    {
        get { return entries.Count; }
    }

    public PlistObject this[string key]
    {
        get { return Get(key); }
        set
        {
            if (!entries.ContainsKey(key))
                order.Add(key);
            entries[key] = value;
        }
    }

    /// <summary>The node under the key, or null.</summary>
    public PlistObject Get(string key)
    {
        PlistObject value;
        return entries.TryGetValue(key, out value) ? value : null;
    }

    public bool TryGetValue(string key, out PlistObject value)
    {
        return entries.TryGetValue(key, out value);
    }

    /// <summary>The key as a string node, as binary property lists store it.</summary>
    internal PlistString KeyNode(string key)
    {
        PlistString node;
        if (!keyNodes.TryGetValue(key, out node))
        {
            node = new PlistString(key, null, this, key);
            keyNodes[key] = node;
        }
        return node;
    }

    public IEnumerator<KeyValuePair<string, PlistObject>> GetEnumerator()
    {
        foreach (string key in order)
            yield return new KeyValuePair<string, PlistObject>(key, entries[key]);
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public override object GetValue()
    {
        Dictionary<string, object> result = new Dictionary<string, object>();
        foreach (KeyValuePair<string, PlistObject> entry in this)
            result[entry.Key] = entry.Value == null ? null : entry.Value.GetValue();
        return result;
    }

    internal override void ToXml(StringBuilder builder, int indent)
    {
        Indent(builder, indent);
        builder.Append("<dict>\n");
        foreach (KeyValuePair<string, PlistObject> entry in this)
        {
            Indent(builder, indent + 1);
            builder.Append("<key>");
            AppendEscaped(builder, entry.Key);
            builder.Append("</key>\n");
            entry.Value.ToXml(builder, indent + 1);
            builder.Append('\n');
        }
        Indent(builder, indent);
        builder.Append("</dict>");
    }

    internal override void WriteBinary(BinaryPlistWriter writer)
    {
        writer.WriteMarker(0xD, Count);
        foreach (string key in order)
            writer.WriteReference(KeyNode(key));
        foreach (string key in order)
            writer.WriteReference(entries[key]);
    }

    internal override void ToAscii(StringBuilder builder, int indent)
    {
        Indent(builder, indent);
        builder.Append("{\n");
        foreach (KeyValuePair<string, PlistObject> entry in this)
        {
            Indent(builder, indent + 1);
            AppendQuoted(builder, entry.Key);
            builder.Append(" =\n");
            entry.Value.ToAscii(builder, indent + 2);
            builder.Append(";\n");
        }
        Indent(builder, indent);
        builder.Append('}');
    }

    public override bool ValueEquals(PlistObject other)
    {
        PlistDictionary dictionary = other as PlistDictionary;
        if (dictionary == null || dictionary.Count != Count)
            return false;
        foreach (KeyValuePair<string, PlistObject> entry in this)
        {
            PlistObject value;
            if (!dictionary.TryGetValue(entry.Key, out value) || !entry.Value.ValueEquals(value))
                return false;
        }
        return true;
    }
}
