/*
 * Wraps a runtime Encoding chosen by code page number and exposes it through IStringCodec.
 * CodePage reports 2 for a multi-byte encoding and 1 for a single-byte one.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;

public sealed class CodePageTextCodec : IStringCodec
{
    private readonly Encoding encoding;

    [NonSerialized]
    internal string Label;

    public CodePageTextCodec(int codePage) { encoding = Encoding.GetEncoding(codePage); }

    /// <summary>
    /// An empty result and a result exactly equal to one NUL both map to '.'. For example, {0x00}
    /// gives '.', but {0x00, 0x41} decodes to two characters and returns the NUL.
    /// </summary>
    public char DecodeChar(byte[] bytes) { return encoding.GetString(bytes).Length <= 0 ? '.' : !encoding.GetString(bytes).Equals("\0") ? encoding.GetString(bytes)[0] : '.'; }

    public string DecodeString(byte[] bytes) { return encoding.GetString(bytes); }

    public byte EncodeChar(char value)
    {
        byte[] encoded = encoding.GetBytes(new[] { value });
        if (encoded.Length == 0)
            return 0;
        return encoded[0];
    }

    public byte[] EncodeChars(char[] chars) { return encoding.GetBytes(chars); }

    [SpecialName]
    public int CodePage() { return !encoding.IsSingleByte ? 2 : 1; }
}
