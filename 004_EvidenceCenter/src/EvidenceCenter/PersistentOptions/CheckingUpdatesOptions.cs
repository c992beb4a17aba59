using EvidenceCenter.Base.UI.Options;

namespace EvidenceCenter.PersistentOptions
{
    /// <summary>
    /// CheckingUpdatesOptions class
    /// </summary>
    public sealed class CheckingUpdatesOptions : BaseWindowOptions
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CheckingUpdatesOptions() : this(false)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public CheckingUpdatesOptions(bool useDefOnDelete) : base(useDefOnDelete)
        {
        }
    }
}
