/*
 * UTC timestamps of an entry in two sets: the standard times, and Mft-prefixed times that are kept
 * separately. Deletion and backup times complete the set. IFileInfo inherits this interface.
 */
using System;

namespace Fennetor.IO
{
    /// <summary>
    /// Dates stored in UTC
    /// </summary>
    public interface IFileSystemUtcDateTimeInfo
    {
        DateTime CreationTimeUtc { get; }

        DateTime LastWriteTimeUtc { get; }

        DateTime LastAccessTimeUtc { get; }

        DateTime LastFileMetadataStatusChangeUtc { get; }

        /// <summary>
        /// From here, the MFT set mirrors the four standard timestamps above.
        /// </summary>
        DateTime MftCreationTimeUtc { get; }

        DateTime MftLastWriteTimeUtc { get; }

        DateTime MftLastAccessTimeUtc { get; }

        DateTime MftLastFileMetadataStatusChangeUtc { get; }

        /// <summary>
        /// Deletion and backup times have no MFT counterpart.
        /// </summary>
        DateTime DeletionTimeUtc { get; }

        DateTime BackupTimeUtc { get; }

    }
}
