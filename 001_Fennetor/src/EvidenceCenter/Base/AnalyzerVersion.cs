namespace EvidenceCenter.Base
{
    /// <summary>
    /// Version of an analyzer: the four parts of its number and the version of its data format.
    /// </summary>
    public class AnalyzerVersion
    {
        /// <summary>
        /// The version an analyzer reports when it does not name its own.
        /// </summary>
        public static AnalyzerVersion DefaultVersion
        {
            get { return new AnalyzerVersion { Major = 1, Minor = 0, Build = 0, Revision = 0, Version = 1 }; }
        }

        public int Major { get; set; }

        public int Minor { get; set; }

        public int Build { get; set; }

        public int Revision { get; set; }

        public int Version { get; set; }

        public override string ToString()
        {
            return string.Format("{0}.{1}.{2}.{3} ({4})", Major, Minor, Build, Revision, Version);
        }
    }
}
