/*
 * Holds a plist integer as a big-endian byte array of width 1, 2, 4 or 8, paired with a name. Each
 * typed constructor picks the narrowest width that fits the value and reverses BitConverter output
 * into big-endian order, assuming a little-endian host. The serializers render the stored bytes
 * unchanged: lowercase hex text for XML and ASCII, and a width-tagged marker byte followed by the
 * raw bytes for binary. Equality compares the name and the exact bytes.
 */
using System;
using System.Text;
using System.Linq;

/// <summary>
/// A value keeps only its bytes, not its source type, so the unsigned 200 (0xC8) and the signed -56
/// store the same single byte.
/// </summary>
public class IntegerLiteral : PlistObject
{
    private readonly byte[] bytes;
    private readonly string name;

    [NonSerialized]
    internal string RenderedText;

    /// <summary>
    /// Only the width is checked. The array reference is stored as given, so a padded [0x00, 0x01]
    /// stays two bytes and does not equal the one-byte form of 1.
    /// </summary>
    public IntegerLiteral(string name, byte[] value, IStatusSource source, PlistObject parent = null, string key = null) : base(source, parent, key)
    {
        if (value.Length != 1 && value.Length != 2 && value.Length != 4 && value.Length != 8)
        {
            throw new ArgumentException("Type argument is not valid.");
        }
        this.name = name;
        this.bytes = value;
    }

    /// <summary>
    /// A single byte needs no width check.
    /// </summary>
    public IntegerLiteral(string name, byte value, IStatusSource source, PlistObject parent = null, string key = null) : base(source, parent, key)
    {
        this.name = name;
        bytes = new byte[] { value };
    }

    public IntegerLiteral(string name, sbyte value, IStatusSource source, PlistObject parent = null, string key = null) : base(source, parent, key)
    {
        this.name = name;
        // The cast keeps the bit pattern, so -1 is stored as 0xFF.
        bytes = new byte[] { (byte)value };
    }

    public IntegerLiteral(string name, ushort value, IStatusSource source, PlistObject parent = null, string key = null) : base(source, parent, key)
    {
        this.name = name;
        // Example: 255 stays one byte, while 256 becomes [0x01, 0x00] once the little-endian
        // output is reversed.
        if (value <= 255)
        {
            bytes = new byte[] { (byte)value };
        }
        else
        {
            bytes = Enumerable.Reverse(BitConverter.GetBytes(value)).ToArray();
        }
    }

    public IntegerLiteral(string name, short value, IStatusSource source, PlistObject parent = null, string key = null) : base(source, parent, key)
    {
        this.name = name;
        // Only values that fit a signed byte take one byte. For example, -200 goes through the
        // two-byte path as 0xFF38 and is stored as [0xFF, 0x38].
        if (value >= -128 && value <= 127)
        {
            bytes = new byte[] { (byte)value };
        }
        else
        {
            bytes = Enumerable.Reverse(BitConverter.GetBytes(value)).ToArray();
        }
    }

    public IntegerLiteral(string name, uint value, IStatusSource source, PlistObject parent = null, string key = null) : base(source, parent, key)
    {
        this.name = name;
        if (value <= 255)
        {
            bytes = new byte[] { (byte)value };
        }
        else if (value <= 65535)
        {
            bytes = Enumerable.Reverse(BitConverter.GetBytes((ushort)value)).ToArray();
        }
        else
        {
            bytes = Enumerable.Reverse(BitConverter.GetBytes(value)).ToArray();
        }
    }

    public IntegerLiteral(string name, Int32 value, IStatusSource source, PlistObject parent = null, string key = null) : base(source, parent, key)
    {
        this.name = name;
        // Negative values are tested against the lower bound of each width and positive values
        // against the upper bound. Example: 300 is above 127 but not above 32767, so (Int16)300
        // gives [0x2C, 0x01], reversed to [0x01, 0x2C].
        if (value < -128)
        {
            if (value < -32768)
            {
                bytes = Enumerable.Reverse(BitConverter.GetBytes(value)).ToArray();
            }
            else
            {
                bytes = Enumerable.Reverse(BitConverter.GetBytes((Int16)value)).ToArray();
            }
        }
        else
        {
            if (value > 127)
            {
                if (value > 32767)
                {
                    bytes = Enumerable.Reverse(BitConverter.GetBytes(value)).ToArray();
                }
                else
                {
                    bytes = Enumerable.Reverse(BitConverter.GetBytes((Int16)value)).ToArray();
                }
            }
            else
            {
                bytes = new byte[] { (byte)value };
            }
        }
    }

    public IntegerLiteral(string name, ulong value, IStatusSource source, PlistObject parent = null, string key = null) : base(source, parent, key)
    {
        this.name = name;
        if (value <= 255)
        {
            bytes = new byte[] { (byte)value };
        }
        else if (value <= 65535)
        {
            bytes = Enumerable.Reverse(BitConverter.GetBytes((ushort)value)).ToArray();
        }
        else if (value <= 4294967295u)
        {
            bytes = Enumerable.Reverse(BitConverter.GetBytes((uint)value)).ToArray();
        }
        else
        {
            bytes = Enumerable.Reverse(BitConverter.GetBytes(value)).ToArray();
        }
    }

    public IntegerLiteral(string name, Int64 value, IStatusSource source, PlistObject parent = null, string key = null) : base(source, parent, key)
    {
        this.name = name;
        // Same narrowing as the Int32 constructor with an extra four-byte tier. For example,
        // -40000 is below -32768 but not below int.MinValue, so it is stored in four bytes.
        if (value < -128)
        {
            if (value < -32768)
            {
                if (value < -2147483648)
                {
                    bytes = Enumerable.Reverse(BitConverter.GetBytes(value)).ToArray();
                }
                else
                {
                    bytes = Enumerable.Reverse(BitConverter.GetBytes((Int32)value)).ToArray();
                }
            }
            else
            {
                bytes = Enumerable.Reverse(BitConverter.GetBytes((Int16)value)).ToArray();
            }
        }
        else
        {
            if (value > 127)
            {
                if (value > 32767)
                {
                    if (value > 2147483647)
                    {
                        bytes = Enumerable.Reverse(BitConverter.GetBytes(value)).ToArray();
                    }
                    else
                    {
                        bytes = Enumerable.Reverse(BitConverter.GetBytes((Int32)value)).ToArray();
                    }
                }
                else
                {
                    bytes = Enumerable.Reverse(BitConverter.GetBytes((Int16)value)).ToArray();
                }
            }
            else
            {
                bytes = new byte[] { (byte)value };
            }
        }
    }

    /// <summary>
    /// Returns the internal array itself, so changes made by the caller also change this object.
    /// </summary>
    public byte[] GetBytes()
    {
        return bytes;
    }

    public string GetName()
    {
        return name;
    }

    /// <summary>
    /// Renders the bytes as lowercase hex inside a string element. For example, [0x01, 0x2C]
    /// becomes 012c.
    /// </summary>
    override internal void ToXml(StringBuilder builder, Int32 indent)
    {
        PlistObject.Indent(builder, indent);
        builder.Append("<string>");
        byte[] data = bytes;
        for (int index = 0; index < data.Length; index++)
        {
            byte current = data[index];
            builder.Append(String.Format("{0:x2}", current));
        }
        builder.Append("</string>");
    }

    internal override void WriteBinary(BinaryPlistWriter writer)
    {
        // The low bits carry the width minus one, so widths 1, 2, 4 and 8 give markers 0x80, 0x81,
        // 0x83 and 0x87.
        writer.WriteByte(0x80 + bytes.Length - 1);
        writer.WriteBytes(bytes);
    }

    /// <summary>
    /// Same hex digits as ToXml, wrapped in double quotes.
    /// </summary>
    internal override void ToAscii(StringBuilder builder, Int32 indent)
    {
        PlistObject.Indent(builder, indent);
        builder.Append("\"");
        byte[] data = bytes;
        for (int index = 0; index < data.Length; index++)
        {
            byte current = data[index];
            builder.Append(String.Format("{0:x2}", current));
        }
        builder.Append("\"");
    }

    internal override void ToGnuStepAscii(StringBuilder builder, Int32 indent)
    {
        ToAscii(builder, indent);
    }

    /// <summary>
    /// Both the name and the byte arrays must match, so the same number stored at different widths
    /// does not compare equal.
    /// </summary>
    public override bool ValueEquals(PlistObject other)
    {
        if (!(other is IntegerLiteral))
        {
            return false;
        }
        if (((IntegerLiteral)other).GetName() != name)
        {
            return false;
        }
        return PlistObject.BytesEqual(((IntegerLiteral)other).GetBytes(), bytes);
    }
}
