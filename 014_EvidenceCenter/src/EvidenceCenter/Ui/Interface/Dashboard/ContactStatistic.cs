namespace EvidenceCenter.Ui.Interface.Dashboard
{
    /// <summary>
    /// Counts kept for one contact shown on the dashboard.
    /// </summary>
    public class ContactStatistic
    {
        /// <summary>
        /// How many artifacts the contact was found in; shown as its connections count.
        /// </summary>
        public int FromArtifactCount { get; set; }
    }
}
