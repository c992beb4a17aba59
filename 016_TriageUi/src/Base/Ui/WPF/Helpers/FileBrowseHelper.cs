using System.IO;
using System.Linq;

namespace Base.Ui.WPF.Helpers
{
    /// <summary>
    /// Where a folder browser starts.
    /// </summary>
    public static class FileBrowseHelper
    {
        /// <summary>
        /// The root of the ready fixed or removable drive with the most free space, e.g. "D:\";
        /// empty when no such drive is ready.
        /// </summary>
        public static string DeviceWithMaxFreeSpace()
        {
            DriveInfo drive = DriveInfo.GetDrives()
                .Where(d => d.IsReady && (d.DriveType == DriveType.Fixed || d.DriveType == DriveType.Removable))
                .OrderByDescending(d => d.AvailableFreeSpace)
                .FirstOrDefault();
            return drive?.RootDirectory.FullName ?? string.Empty;
        }
    }
}
