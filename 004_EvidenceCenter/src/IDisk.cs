using System;
using System.Collections.Generic;
using Fennetor.IO;
using Fennetor.IO.Handles;
using Fennetor.IO.Handles.Native;

/// <summary>
/// Disk that is compared through IEquatable and lists its partitions.
/// </summary>
public interface IDisk : IKeyAbstraction, IEquatable<IDisk>
{
	int DiskId { get; }
	IReadOnlyList<IByteSourceKey> Partitions();
	bool IsBootable();
	bool IsRemovable();
	bool IsEncrypted();
	IFileSystem FileSystem();
	/// <summary>
	/// Mounts a file system using the handle given, as opposed to FileSystem().
	/// </summary>
	IFileSystem MountFileSystem(IDiskHandle handle);
	DriveFileSystemInfo FileSystemInfo();
	/// <summary>
	/// Root path of the file system: its mount point when mounted, else its image path.
	/// </summary>
	string GetLocation();
	long Offset { get; }
	long Size { get; }
	int VolumePartitionId { get; }
	IPartition Volume { get; }
	/// <summary>The data source the file system lies on.</summary>
	IVolume Disk { get; }
	EncryptionStatus EncryptionState { get; }
	IByteSourceKey Snapshot { get; }
	/// <summary>
	/// True for a file system that was read from a volume snapshot.
	/// </summary>
	bool HasSnapshots { get; }
	IReadOnlyList<IByteSourceKey> GetSnapshots();
	IList<IProfile> GetProfiles();
}
