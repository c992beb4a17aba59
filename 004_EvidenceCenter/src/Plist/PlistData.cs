using System;
using System.Text;

/// <summary>A property-list data block.</summary>
public class PlistData : PlistObject
{
    private readonly byte[] bytes;

    public PlistData(byte[] bytes, IStatusSource source, PlistObject parent, string key) : base(source, parent, key)
    {
        this.bytes = bytes ?? new byte[0];
    }

    public byte[] GetBytes() { return bytes; }

    public override object GetValue() { return bytes; }

    internal override void ToXml(StringBuilder builder, int indent)
    {
        Indent(builder, indent);
        builder.Append("<data>").Append(Convert.ToBase64String(bytes)).Append("</data>");
    }

    internal override void WriteBinary(BinaryPlistWriter writer)
    {
        writer.WriteMarker(0x4, bytes.Length);
        writer.WriteBytes(bytes);
    }

    internal override void ToAscii(StringBuilder builder, int indent)
    {
        Indent(builder, indent);
        builder.Append('<');
        foreach (byte b in bytes)
            builder.Append(b.ToString("X2"));
        builder.Append('>');
    }

    public override bool ValueEquals(PlistObject other)
    {
        PlistData value = other as PlistData;
        return value != null && BytesEqual(value.bytes, bytes);
    }
}
