using System;
using System.Text;

/// <summary>
/// A node of a property list (dictionary, array, number, string, data, date or object reference).
/// Each node knows the node it belongs to and its key there, so its key path can be told, and
/// where in the source it was read from.
/// </summary>
public abstract class PlistObject
{
    private readonly PlistObject parent;
    private readonly string key;

    protected PlistObject(IStatusSource source, PlistObject parent, string key)
    {
        Source = source;
        this.parent = parent;
        this.key = key;
    }

    /// <summary>Where the node was read from; null for nodes made in code.</summary>
    public IStatusSource Source { get; }

    /// <summary>The key path of the node from the root, e.g. "$objects/3/NS.keys".</summary>
    public string GetKeyPath()
    {
        if (parent == null)
            return key ?? String.Empty;
        string parentPath = parent.GetKeyPath();
        return parentPath.Length == 0 ? key ?? String.Empty : parentPath + "/" + key;
    }

    /// <summary>
    /// The node as a plain .NET value (dictionaries and arrays are converted deeply); a node with
    /// no plain form, such as an object reference, stands for itself.
    /// </summary>
    public virtual object GetValue()
    {
        return this;
    }

    /// <summary>Writes the node as XML property-list text.</summary>
    internal abstract void ToXml(StringBuilder builder, int indent);

    /// <summary>Writes the node's object record in binary property-list form.</summary>
    internal abstract void WriteBinary(BinaryPlistWriter writer);

    /// <summary>Writes the node as ASCII (OpenStep) property-list text.</summary>
    internal abstract void ToAscii(StringBuilder builder, int indent);

    /// <summary>Writes the node as GnuStep ASCII property-list text; the OpenStep form by default.</summary>
    internal virtual void ToGnuStepAscii(StringBuilder builder, int indent)
    {
        ToAscii(builder, indent);
    }

    /// <summary>True when the other node holds the same value.</summary>
    public abstract bool ValueEquals(PlistObject other);

    public override string ToString()
    {
        object value = GetValue();
        if (ReferenceEquals(value, this))
            return GetType().Name;
        return value == null ? String.Empty : value.ToString();
    }

    internal static void Indent(StringBuilder builder, int indent)
    {
        builder.Append('\t', indent);
    }

    internal static bool BytesEqual(byte[] first, byte[] second)
    {
        if (first == null || second == null)
            return first == second;
        if (first.Length != second.Length)
            return false;
        for (int i = 0; i < first.Length; i++)
        {
            if (first[i] != second[i])
                return false;
        }
        return true;
    }

    internal static void AppendEscaped(StringBuilder builder, string text)
    {
        foreach (char c in text)
        {
            switch (c)
            {
                case '<': builder.Append("&lt;"); break;
                case '>': builder.Append("&gt;"); break;
                case '&': builder.Append("&amp;"); break;
                default: builder.Append(c); break;
            }
        }
    }

    internal static void AppendQuoted(StringBuilder builder, string text)
    {
        builder.Append('"');
        foreach (char c in text)
        {
            if (c == '"' || c == '\\')
                builder.Append('\\');
            builder.Append(c);
        }
        builder.Append('"');
    }
}
