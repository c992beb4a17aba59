using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Fennetor.Core.DataModel.Encryption;
using Fennetor.IO.Handles;
using EvidenceCenter.Database.Sqlite;

namespace Fennetor.IO
{
    /// <summary>
    ///     Provides a set of methods and properties for manipulating formatted file system.
    /// </summary>
    public interface IFileSystem : IDisposable
    {
        /// <summary>
        /// Integer identifier of the file system, not a System.Guid despite its name.
        /// </summary>
        int Guid { get; }

	    /// <summary>
	    /// Offset
	    /// </summary>
	    long Offset { get; }

	    /// <summary>
	    /// BlockSize
	    /// </summary>
	    long BlockSize { get; }
        /// <summary>
	    /// SectorSize
	    /// </summary>
	    long SectorSize { get; }
        /// <summary>
        ///     Gets a value indicating whether file system is encrypted.
        /// </summary>
        bool IsEncrypted { get; }

        /// <summary>
        ///     Gets a value containing raw directory path of the file system.
        /// </summary>
        string RootRawDirectory { get; }

        /// <summary>
        /// Settable, so unlock code can record the outcome of a decryption attempt on the instance.
        /// </summary>
        EncryptionStatus EncryptionStatus { get; set; }

        /// <summary>
        ///     Gets the size of file system in bytes.
        /// </summary>
        Int64 Size { get; }

        /// <summary>
        /// FileSystemType is a long-backed enum; its values go past the 32-bit range.
        /// </summary>
        FileSystemType Type { get; }

        /// <summary>
        /// Settable, so it can be filled in after snapshots are enumerated; it is expected to match
        /// Snapshots.Count.
        /// </summary>
        uint SnapshotCount { get; set; }

        /// <summary>
        ///     Index of system snapshot, if any
        /// </summary>
        Int32 SnapshotIndex { get; }

        /// <summary>
        ///     Gets the last inode.
        /// </summary>
        ulong LastINum { get; }

        /// <summary>
        ///     Gets the cache id.
        /// </summary>
        string CacheId { get; }

        /// <summary>
        /// When false, the cache members (CacheId, DbCacheInstance, GetFullPathForCacheEntry) are
        /// not expected to be used.
        /// </summary>
        bool CacheSupported { get; }

        /// <summary>
        /// Volume label of the file system as read from the image.
        /// </summary>
        string Label { get; }

        /// <summary>
        /// Whether snapshots of this file system are included in analysis.
        /// </summary>
        bool AnalyzeSnapshots { get; }

        /// <summary>
        /// Whether recycle-bin entries are restored, which relates to the Restored and Recycled
        /// allocation bits.
        /// </summary>
        bool RestoreRecycleBin { get; }

        /// <summary>
        ///     Get full absolute path to the root of the file system
        /// </summary>
        string RootDirectory { get; }

        /// <summary>
        ///     Gets or sets decryption password of the file system.
        /// </summary>
        IDecryptionParameters DecryptionParameters { get; set; }

        /// <summary>
        ///     Gets or sets a cache db.
        /// </summary>
        FsDatabaseInstance DbCacheInstance { get; set; }

        /// <summary>
        ///     Gets or sets a list of snapshot descriptions for file system, if
        ///     system supports them
        /// </summary>
        IReadOnlyList<SnapshotInfo> Snapshots { get; set; }

        /// <summary>
        /// Gets or sets a logical drive letter associated with the file system.
        /// </summary>
        string DriveLetter { get; set; }

        /// <summary>
        /// Maps a path relative to this file system to the full path used as its cache key.
        /// </summary>
        string GetFullPathForCacheEntry(string relativePath);

        /// <summary>
        /// Converts data in managed storage to a undidrected native pointer
        /// </summary>
        /// <returns>a pointer to the this particular instance, belongs to a C++ runtime.</returns>
        IntPtr ToNativeHGlobalPtr();
    }
}
