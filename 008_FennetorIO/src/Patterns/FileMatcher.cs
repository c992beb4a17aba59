/*
 * Turns a file search pattern into a matcher. An empty pattern or "*.*" matches everything.
 * Otherwise the pattern splits at its last dot, and the name and extension parts each become a
 * plain-text, wildcard or match-all matcher.
 */
using System;

namespace Fennetor.IO.Patterns
{
    public static class FileMatcher
    {
        public static IFileMatchPattern Create(string pattern)
        {
            if (string.IsNullOrEmpty(pattern) || "*.*".Equals(pattern, StringComparison.InvariantCultureIgnoreCase))
            {
                return AlwaysTrueFileMatchPattern.INSTANCE;
            }

            // Splitting at the last dot sends "a.b.txt" to name "a.b" and extension "txt". A
            // pattern with no dot is matched as a name alone.
            int PositionOfTheLastDot = pattern.LastIndexOf('.');
            String NamePattern;
            String ExtPattern;
            if (PositionOfTheLastDot != -1)
            {
                NamePattern = pattern.Substring(0, PositionOfTheLastDot);
                // A trailing dot, as in "abc.", leaves an empty extension, which becomes a
                // plain-text matcher for "".
                ExtPattern = pattern.Substring(PositionOfTheLastDot + 1);
            }
            else
            {
                return CreateNamePattern(pattern);
            }

            return new FileNameExtMatchPattern(CreateNamePattern(NamePattern), CreateNamePattern(ExtPattern));
        }

        private static IFileMatchPattern CreateNamePattern(String nameOrPath)
        {
            if ("*".Equals(nameOrPath, StringComparison.InvariantCultureIgnoreCase))
            {
                return AlwaysTrueFileMatchPattern.INSTANCE;
            }

            // A part with none of the pattern control symbols is compared as plain text, and any
            // such symbol selects the wildcard matcher.
            if (nameOrPath.IndexOfAny(Driver.Interface.Utils.PatternControlSymbols) == -1)
            {
                return new PlainTextFileMatchPattern(nameOrPath);
            }
            else
            {
                return new WildCardFileMatchPattern(nameOrPath);
            }
        }
    }
}
