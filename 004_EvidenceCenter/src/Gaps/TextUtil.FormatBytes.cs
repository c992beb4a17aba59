using System.Globalization;
using System.Linq;

public static partial class TextUtil
{
    /// <summary>
    /// Bytes as text for the log (for example a signature that did not match): each byte in the
    /// given numeric format, two hex digits when none is given; with separate, the bytes are
    /// divided by spaces. A null array gives an empty string.
    /// </summary>
    public static string FormatBytes(byte[] bytes, string format, bool separate)
    {
        if (bytes == null)
        {
            return string.Empty;
        }
        return string.Join(separate ? " " : string.Empty, bytes.Select(b => b.ToString(format ?? "X2", CultureInfo.InvariantCulture)));
    }
}
