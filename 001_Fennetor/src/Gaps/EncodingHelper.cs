using System.Text;

/// <summary>
/// The .NET encoding of the text values of an SQLite database, by the text encoding its header
/// names (UTF-8, UTF-16le or UTF-16be).
/// </summary>
internal static class EncodingHelper
{
    public static Encoding ForTextEncoding(HeaderOwner textEncoding)
    {
        switch (textEncoding)
        {
            case HeaderOwner.Utf16LittleEndian:
                return Encoding.Unicode;
            case HeaderOwner.Utf16BigEndian:
                return Encoding.BigEndianUnicode;
            default:
                return Encoding.UTF8;
        }
    }
}
