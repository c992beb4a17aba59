using System.IO;

namespace EvidenceCenter.Ui.WPF
{
    /// <summary>
    /// Whether data of a given size fits on the drive of a target folder.
    /// </summary>
    public static class CheckDiskSpaceHelper
    {
        /// <summary>
        /// True when the free space of the folder's drive is at least the size. A path that names
        /// no drive yet (empty or relative, as while it is typed) has no drive to be short of space.
        /// </summary>
        public static bool DoExportArtifactsFitInSelectedDirectory(ulong sizeInBytes, string directory)
        {
            if (string.IsNullOrEmpty(directory) || !Path.IsPathRooted(directory))
            {
                return true;
            }

            var drive = new DriveInfo(Path.GetPathRoot(directory));
            return (ulong)drive.AvailableFreeSpace >= sizeInBytes;
        }
    }
}
