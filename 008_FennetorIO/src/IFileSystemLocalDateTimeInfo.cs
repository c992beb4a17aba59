using System;

namespace Fennetor.IO
{
    /// <summary>
    /// Dates local to the target device where evidence was acquired
    /// </summary>
    public interface IFileSystemLocalDateTimeInfo
    {
        /// <summary>
        /// Times in the target device's local time zone; the UTC counterparts are in
        /// IFileSystemUtcDateTimeInfo.
        /// </summary>
        DateTime CreationTime { get; }

        DateTime LastWriteTime { get; }

        DateTime LastAccessTime { get; }

    }
}
