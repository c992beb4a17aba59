using System;

namespace EvidenceCenter.Database.Interface.Models
{
    /// <summary>
    /// A data source row of the case database, as the dashboard changes its time zone.
    /// </summary>
    public interface IDiskInternal
    {
        TimeZoneInfo TimeZone { get; set; }

        /// <summary>
        /// The stored column; its name is what an update of the zone names.
        /// </summary>
        string TimeZoneId { get; }

        /// <summary>
        /// The id of TimeZone, the value written to the TimeZoneId column.
        /// </summary>
        string TimeZoneInfoId { get; }
    }
}
