/*
 * Models a volume partition as a database entity: it is built from a native VolumePartitionInfo,
 * loaded from a "VolumePartition" row, or matched to file systems, and it is written back through
 * a repository within a transaction. The volume, file-system record and decryption parameters are
 * looked up from the primary session's repository on demand, and the volume and file-system record
 * are then cached in fields. Save inserts the partition row before it links the disk record and
 * any decryption parameters to it, so those follow-up writes run after the insert within the same
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fennetor.Core.DataModel.Encryption;
using Fennetor.IO;
using Fennetor.IO.Handles;
using Fennetor.IO.Handles.Native;
using static Fennetor.IO.Interfaces.IoModels;
using EvidenceCenter.Database;

public sealed class VolumePartition2 : EntityBase<VolumePartition2>, IPartition, IKeyAbstraction
{
	private int decryptionParametersId;

	/// <summary>
	/// Counted in sectors: Capacity multiplies it by the volume's sector size.
	/// </summary>
	private long startOffset;

	private long length;

	private int address;

	private int volumeId;

	private int partitionId;

	private string description;

	private VolumePartitionFlag flags;

	private EncryptionStatus encryptionStatus;

	private IDecryptionParameters decryptionParameters;

	public FileSystemRecord disk;

	/// <summary>
	/// Cache for Filesystem(), filled on first call.
	/// </summary>
	private FileSystemRecord fileSystemRecord;

	/// <summary>
	/// Cache for Volume(); InitializeSpecificByReader fills it from its extra argument, which
	/// avoids a later lookup.
	/// </summary>
	private IVolumeInfo2 volume;

	private static IDatabaseSession Session()
	{
		return AppServices.GetPrimaryFilter();
	}

	private static SqlRepository Repository()
	{
		return Session().ModelHelper;
	}

	public long StartOffset()
	{
		return startOffset;
	}

	public void SetStart(long value)
	{
		startOffset = value;
	}

	public long EndOffset()
	{
		return length;
	}

	public void SetLength(long value)
	{
		length = value;
	}

	public int Sequence()
	{
		return address;
	}

	public void SetAddress(int value)
	{
		address = value;
	}

	public int GetVolumeId()
	{
		return volumeId;
	}

	public void SetVolumeId(int value)
	{
		volumeId = value;
	}

	public int Index()
	{
		return partitionId;
	}

	public void SetPartitionId(int value)
	{
		partitionId = value;
	}

	public string Name()
	{
		return description;
	}

	public void SetDescription(string value)
	{
		description = value;
	}

	public VolumePartitionFlag Flags()
	{
		return flags;
	}

	public void SetFlags(VolumePartitionFlag value)
	{
		flags = value;
	}

	public EncryptionStatus EncryptionState()
	{
		return encryptionStatus;
	}

	/// <summary>Encrypted unless its status is unset, none or unnecessary.</summary>
	public bool IsEncrypted() => EncryptionState() != EncryptionStatus.Undefined && EncryptionState() != EncryptionStatus.None && EncryptionState() != EncryptionStatus.Unnecessary;

	public void SetEncryptionStatus(EncryptionStatus value)
	{
		encryptionStatus = value;
	}

	public IDecryptionParameters GetDecryptionParameters()
	{
		return decryptionParameters;
	}

	public void SetDecryptionParameters(IDecryptionParameters value)
	{
		decryptionParameters = value;
	}

	/// <summary>
	/// Turns the stored start into bytes, e.g. start 2048 on a volume with 512-byte sectors gives
	/// 1048576.
	/// </summary>
	public long Capacity()
	{
		return StartOffset() * Volume().SectorSize;
	}

	/// <summary>
	/// Same conversion applied to the stored length, e.g. 4096 sectors of 512 bytes give 2097152.
	/// </summary>
	public long Length()
	{
		return EndOffset() * Volume().SectorSize;
	}

	public bool IsBootable()
	{
		return Fennetor.IO.Handles.EnumExtensions.HasFlag(Flags(), VolumePartitionFlag.Bootable);
	}

	public IVolume Container()
	{
		return Volume().Partition;
	}

	public IList<IProfile> Profiles()
	{
		return LoadProfiles();
	}

	public KeyAbstractionType KeyAbstractionType
	{
		get
		{
			return KeyAbstractionType.VolumePartition;
		}
	}

	public IDisk Filesystem()
	{
		// Looks the record up by the partition id, not by this entity's Id, and caches it even
		// when the lookup returns null, so a null result is looked up again on the next call.
		return fileSystemRecord ?? (fileSystemRecord = AppServices.GetPrimaryFilter().ModelHelper.FindById<FileSystemRecord>(Index(), null));
	}

	public IDecryptionParameters DecryptionParameters()
	{
		// Unlike Volume(), the fallback lookup by stored id is not cached, so each call without
		// set parameters queries again.
		return GetDecryptionParameters() ?? Repository().FindById<DecryptionParametersRecord>(decryptionParametersId, null);
	}

	public IVolumeInfo2 Volume()
	{
		return volume ?? (volume = AppServices.GetPrimaryFilter().ModelHelper.FindById<VolumeRecord>(GetVolumeId(), null));
	}

	public override string TableName
	{
		get
		{
			return "VolumePartition";
		}
	}

	public override DbGroup DbGroup
	{
		get
		{
			return DbGroup.Main;
		}
	}

	protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
	{
		// The order of these nine column names must match the nine values in
		// GetSpecificValuesToStore, position by position.
		return new string[] { "VolumeId", "Start", "Length", "Description", "Address", "Flags", "PartitionId", "DecryptionParametersId", "EncryptionStatus" };
	}

	protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
	{
		// "Length" takes EndOffset(), which returns the raw length field.
		return new object[] { GetVolumeId(), StartOffset(), EndOffset(), Name(), Sequence(), Flags(), Index(), decryptionParametersId, EncryptionState() };
	}

	public VolumePartition2()
	{
	}

	public VolumePartition2(VolumePartitionInfo info, FileSystemRecord disk)
		: base()
	{
		SetStart((long)info.start);
		SetLength((long)info.len);
		SetDescription(info.desc);
		SetAddress((int)info.addr);
		SetFlags(info.flags);
		this.disk = disk;
		// Sets the status to Encrypted only when the partition is flagged bootable and its status
		// still reads Unknown.
		if (IsBootable() && EncryptionState() == EncryptionStatus.Unknown)
		{
			SetEncryptionStatus(EncryptionStatus.Encrypted);
		}
	}

	protected override VolumePartition2 InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
	{
		volume = (IVolumeInfo2)additionalArg;
		SetVolumeId(DataReaderExtensions2.GetInt(reader, "VolumeId"));
		SetStart(DataReaderExtensions2.GetLong(reader, "Start"));
		SetLength(DataReaderExtensions2.GetLong(reader, "Length"));
		SetDescription(DataReaderExtensions2.GetString(reader, "Description"));
		SetAddress(DataReaderExtensions2.GetInt(reader, "Address"));
		// Flags and EncryptionStatus are stored as integers and cast back to their enums.
		SetFlags((VolumePartitionFlag)DataReaderExtensions2.GetInt(reader, "Flags"));
		SetPartitionId(DataReaderExtensions2.GetInt(reader, "PartitionId"));
		decryptionParametersId = DataReaderExtensions2.GetInt(reader, "DecryptionParametersId");
		SetEncryptionStatus((EncryptionStatus)DataReaderExtensions2.GetInt(reader, "EncryptionStatus"));
		return this;
	}

	private IList<IProfile> LoadProfiles()
	{
		// With no containing disk there is nothing to match profiles against, so an empty list is
		// returned.
		IVolume container = Volume().Partition;
		if (container == null)
		{
			return Array.Empty<IProfile>();
		}
		return AppServices.GetPrimaryFilter().ModelHelper
			.EnumerateByCriteria<Profile>(null, ResourceLookup.And(ResourceLookup.Equal("DiskId", container.Id), ResourceLookup.Equal("VolumePartitionId", Id)), null, null)
			.Cast<IProfile>()
			.ToList();
	}

	public IDisk Handler()
	{
		return disk;
	}

	public IByteProvider ByteProvider()
	{
		IVolume container = Volume().Partition;
		// -1 is passed as the disk id when the volume has no containing partition.
		int diskId = container != null ? container.Id : -1;
		return DiskModel.OpenVolumePartitionRead(diskId, Capacity(), Length());
	}

	public VolumePartitionInfo ToNative()
	{
		// Reverses the constructor's mapping, casting the signed fields back to the unsigned
		// native types.
		return new VolumePartitionInfo
		{
			addr = (uint)Sequence(),
			desc = Name(),
			len = (ulong)EndOffset(),
			start = (ulong)StartOffset(),
			flags = Flags()
		};
	}

	public override bool Equals(object obj)
	{
		if (obj == null)
		{
			return false;
		}
		IPartition other = obj as IPartition;
		if (other == null)
		{
			// A non-partition disk object decides equality itself, from its own Equals.
			if (obj is IDisk)
			{
				return obj.Equals(this);
			}
			return ReferenceEquals(this, obj);
		}
		// Two stored entities compare by Id alone; otherwise both the start in bytes and the
		// containing disk's id must match.
		if (Id > 0 && other.Id > 0)
		{
			return Id == other.Id;
		}
		if (Capacity() != other.Capacity())
		{
			return false;
		}
		return Container().Id == other.Volume().Partition.Id;
	}

	public override int GetHashCode()
	{
		// Hashes only the start in bytes, which is compared by the fallback path of Equals.
		return Capacity().GetHashCode();
	}

	public void Save(IDbTransaction transaction)
	{
		// The partition id mirrors the linked disk record's Id, or 0 when no disk is attached.
		SetPartitionId(disk != null ? disk.Id : 0);
		Repository().InsertEnumerableInTransaction(transaction, new VolumePartition2[] { this });
		if (disk != null)
		{
			// Runs after the insert, so the disk record receives this entity's Id as it stands
			// after insertion.
			disk.SetDiskId(Id);
			Repository().InsertFieldValues(transaction, disk, new string[] { "VolumePartitionId" }, new object[] { Id });
		}
		if (GetDecryptionParameters() != null)
		{
			// The current parameters are wrapped in a record, which replaces them on this entity;
			// the record's Id is then written into the partition row's DecryptionParametersId
			// column.
			DecryptionParametersRecord record = new DecryptionParametersRecord(GetDecryptionParameters());
			SetDecryptionParameters(record);
			Repository().InsertEnumerableInTransaction(transaction, new DecryptionParametersRecord[] { record });
			Repository().InsertFieldValues(transaction, this, new string[] { "DecryptionParametersId" }, new object[] { record.Id });
		}
	}

	public void UpdateEncryption(EncryptionStatus status, IDecryptionParameters parameters)
	{
		// Wraps SaveEncryption in its own transaction; callers already inside one call
		// SaveEncryption directly.
		Session().RunWithTransaction(transaction => SaveEncryption(transaction, status, parameters));
	}

	public void SaveEncryption(IDbTransaction transaction, EncryptionStatus status, IDecryptionParameters parameters)
	{
		SetEncryptionStatus(status);
		DecryptionParametersRecord record = new DecryptionParametersRecord(parameters);
		SetDecryptionParameters(record);
		Repository().InsertEnumerableInTransaction(transaction, new DecryptionParametersRecord[] { record });
		// Updates only the two columns on the existing row; the status is written as its integer
		// value.
		Repository().InsertFieldValues(transaction, this, new string[] { "DecryptionParametersId", "EncryptionStatus" }, new object[] { record.Id, (int)status });
	}

	public static IList<VolumePartition2> LoadVolumes(IVolume volume, IReadOnlyCollection<IFileSystem> fileSystems, out IReadOnlyCollection<FileSystemRecord> fileSystemRecords, out IList<int> removedPartitionIds)
	{
		List<FileSystemRecord> records = new List<FileSystemRecord>();
		removedPartitionIds = new List<int>();
		IList<VolumePartition2> result = new List<VolumePartition2>();
		// Collects only the VolumePartition2 entries from every partition's volume list.
		IList<VolumePartition2> partitions = volume.Partitions()
			.SelectMany(info => info.Volumes)
			.OfType<VolumePartition2>()
			.ToList();
		foreach (IFileSystem fileSystem in fileSystems)
		{
			FileSystemRecord record = new FileSystemRecord(volume, fileSystem);
			records.Add(record);
			// The first partition that Equals the new record is taken; file systems with no match
			// still keep their record in the output list.
			VolumePartition2 partition = partitions.FirstOrDefault(candidate => candidate.Equals(record));
			if (partition == null)
			{
				continue;
			}
			if (partition.Index() > 0)
			{
				// A matched partition already pointing at a file system has that old id reported
				// as removed and its partition id reset to 0 before the new record is linked.
				removedPartitionIds.Add(partition.Index());
				partition.SetPartitionId(0);
			}
			partition.disk = record;
			record.SetDiskId(partition.Id);
			result.Add(partition);
		}
		fileSystemRecords = records;
		return result;
	}
}
