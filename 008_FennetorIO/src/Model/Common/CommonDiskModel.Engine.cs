// Stand-in for the native disk-image engine: the common (managed) model has no engine, so no
// disk, volume or snapshot can be opened or unlocked through it.
using System;
using System.Collections.Generic;
using Fennetor.Core.DataModel.Encryption;
using Fennetor.IO.Handles;
using Fennetor.IO.Handles.Native;

namespace Fennetor.IO.Model.Common
{
    public partial class CommonDiskModel
    {
        private const string NoEngine = "The common IO model has no disk-image engine.";

        public EncryptionStatus SetImagePassword(IDiskHandle diskHandle, IDecryptionParameters decryptionParams)
        {
            return EncryptionStatus.FailedToDecrypt;
        }

        public void SetPartitionPassword(IDiskHandle diskHandle, IFileSystem fileSystem, IDecryptionParameters options)
        {
            throw new NotSupportedException(NoEngine);
        }

        public EncryptionStatus SetWholeDriveEncryptionPwd(IDiskHandle diskHandle, ref VolumeInfo volume, IDecryptionParameters options, out IReadOnlyCollection<IFileSystem> unlockedPartitions)
        {
            unlockedPartitions = new IFileSystem[0];
            return EncryptionStatus.FailedToDecrypt;
        }

        public EncryptionStatus SetVolumePartitionPassword(IDiskHandle diskHandle, VolumePartitionInfo vp, IDecryptionParameters options, out IReadOnlyCollection<IFileSystem> unlockedPartitions)
        {
            unlockedPartitions = new IFileSystem[0];
            return EncryptionStatus.FailedToDecrypt;
        }

        public void PrepareDeduplicationData(IDiskHandle handle, IFileSystem fs)
        {
            throw new NotSupportedException(NoEngine);
        }

        public DuplicateStatus IsFileDuplicate(IDiskHandle handle, IFileSystem fs, ulong nativeAddress)
        {
            return DuplicateStatus.UnknownDuplicateStatus;
        }

        public IDiskHandle OpenDiskHandle(DiskHandleDescription description)
        {
            throw new NotSupportedException(NoEngine);
        }

        public IByteProvider OpenByteStream(DiskHandleDescription description)
        {
            throw new NotSupportedException(NoEngine);
        }

        public IByteProvider OpenSnapshotRead(int diskId, Func<IDiskHandle, SnapshotInfo> snapshotInfoFunc)
        {
            throw new NotSupportedException(NoEngine);
        }

        public IByteProvider OpenVolumePartitionRead(int diskId, long offset, long length)
        {
            throw new NotSupportedException(NoEngine);
        }

        public Fennetor.Core.DataModel.Disk.IDiskInformation DetectDeviceInformation(string path)
        {
            throw new NotSupportedException(NoEngine);
        }

        public IFileSystem CreateFileSystem(int partitionId, string folder, string mountPoint, DriveFileSystemInfo fsInfo)
        {
            throw new NotSupportedException(NoEngine);
        }

        public IEnumerable<LogicalDiskInfo> EnumerateLogicalDisks()
        {
            return new LogicalDiskInfo[0];
        }
    }
}
