namespace Fennetor.Resources
{
    /// <summary>
    /// Resource-string accessors of the options' summaries. The resource texts do not ship with
    /// the code, so every accessor reads as empty (nothing is decoded or made up here).
    /// </summary>
    public static class Strings
    {
        public static string Yes => string.Empty;

        public static string No => string.Empty;

        public static class Overlay
        {
            public static string s00153 => string.Empty;
            public static string s00270 => string.Empty;
            public static string s00558 => string.Empty;
            public static string s00731 => string.Empty;
            public static string s01143 => string.Empty;
            public static string s01222 => string.Empty;
            public static string s01223 => string.Empty;
        }

        public static class TaggedImageFileSearch
        {
            public static string s000c2 => string.Empty;
        }
    }
}
