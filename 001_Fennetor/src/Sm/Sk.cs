namespace Sm
{
    /// <summary>
    /// Stand-in for the decoder of the hidden strings the directory walk names by number: it
    /// decodes nothing and gives an empty string.
    /// </summary>
    internal static class Sk
    {
        public static string a(int offset, int length)
        {
            return string.Empty;
        }
    }
}
