using System;
using Fennetor.IO.Handles;

namespace EvidenceCenter.Ui.Interface.Dashboard
{
    /// <summary>
    /// A data source of the case as the dashboard lists it. A source found inside another one (an
    /// archive part, for example) names the disk it was found in and that disk's device type.
    /// </summary>
    public class DashboardDisk : IDashboardDisk
    {
        public KeyAbstractionType KeyAbstractionType => KeyAbstractionType.Disk;

        public int Id { get; set; }

        public Guid Guid { get; set; }

        public string Path { get; set; }

        public TimeZoneInfo TimeZone { get; set; }

        public DiskLocation RootSourceLocation { get; set; }

        public bool IsForTutorial { get; set; }

        /// <summary>
        /// The id of the disk this source was found in; zero or less for a source of its own.
        /// </summary>
        public int KeyDiskId { get; set; }

        public DeviceType KeyDeviceType { get; set; }
    }
}
