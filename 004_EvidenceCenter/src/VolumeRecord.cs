/*
 * Maps one volume between a native VolumeInfo description and a row in the "Volume" table, along
 * with its partitions and decryption parameters. A record is built from native info or from a data
 * reader and turned back into native info by NativeInfo. SaveWithPartitions and SaveEncryption
 * write it inside a caller's transaction. Partition and Decryption load related rows on demand
 * through the shared repository.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fennetor.Core.DataModel.Encryption;
using Fennetor.IO.Handles;
using Fennetor.IO.Handles.Native;
using EvidenceCenter.Database;

public sealed class VolumeRecord : DiskBackedEntity<VolumeRecord>, IVolumeInfo2, IKeyAbstraction
{
	private const VolumeSystemType EncryptedSystemTypes = (VolumeSystemType)0x1700;

	private int decryptionParametersId;

	private IVolume partition;

	private long offset;

	private int blockSize;

	private int endian;

	private EncryptionStatus encryptionStatus;

	private VolumeSystemType volumeSystemType;

	private IDecryptionParameters decryptionParameters;

	public KeyAbstractionType KeyAbstractionType
	{
		get { return KeyAbstractionType.Volume; }
	}

	private static IDatabaseSession Session
	{
		get { return AppServices.GetPrimaryFilter(); }
	}

	private static SqlRepository Repository
	{
		get { return Session.ModelHelper; }
	}

	public IVolume Partition
	{
		// Loads the DiskSource by the base disk id on first access and caches it; a record read
		// from the database already has it set from the reader argument.
		get { return partition ?? (partition = Repository.FindById<DiskSource>(base.GetDiskId(), null)); }
	}

	public string Label
	{
		get { return "Volume"; }
	}

	public bool IsEncrypted
	{
		// Tests SystemType against the EncryptedSystemTypes mask, so VolumeSystemType must be set
		// before this is read.
		get { return EnumExtensions.HasFlag(SystemType, EncryptedSystemTypes); }
	}

	public long Offset
	{
		get { return offset; }
		set { offset = value; }
	}

	public int SectorSize
	{
		get { return blockSize; }
	}

	public int BlockSize
	{
		set { blockSize = value; }
	}

	public int SectorCount
	{
		get { return endian; }
	}

	public new void SetDiskId(int value)
	{
		endian = value;
	}

	public EncryptionStatus Encryption
	{
		get { return encryptionStatus; }
	}

	public EncryptionStatus EncryptionStatus
	{
		set { encryptionStatus = value; }
	}

	public VolumeSystemType SystemType
	{
		get { return volumeSystemType; }
	}

	public VolumeSystemType VolumeSystemType
	{
		set { volumeSystemType = value; }
	}

	public new IDecryptionParameters Flags
	{
		get { return decryptionParameters; }
	}

	public IDecryptionParameters DecryptionParameters
	{
		set { decryptionParameters = value; }
	}

	public IDecryptionParameters Decryption
	{
		// Prefers the in-memory parameters; otherwise it queries by the stored id on every call,
		// and nothing is cached.
		get { return Flags ?? Repository.FindById<DecryptionParametersRecord>(decryptionParametersId, null); }
	}

	public IList<IPartition> Volumes
	{
		get
		{
			// Runs a fresh query on each access and returns a new list of the partitions whose
			// VolumeId equals this record's Id; it does not read the pending partitions list.
			return Repository.EnumerateByCriteria<VolumePartition2>(null, ResourceLookup.Equal("VolumeId", Id), this, null)
				.Cast<IPartition>()
				.ToList();
		}
	}

	public override string TableName => "Volume";

	public override DbGroup DbGroup => DbGroup.Main;

	protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
	{
		// The six names must stay in the same order as the six values in GetSpecificValuesToStore,
		// since the two sequences are paired by position.
		return base.GetSpecificFieldsToStore(dbEngine).Concat((IEnumerable<string>)new string[6]
		{
			"VolumeSystemType",
			GetOffsetColumn(dbEngine),
			"BlockSize",
			"Endian",
			"DecryptionParametersId",
			"EncryptionStatus"
		});
	}

	protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
	{
		return base.GetSpecificValuesToStore(dbEngine).Concat((IEnumerable<object>)new object[6]
		{
			SystemType,
			Offset,
			SectorSize,
			SectorCount,
			decryptionParametersId,
			Encryption
		});
	}

	public IList<VolumePartition2> partitions = new List<VolumePartition2>();

	public VolumeRecord()
	{
	}

	public VolumeRecord(VolumeInfo volume)
	{
		BlockSize = (int)volume.block_size;

		SetDiskId(volume.endian);
		Offset = (long)volume.offset;

		// The system type is assigned before the IsEncrypted check below because that check reads
		// it.
		VolumeSystemType = volume.vstype;

		// Only a status still equal to None is promoted to Encrypted, so a status that is already
		// set stays as it is.
		if (IsEncrypted &&
			Encryption == EncryptionStatus.None)
			EncryptionStatus = EncryptionStatus.Encrypted;
	}

	protected override VolumeRecord InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
	{
		// The caller's extra argument becomes the cached partition, so Partition will not query
		// for it again.
		partition = (IVolume)additionalArg;
		VolumeSystemType = (VolumeSystemType)DataReaderExtensions2.GetInt(reader, "VolumeSystemType");
		Offset = DataReaderExtensions2.GetLong(reader, GetOffsetColumn(dbEngine));
		BlockSize = DataReaderExtensions2.GetInt(reader, "BlockSize");
		SetDiskId(DataReaderExtensions2.GetInt(reader, "Endian"));
		decryptionParametersId = DataReaderExtensions2.GetInt(reader, "DecryptionParametersId");
		EncryptionStatus = (EncryptionStatus)DataReaderExtensions2.GetInt(reader, "EncryptionStatus");

		return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
	}

	public VolumeInfo NativeInfo()
	{
		// Reverses the casts made in the constructor, so a negative Offset or SectorSize would
		// wrap when converted to the unsigned native fields.
		var ret = new VolumeInfo()
		{
			block_size = (uint)SectorSize,
			offset = (ulong)Offset,
			vstype = SystemType,
			endian = SectorCount
		};
		return ret;
	}

	public void AddPartition(VolumePartition2 partition)
	{
		partitions.Add(partition);
	}

	public void SaveWithPartitions(IDbTransaction transaction, bool clearPartitions = true)
	{
		// The volume is inserted first so that Id is available for the parameter link and for each
		// partition's SetVolumeId below.
		Repository.InsertEnumerableInTransaction(transaction, new VolumeRecord[] { this });

		if (Flags != null)
		{
			DecryptionParametersRecord dParams = new DecryptionParametersRecord(Flags);
			// Flags is replaced by the stored record, so a later Flags read returns the
			// DecryptionParametersRecord wrapper.
			DecryptionParameters = dParams;

			Repository.InsertEnumerableInTransaction(transaction, new DecryptionParametersRecord[] { dParams });

			Repository.InsertFieldValues(transaction, this, new[] { "DecryptionParametersId" }, new object[] { dParams.Id });
		}

		foreach (VolumePartition2 item in partitions)
		{
			item.SetVolumeId(Id);
			item.Save(transaction);
		}

		if (clearPartitions)
		{
			partitions.Clear();
		}
	}

	public void UpdateEncryption(EncryptionStatus encryptionStatus, IDecryptionParameters dParams)
	{
		// Wraps SaveEncryption in its own transaction for callers that do not already have one.
		Session.RunWithTransaction(transaction => SaveEncryption(transaction, encryptionStatus, dParams));
	}

	public void SaveEncryption(IDbTransaction transaction, EncryptionStatus encryptionStatus, IDecryptionParameters dParams)
	{
		EncryptionStatus = encryptionStatus;

		DecryptionParametersRecord vdp = new DecryptionParametersRecord(dParams);
		DecryptionParameters = vdp;

		Repository.InsertEnumerableInTransaction(transaction, new DecryptionParametersRecord[] { vdp });

		// The status is written as an int, which matches the int cast applied when the row is read
		// back.
		Repository.InsertFieldValues(transaction, this,
			new[] { "DecryptionParametersId", "EncryptionStatus" },
			new object[] { vdp.Id, (int)encryptionStatus });
	}

	private static string GetOffsetColumn(DbEngine dbEngine)
	{
		return ColumnNames.OffsetColumnName(dbEngine);
	}
}
