using System.Collections.Generic;
using Fennetor.Core.DataModel.Encryption;
using Native = Fennetor.Core.DataModel.Disk;

namespace Fennetor.IO.Interfaces
{
    /// <summary>
    /// Opens disk images and handles unlocking, deduplication and raw reads.
    /// </summary>
    public interface IDiskModel
    {
        /// <summary>
        /// Returns the outcome as an EncryptionStatus instead of throwing.
        /// </summary>
        Handles.EncryptionStatus SetImagePassword(Handles.IDiskHandle diskHandle, IDecryptionParameters decryptionParams);

        /// <summary>
        /// Unlocks a single file system on an open disk.
        /// </summary>
        void SetPartitionPassword(Handles.IDiskHandle diskHandle, IFileSystem fileSystem, IDecryptionParameters options);

        /// <summary>
        ///     Sets whole-drive encryption password to prove access is granted.
        /// </summary>
        Handles.EncryptionStatus SetWholeDriveEncryptionPwd(Handles.IDiskHandle diskHandle, ref Handles.Native.VolumeInfo volume,
            IDecryptionParameters options, out IReadOnlyCollection<IFileSystem> unlockedPartitions);

        /// <summary>
        ///     Sets volume partition encryption password to prove access is granted.
        /// </summary>
        Handles.EncryptionStatus SetVolumePartitionPassword(Handles.IDiskHandle diskHandle, Handles.Native.VolumePartitionInfo vp,
            IDecryptionParameters options, out IReadOnlyCollection<IFileSystem> unlockedPartitions);

        /// <summary>
        /// Call before IsFileDuplicate for the same handle and file system.
        /// </summary>
        void PrepareDeduplicationData(Handles.IDiskHandle handle, IFileSystem fs);

        /// <summary>
        /// May return UnknownDuplicateStatus; callers then compare by other means.
        /// </summary>
        DuplicateStatus IsFileDuplicate(Handles.IDiskHandle handle, IFileSystem fs, ulong nativeAddress);

        /// <summary>
        /// The caller owns the returned handle and must dispose it.
        /// </summary>
        Handles.IDiskHandle OpenDiskHandle(Handles.Native.DiskHandleDescription description);

        /// <summary>
        /// Raw bytes without file system parsing; the caller disposes the result.
        /// </summary>
        IByteProvider OpenByteStream(Handles.Native.DiskHandleDescription description);

	    /// <summary>
		/// Gets a stream of volatile shadow volume raw data
		/// </summary>
		/// <param name="diskId"></param>
		/// <param name="snapshotInfoFunc"></param>
		/// <returns></returns>
		IByteProvider OpenSnapshotRead(int diskId, System.Func<Handles.IDiskHandle, Handles.SnapshotInfo> snapshotInfoFunc);

	    /// <summary>
	    /// Reads the byte range from offset to offset+length of the disk with the given id.
	    /// </summary>
	    IByteProvider OpenVolumePartitionRead(int diskId, long offset, long length);

        /// <summary>
        ///     Returns device kind, amount of partitions and device size.
        /// </summary>
        Native.IDiskInformation DetectDeviceInformation(string path);

        /// <summary>
        /// Builds a file system for an already mounted folder.
        /// </summary>
        IFileSystem CreateFileSystem(int partitionId, string folder, string mountPoint, Handles.Native.DriveFileSystemInfo fsInfo);

        /// <summary>
        /// Enumerates lazily, so disks are read only as the sequence is consumed.
        /// </summary>
        IEnumerable<Handles.Native.LogicalDiskInfo> EnumerateLogicalDisks();
    }
}
