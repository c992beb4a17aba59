using System;

namespace Fennetor.IO
{
    /// <summary>
    /// Dates available within a file system/ a file information structure
    /// </summary>
    public interface IFileSystemCompleteDateTimeInfo : IFileSystemUtcDateTimeInfo, IFileSystemLocalDateTimeInfo, IFileSystemCustomLocalDateTimeInfo
    {
        /// <summary>
        /// Identifies the disk that holds the entry, so equal dates on different disks can be told
        /// apart.
        /// </summary>
        Int32 DiskId { get; }
    }
}
