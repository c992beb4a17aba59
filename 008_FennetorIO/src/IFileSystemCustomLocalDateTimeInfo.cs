/*
 * Local-time versions of the MFT, metadata-change, deletion and backup timestamps whose UTC forms
 * are in IFileSystemUtcDateTimeInfo.
 */
using System;

namespace Fennetor.IO
{
    /// <summary>
    /// Additional dates local to the target device
    /// </summary>
    public interface IFileSystemCustomLocalDateTimeInfo
    {
        /// <summary>
        /// MFT creation time in local time.
        /// </summary>
        DateTime MftCreationTime { get; }

        DateTime MftLastWriteTime { get; }

        DateTime MftLastAccessTime { get; }

        DateTime MftLastFileMetadataStatusChange { get; }

        /// <summary>
        /// Standard metadata-change time, kept apart from the MFT one above.
        /// </summary>
        DateTime LastFileMetadataStatusChange { get; }

        DateTime DeletionTime { get; }

        DateTime BackupTime { get; }

    }
}
