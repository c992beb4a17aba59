using System.IO;

namespace EvidenceCenter.Base.Acquisition {
    /// <summary>
    /// Free space on the drive that holds an acquisition's target folder.
    /// </summary>
    public static class DiskSpace {
        /// <summary>
        /// Below this many free bytes the target drive counts as full.
        /// </summary>
        public const long MinimumFreeBytes = 100L * 1024 * 1024;

        public static bool HasEnoughFreeSpace(string folder) {
            string root = Path.GetPathRoot(Path.GetFullPath(folder));
            var drive = new DriveInfo(root);
            return drive.AvailableFreeSpace >= MinimumFreeBytes;
        }
    }
}
