using System.IO;

namespace EvidenceCenter.Ui.Helpers
{
    /// <summary>
    /// Free-space checks of the drive a case folder (or a copy target) lies on.
    /// </summary>
    public static class DataModelMethods
    {
        /// <summary>
        /// The free space a case folder's drive must keep for new case data: 1 GiB.
        /// </summary>
        public const ulong MinimumFreeSpaceForData = 1024UL * 1024UL * 1024UL;

        public static bool IsEnoughDiskSpaceForData(string directory)
        {
            return IsEnoughDiskSpaceForData(MinimumFreeSpaceForData, directory);
        }

        /// <summary>
        /// True when the drive of the directory has at least requiredBytes free for the user.
        /// </summary>
        public static bool IsEnoughDiskSpaceForData(ulong requiredBytes, string directory)
        {
            string root = Path.GetPathRoot(Path.GetFullPath(directory));
            return (ulong)new DriveInfo(root).AvailableFreeSpace >= requiredBytes;
        }
    }
}
