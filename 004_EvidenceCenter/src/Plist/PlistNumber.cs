using System;
using System.Globalization;
using System.Text;

/// <summary>A property-list integer, real or boolean.</summary>
public class PlistNumber : PlistObject
{
    private enum Kind { Integer, Real, Boolean }

    private readonly Kind kind;
    private readonly long integer;
    private readonly double real;

    public PlistNumber(long value, IStatusSource source, PlistObject parent, string key) : base(source, parent, key)
    {
        kind = Kind.Integer;
        integer = value;
        real = value;
    }

    public PlistNumber(double value, IStatusSource source, PlistObject parent, string key) : base(source, parent, key)
    {
        kind = Kind.Real;
        real = value;
        integer = (long)value;
    }

    public PlistNumber(bool value, IStatusSource source, PlistObject parent, string key) : base(source, parent, key)
    {
        kind = Kind.Boolean;
        integer = value ? 1 : 0;
        real = integer;
    }

    public long ToInt64() { return integer; }

    public int ToInt32() { return (int)integer; }

    public double ToDouble() { return real; }

    public bool ToBoolean() { return kind == Kind.Real ? real != 0 : integer != 0; }

    public override object GetValue()
    {
        switch (kind)
        {
            case Kind.Boolean: return integer != 0;
            case Kind.Real: return real;
            default: return integer;
        }
    }

    private string Text()
    {
        switch (kind)
        {
            case Kind.Boolean: return integer != 0 ? "true" : "false";
            case Kind.Real: return real.ToString("R", CultureInfo.InvariantCulture);
            default: return integer.ToString(CultureInfo.InvariantCulture);
        }
    }

    internal override void ToXml(StringBuilder builder, int indent)
    {
        Indent(builder, indent);
        switch (kind)
        {
            case Kind.Boolean: builder.Append(integer != 0 ? "<true/>" : "<false/>"); break;
            case Kind.Real: builder.Append("<real>").Append(Text()).Append("</real>"); break;
            default: builder.Append("<integer>").Append(Text()).Append("</integer>"); break;
        }
    }

    internal override void WriteBinary(BinaryPlistWriter writer)
    {
        byte[] bytes;
        switch (kind)
        {
            case Kind.Boolean:
                writer.WriteByte(integer != 0 ? 0x09 : 0x08);
                return;
            case Kind.Real:
                writer.WriteByte(0x23);
                bytes = BitConverter.GetBytes(real);
                break;
            default:
                writer.WriteByte(0x13);
                bytes = BitConverter.GetBytes(integer);
                break;
        }
        if (BitConverter.IsLittleEndian)
            Array.Reverse(bytes);
        writer.WriteBytes(bytes);
    }

    internal override void ToAscii(StringBuilder builder, int indent)
    {
        Indent(builder, indent);
        builder.Append(kind == Kind.Boolean ? (integer != 0 ? "YES" : "NO") : Text());
    }

    public override bool ValueEquals(PlistObject other)
    {
        PlistNumber value = other as PlistNumber;
        return value != null && value.kind == kind && value.integer == integer && value.real.Equals(real);
    }
}
