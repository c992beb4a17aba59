/*
 * Converts between bytes and text with the runtime's UTF-8 encoding through IStringCodec,
 * substituting a space when a character cannot be decoded.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;

public class Utf8TextCodec : IStringCodec
{
    [NonSerialized]
    internal string Label;

    private Encoding encoding = Encoding.UTF8;

    public virtual char DecodeChar(byte[] bytes)
    {
        string text = encoding.GetString(bytes);
        // Invalid bytes decode to U+FFFD, so {0xFF} yields ' ' just as an empty array does.
        if (text.Length <= 0 || text[0] == '\uFFFD')
            return ' ';
        return text[0];
    }

    public virtual string DecodeString(byte[] bytes) { return encoding.GetString(bytes); }

    /// <summary>
    /// For a multi-byte character only the lead byte is returned: 'é' encodes as 0xC3 0xA9 and
    /// gives 0xC3.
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
        return "UTF-8";
    }

    [SpecialName]
    public int CodePage() { return 4; }
}
