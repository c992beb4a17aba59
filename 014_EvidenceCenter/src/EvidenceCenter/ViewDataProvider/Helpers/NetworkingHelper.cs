/*
 * Turns a dotted IPv4 string into a normalized form, or an empty string when it does not parse.
 * The private parser fills a four-byte array, and the public extension method joins the bytes back
 * with invariant formatting.
 */
using System;
using System.Globalization;
using System.Linq;

namespace EvidenceCenter.ViewDataProvider.Helpers
{
    public static class NetworkingHelper
    {
        private static bool TryParseIpAddress(string ipAddressString, out byte[] ipAddressPartNumbers)
        {
            // Allocated before any check, so the caller always gets a four-byte array, even when
            // parsing fails.
            ipAddressPartNumbers = new byte[4];
            var parts = ipAddressString.Split('.');
            // Empty input gives one part, and "1.2.3" gives three, so both are rejected here.
            if (parts.Length != 4)
            {
                return false;
            }

            for (var i = 0; i < 4; i++)
            {
                var text = parts[i];
                // Leading and trailing whitespace is accepted, and with the space registered as
                // the group separator, spaces between digits are also let through.
                const NumberStyles buffer = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowThousands;
                const string formatBuffer = " ";
                var numFormat = new NumberFormatInfo()
                {
                    NumberGroupSeparator = formatBuffer,
                    NumberGroupSizes = new int[] { 1 }
                };
                // Values outside 0–255 fail, and parsing stops at the first bad part.
                if (!byte.TryParse(text, buffer, numFormat, out ipAddressPartNumbers[i]))
                {
                    return false;
                }
            }

            return true;
        }

        public static string TryGetSuitableIpAddressString(this string value)
        {
            byte[] ipAddressParts;
            if (!TryParseIpAddress(value, out ipAddressParts))
            {
                return string.Empty;
            }

            return string.Join(".", ipAddressParts.Select(b => b.ToString(CultureInfo.InvariantCulture)));
        }
    }
}
