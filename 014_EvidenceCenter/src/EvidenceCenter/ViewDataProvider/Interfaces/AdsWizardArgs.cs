using EvidenceCenter.PersistentOptions;

namespace EvidenceCenter.ViewDataProvider.Interfaces
{
    /// <summary>
    /// Carries the disk to scan, its search options and the after-acquisition display flag for
    /// AdsWizard.
    /// </summary>
    public class AdsWizardArgs
    {
        /// <summary>
        /// Scan disk.
        /// </summary>
        public IDisk Disk { get; set; }

        /// <summary>
        /// AdsWizard options.
        /// </summary>
        public SearchHistoriesOptions Options { get; set; }

        /// <summary>
        /// If True displays some additional controls for after acquisition use cases.
        /// </summary>
        public bool IsAfterAcquisition { get; set; }
    }
}
