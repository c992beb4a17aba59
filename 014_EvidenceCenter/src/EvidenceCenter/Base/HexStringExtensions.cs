using System;
using System.Globalization;
using System.Text;

namespace EvidenceCenter.Base
{
    /// <summary>
    /// Byte arrays written as hex text and read back, as carver signatures show their header and
    /// footer ("01 00 5f 4e").
    /// </summary>
    public static class HexStringExtensions
    {
        /// <summary>
        /// Writes each byte as two hex digits, joined by the separator; lower-case digits when
        /// lowerCase is set. A null array gives an empty string.
        /// </summary>
        public static string ToHexString(this byte[] bytes, string separator, bool lowerCase)
        {
            if (bytes == null)
                return string.Empty;
            var format = lowerCase ? "x2" : "X2";
            var text = new StringBuilder(bytes.Length * (2 + (separator?.Length ?? 0)));
            for (var i = 0; i < bytes.Length; i++)
            {
                if (i > 0)
                    text.Append(separator);
                text.Append(bytes[i].ToString(format, CultureInfo.InvariantCulture));
            }
            return text.ToString();
        }

        /// <summary>
        /// Reads hex digit pairs; white space between them is skipped. Throws FormatException on
        /// a character that is no hex digit or an odd count of digits.
        /// </summary>
        public static byte[] ParseHexString(this string text)
        {
            if (string.IsNullOrEmpty(text))
                return new byte[0];
            var digits = new StringBuilder(text.Length);
            foreach (var c in text)
            {
                if (!char.IsWhiteSpace(c))
                    digits.Append(c);
            }
            if (digits.Length % 2 != 0)
                throw new FormatException("Odd count of hex digits: " + text);
            var bytes = new byte[digits.Length / 2];
            for (var i = 0; i < bytes.Length; i++)
                bytes[i] = byte.Parse(digits.ToString(i * 2, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
            return bytes;
        }
    }
}
