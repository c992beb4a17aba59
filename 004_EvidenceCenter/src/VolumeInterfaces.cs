/*
 * Contracts describing storage: a key that yields a byte provider for a shadow copy in a store,
 * volume information with encryption details and partitions, and a partition exposing offsets,
 * file system, profiles and decryption parameters.
 */
using System;
using System.Collections.Generic;
using Fennetor.IO;
using Fennetor.IO.Handles;
using Fennetor.IO.Handles.Native;
using Fennetor.Core.DataModel.Encryption;

/// <summary>
/// IEquatable&lt;IByteSourceKey&gt; lets collections keyed by this interface compare keys through
/// its Equals.
/// </summary>
public interface IByteSourceKey : IKeyAbstraction, IEquatable<IByteSourceKey>
{
	IByteProvider GetByteProvider();

	/// <summary>The identifier of the shadow copy the bytes come from.</summary>
	string ShadowCopyIdentifier { get; }

	/// <summary>The shadow copy's index in its store.</summary>
	uint StoreIndex { get; }
}

public interface IVolumeInfo2 : IKeyAbstraction
{
	IVolume Partition { get; }

	IDecryptionParameters Decryption { get; }

	VolumeSystemType SystemType { get; }

	long Offset { get; }

	int SectorSize { get; }

	int SectorCount { get; }

	string Label { get; }

	bool IsEncrypted { get; }

	EncryptionStatus Encryption { get; }

	/// <summary>
	/// Volume and partition point to each other: Volumes lists IPartition items, and
	/// IPartition.Volume returns an IVolumeInfo2.
	/// </summary>
	IList<IPartition> Volumes { get; }

	VolumeInfo NativeInfo();
}

public interface IPartition : IKeyAbstraction
{
	IVolumeInfo2 Volume();

	IVolume Container();

	int Index();

	IDisk Filesystem();

	IList<IProfile> Profiles();

	long StartOffset();

	long EndOffset();

	long Length();

	string Name();

	int Sequence();

	long Capacity();

	bool IsBootable();

	IDecryptionParameters DecryptionParameters();

	EncryptionStatus EncryptionState();

	bool IsEncrypted();

	VolumePartitionFlag Flags();

	IByteProvider ByteProvider();

	IDisk Handler();
}
