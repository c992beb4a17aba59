/*
 * Holds one drive's name, type, kind and already formatted size text, and compares two instances
 * field by field.
 */
namespace EvidenceCenter.Launcher.Helpers
{
    public class LogicalDiskInfo
    {
        /// <summary>
        /// Specify disk name. Use Environment.GetLogicalDrives() to get actual disk names.
        /// </summary>
        public string DiskName { get; set; }
        public DeviceType DeviceType { get; set; }
        public string DiskSize { get; set; }
        public DeviceKind DeviceKind { get; set; }

        /// <summary>
        /// Returns false for null; otherwise all four values must match, with names and size texts
        /// compared ordinally and case-sensitively.
        /// </summary>
        public bool Equals(LogicalDiskInfo diskInfo)
        {
            if (diskInfo == null)
            {
                return false;
            }

            return string.Equals(diskInfo.DiskName, DiskName)
                   && string.Equals(DiskSize, diskInfo.DiskSize)
                   && DeviceKind == diskInfo.DeviceKind
                   && DeviceType == diskInfo.DeviceType;
        }
    }
}
