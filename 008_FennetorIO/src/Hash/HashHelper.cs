using System.Text;

namespace Fennetor.Core.Helpers
{
    /// <summary>
    /// Text form of hash values.
    /// </summary>
    public static class HashHelper
    {
        /// <summary>
        /// Upper-case hex, two digits a byte; null for a hash that was not computed.
        /// </summary>
        public static string GetHashString(byte[] hash)
        {
            if (hash == null)
                return null;
            var builder = new StringBuilder(hash.Length * 2);
            foreach (byte b in hash)
                builder.Append(b.ToString("X2"));
            return builder.ToString();
        }
    }
}
