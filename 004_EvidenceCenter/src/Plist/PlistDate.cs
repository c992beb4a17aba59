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

    internal override void l5p(StringBuilder builder, int indent)
    {
        l(builder, indent);
        builder.Append("<date>").Append(Format()).Append("</date>");
    }

    internal override void l53(ltb writer)
    {
        writer.a(0x33);
        byte[] bytes = BitConverter.GetBytes((date - Epoch).TotalSeconds);
        if (BitConverter.IsLittleEndian)
            Array.Reverse(bytes);
        writer.l(bytes);
    }

    internal override void l5a(StringBuilder builder, int indent)
    {
        l(builder, indent);
        AppendQuoted(builder, Format());
    }

    public override bool l5o(PlistObject other)
    {
        PlistDate value = other as PlistDate;
        return value != null && value.date == date;
    }
}
