namespace EvidenceCenter.Ui.Interface.Dashboard
{
    /// <summary>
    /// Counts kept for one contact shown on the dashboard; it is the context the contact property
    /// getters (IContactPropertiesLoader) read from.
    /// </summary>
    public class ContactStatistic : IDatabaseContext
    {
        /// <summary>
        /// How many artifacts the contact was found in; shown as its connections count.
        /// </summary>
        public int FromArtifactCount { get; set; }
    }
}
