using System.IO;
using System.Text;
using System.Xml;

/// <summary>
/// Text of a stream made fit for an XML parser: the given characters (with none given, every
/// character that XML does not allow) are replaced by the replacement.
/// </summary>
internal static class XmlSafeText
{
    public static string Read(Stream stream, char[] characters, char replacement)
    {
        string text;
        using (StreamReader reader = new StreamReader(stream, Encoding.UTF8, true, 4096, true))
        {
            text = reader.ReadToEnd();
        }
        StringBuilder result = new StringBuilder(text.Length);
        foreach (char c in text)
        {
            bool replace = characters != null ? System.Array.IndexOf(characters, c) >= 0 : !XmlConvert.IsXmlChar(c) && !char.IsSurrogate(c);
            result.Append(replace ? replacement : c);
        }
        return result.ToString();
    }
}
