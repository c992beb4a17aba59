namespace EvidenceCenter.Base
{
    /// <summary>
    /// Version of an analyzer: the four parts of its number and the version of its data format.
    /// </summary>
    public struct AnalyzerVersion
    {
        /// <summary>
        /// The version an analyzer reports when it does not name its own.
        /// </summary>
        public static AnalyzerVersion DefaultVersion
        {
            get { return new AnalyzerVersion { Major = 1, Minor = 0, Build = 0, Revision = 0, Version = 1 }; }
        }

        public long Major { get; set; }

        public long Minor { get; set; }

        public long Build { get; set; }

        public long Revision { get; set; }

        public long Version { get; set; }

        public override string ToString()
        {
            return string.Format("{0}.{1}.{2}.{3} ({4})", Major, Minor, Build, Revision, Version);
        }
    }
}
