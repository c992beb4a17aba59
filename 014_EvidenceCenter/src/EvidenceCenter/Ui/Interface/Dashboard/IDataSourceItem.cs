using System;

namespace EvidenceCenter.Ui.Interface.Dashboard
{
    /// <summary>
    /// A data source as listed on the dashboard.
    /// </summary>
    public interface IDataSourceItem
    {
        Guid Guid { get; }

        /// <summary>
        /// Physical path or other device identification, as the recent-case options keep it.
        /// </summary>
        string Path { get; }

        /// <summary>
        /// The zone the source's times are shown in; null when none was chosen.
        /// </summary>
        TimeZoneInfo TimeZone { get; }
    }
}
