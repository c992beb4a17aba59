using System;

namespace EvidenceCenter.Options
{
    /// <summary>
    /// A case as listed for the dashboard and the add-data-source wizard.
    /// </summary>
    public class DataSourceItem
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Author { get; set; }

        public DateTime CreatedDate { get; set; }

        /// <summary> The time zone the case shows its times in. </summary>
        public TimeZoneInfo MainCaseTimeZone { get; set; }
    }
}
