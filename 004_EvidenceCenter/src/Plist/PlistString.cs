using System.Text;

/// <summary>A property-list string.</summary>
public class PlistString : PlistObject
{
    private readonly string text;

    public PlistString(string text, IStatusSource source, PlistObject parent, string key) : base(source, parent, key)
    {
        this.text = text ?? string.Empty;
    }

    public override object GetValue() { return text; }

    public override string ToString() { return text; }

    internal override void ToXml(StringBuilder builder, int indent)
    {
        Indent(builder, indent);
        builder.Append("<string>");
        AppendEscaped(builder, text);
        builder.Append("</string>");
    }

    internal override void WriteBinary(BinaryPlistWriter writer)
    {
        bool ascii = true;
        foreach (char c in text)
        {
            if (c > 0x7F)
            {
                ascii = false;
                break;
            }
        }
        writer.WriteMarker(ascii ? 0x5 : 0x6, text.Length);
        writer.WriteBytes(ascii ? Encoding.ASCII.GetBytes(text) : Encoding.BigEndianUnicode.GetBytes(text));
    }

    internal override void ToAscii(StringBuilder builder, int indent)
    {
        Indent(builder, indent);
        AppendQuoted(builder, text);
    }

    public override bool ValueEquals(PlistObject other)
    {
        PlistString value = other as PlistString;
        return value != null && value.text == text;
    }
}
