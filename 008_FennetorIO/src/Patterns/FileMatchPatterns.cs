using System;
using System.Text.RegularExpressions;

namespace Fennetor.IO.Patterns
{
    /// <summary>
    /// Matches every name; stands for "*" and "*.*".
    /// </summary>
    public sealed class AlwaysTrueFileMatchPattern : IFileMatchPattern
    {
        public static readonly AlwaysTrueFileMatchPattern INSTANCE = new AlwaysTrueFileMatchPattern();

        private AlwaysTrueFileMatchPattern()
        {
        }

        public bool IsMatch(string filename) => true;
    }

    /// <summary>
    /// A name without wildcards: the whole name must be equal, ignoring case like Windows names.
    /// </summary>
    public sealed class PlainTextFileMatchPattern : IFileMatchPattern
    {
        private readonly string text;

        public PlainTextFileMatchPattern(string text)
        {
            this.text = text;
        }

        public bool IsMatch(string filename) => string.Equals(text, filename, StringComparison.InvariantCultureIgnoreCase);
    }

    /// <summary>
    /// A name with '*' or '?', matched as the whole name through the regex Utils makes of it.
    /// </summary>
    public sealed class WildCardFileMatchPattern : IFileMatchPattern
    {
        private readonly Regex regex;

        public WildCardFileMatchPattern(string pattern)
        {
            regex = Driver.Interface.Utils.TranslatePatternToRegex(pattern);
        }

        public bool IsMatch(string filename) => filename != null && regex.IsMatch(filename);
    }

    /// <summary>
    /// Splits the name at its last dot and matches the two parts separately; a name without a dot
    /// has an empty extension.
    /// </summary>
    public sealed class FileNameExtMatchPattern : IFileMatchPattern
    {
        private readonly IFileMatchPattern namePattern;
        private readonly IFileMatchPattern extPattern;

        public FileNameExtMatchPattern(IFileMatchPattern namePattern, IFileMatchPattern extPattern)
        {
            this.namePattern = namePattern;
            this.extPattern = extPattern;
        }

        public bool IsMatch(string filename)
        {
            if (filename == null)
                return false;
            int dot = filename.LastIndexOf('.');
            string name = dot == -1 ? filename : filename.Substring(0, dot);
            string ext = dot == -1 ? string.Empty : filename.Substring(dot + 1);
            return namePattern.IsMatch(name) && extPattern.IsMatch(ext);
        }
    }
}
