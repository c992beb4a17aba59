using EvidenceCenter.Base.UI.Options.Analyzers;

namespace EvidenceCenter.PersistentOptions
{
    /// <summary>
    /// SearchHistoriesOptions class
    /// </summary>
    [System.Serializable]
    public sealed class SearchHistoriesOptions : SearchHistoriesOptionsBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SearchHistoriesOptions() : this(false)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SearchHistoriesOptions(bool useDefOnDelete) : base(useDefOnDelete)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SearchHistoriesOptions(SearchHistoriesOptionsBase options) : base(options)
        {
        }
    }
}
