/*
 * Converts between bytes and text with the runtime's ASCII encoding through IStringCodec. The
 * decode and encode members are virtual, so a subclass can change how single characters are
 * handled.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;

public class AsciiTextCodec : IStringCodec
{
    [NonSerialized]
    internal string Label;

    private Encoding encoding = Encoding.ASCII;

    /// <summary>
    /// Returns the first decoded character, or '.' when the bytes decode to nothing, as an empty
    /// array does.
    /// </summary>
    public virtual char DecodeChar(byte[] bytes)
    {
        string text = encoding.GetString(bytes);
        if (text.Length <= 0)
            return '.';
        return text[0];
    }

    public virtual string DecodeString(byte[] bytes) { return encoding.GetString(bytes); }

    /// <summary>
    /// Returns only the first encoded byte, or 0 if the encoder produced none.
    /// </summary>
    public virtual byte EncodeChar(char value)
    {
        byte[] encoded = encoding.GetBytes(new[] { value });
        if (encoded.Length == 0)
            return 0;
        return encoded[0];
    }

    public byte[] EncodeChars(char[] chars) { return encoding.GetBytes(chars); }

    public override string ToString()
    {
        return "ASCII";
    }

    [SpecialName]
    public int CodePage() { return 1; }
}
