using System;
using System.Collections.Generic;
using Fennetor.IO;
using Fennetor.IO.Handles;
using Fennetor.IO.Handles.Native;
using Fennetor.Core.DataModel.Encryption;

/// <summary>
/// Equatable so keys can be compared and deduplicated; GetByteProvider opens the bytes behind the
/// key.
/// </summary>
public interface IByteSourceKey : IKeyAbstraction, IEquatable<IByteSourceKey>
{
	IByteProvider GetByteProvider();
}

/// <summary>
/// Volume described by offset and sector geometry; its byte size is SectorSize times SectorCount,
/// e.g. 512 × 2048 = 1 MiB.
/// </summary>
public interface IVolumeInfo2 : IKeyAbstraction
{
	IVolume Partition { get; }

	IDecryptionParameters Decryption { get; }

	VolumeSystemType SystemType { get; }

	long Offset { get; }

	int SectorSize { get; }

	/// <summary>
	/// An int caps the sector count at about 2.1 billion; a larger volume cannot be represented.
	/// </summary>
	int SectorCount { get; }

	string Label { get; }

	bool IsEncrypted { get; }

	EncryptionStatus Encryption { get; }

	IList<IPartition> Volumes { get; }

	VolumeInfo NativeInfo();
}

/// <summary>
/// Partition inside a volume; Length is expected to equal EndOffset minus StartOffset.
/// </summary>
public interface IPartition : IKeyAbstraction
{
	IVolumeInfo2 Volume { get; }

	IVolume Container { get; }

	int Index { get; }

	IDisk Filesystem { get; }

	IList<IProfile> Profiles { get; }

	long StartOffset { get; }

	long EndOffset { get; }

	long Length { get; }

	string Name { get; }

	int Sequence { get; }

	long Capacity { get; }

	bool IsBootable { get; }

	IDecryptionParameters DecryptionParameters { get; }

	EncryptionStatus EncryptionState { get; }

	VolumePartitionFlag Flags { get; }

	IByteProvider ByteProvider();

	IDisk Handler();
}
