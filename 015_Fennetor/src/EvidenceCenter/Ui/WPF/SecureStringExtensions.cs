using System.Security;

namespace EvidenceCenter.Ui.WPF
{
    public static class SecureStringExtensions
    {
        /// <summary>
        /// A read-only secure copy of the text, which the caller disposes; a null text gives an
        /// empty one.
        /// </summary>
        public static SecureString ToSecureString(this string text)
        {
            var result = new SecureString();
            if (text != null)
            {
                foreach (char c in text)
                {
                    result.AppendChar(c);
                }
            }

            result.MakeReadOnly();
            return result;
        }
    }
}
