/*
 * Converts between bytes and text with the runtime's UTF-7 encoding through IStringCodec. Its
 * decode and encode members are virtual, so subclasses can replace them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;

public class Utf7TextCodec : IStringCodec
{
    [NonSerialized]
    internal string Label;

    private Encoding encoding = Encoding.UTF7;

    public virtual char DecodeChar(byte[] bytes)
    {
        string text = encoding.GetString(bytes);
        if (text.Length <= 0)
            return '.';
        return text[0];
    }

    public virtual string DecodeString(byte[] bytes) { return encoding.GetString(bytes); }

    /// <summary>
    /// Returns only the first encoded byte, or 0 if there is none. A character that UTF-7 must
    /// shift into base64, such as 'é' ("+AOk-"), yields '+'.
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
        return "UTF-7";
    }

    [SpecialName]
    public int CodePage() { return 5; }
}
