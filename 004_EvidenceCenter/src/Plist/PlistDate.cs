using System;
using System.Globalization;
using System.Text;

/// <summary>A property-list date, kept in UTC; binary lists store seconds since 2001-01-01.</summary>
public class PlistDate : PlistObject
{
    internal static readonly DateTime Epoch = new DateTime(2001, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    private readonly DateTime date;

    public PlistDate(DateTime date, IStatusSource source, PlistObject parent, string key) : base(source, parent, key)
    {
        this.date = date;
    }

    public override object GetValue() { return date; }

    private string Format()
    {
        return date.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture);
    }

    internal override void ToXml(StringBuilder builder, int indent)
    {
        Indent(builder, indent);
        builder.Append("<date>").Append(Format()).Append("</date>");
    }

    internal override void WriteBinary(BinaryPlistWriter writer)
    {
        writer.WriteByte(0x33);
        byte[] bytes = BitConverter.GetBytes((date - Epoch).TotalSeconds);
        if (BitConverter.IsLittleEndian)
            Array.Reverse(bytes);
        writer.WriteBytes(bytes);
    }

    internal override void ToAscii(StringBuilder builder, int indent)
    {
        Indent(builder, indent);
        AppendQuoted(builder, Format());
    }

    public override bool ValueEquals(PlistObject other)
    {
        PlistDate value = other as PlistDate;
        return value != null && value.date == date;
    }
}
