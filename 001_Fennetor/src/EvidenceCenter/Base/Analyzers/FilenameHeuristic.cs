namespace EvidenceCenter.Base.Analyzers
{
    /// <summary>
    /// A rule on a file or folder name: either the whole name, or a prefix and a tail.
    /// </summary>
    public class FilenameHeuristic
    {
        /// <summary>
        /// The name must equal <paramref name="fileName"/> (case is ignored).
        /// </summary>
        public FilenameHeuristic(string fileName)
        {
            Tail = fileName;
            FilenameLength = fileName != null ? fileName.Length : 0;
        }

        /// <summary>
        /// The name must start with <paramref name="prefix"/> and end with <paramref name="tail"/>;
        /// an empty part is not checked.
        /// </summary>
        public FilenameHeuristic(string prefix, string tail)
        {
            Prefix = prefix;
            Tail = tail;
        }

        public string Prefix { get; }

        public string Tail { get; }

        /// <summary>
        /// Above zero when the whole name is given in <see cref="Tail"/>.
        /// </summary>
        public int FilenameLength { get; }
    }
}
