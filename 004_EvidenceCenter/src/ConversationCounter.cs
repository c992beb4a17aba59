/*
 * Adds an integer key column to the count record, stored after the count and read back from the
 * column named by the subclass. Static helpers total counts per key and insert one filled record
 * in a transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

public abstract class ConversationCounter<TRecord> : AggregateCountRecord<TRecord> where TRecord : ConversationCounter<TRecord>, IRecordInitializer<TRecord>, IDbRecord, new ()
{
	private int keyValue;
	[NonSerialized]
	internal string CachedTableName;

	protected abstract string GetPrimaryColumnName();

	/// <summary>
	/// Sealed so subclasses supply only the column name, and the values method appends the key last
	/// to match this position.
	/// </summary>
	protected sealed override IEnumerable<string> GetSpecificFieldsToStore(EvidenceCenter.Database.DbEngine dbEngine)
	{
		return Enumerable.Append<string>(base.GetSpecificFieldsToStore(dbEngine), this.GetPrimaryColumnName());
	}

	protected sealed override IEnumerable<object> GetSpecificValuesToStore(EvidenceCenter.Database.DbEngine dbEngine)
	{
		return Enumerable.Append<object>(base.GetSpecificValuesToStore(dbEngine), this.keyValue);
	}

	protected sealed override TRecord InitializeSpecificByReader(EvidenceCenter.Database.DbEngine dbEngine, IDataReader reader, object additionalArg)
	{
		this.keyValue = DataReaderExtensions2.GetInt(reader, this.GetPrimaryColumnName());
		return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
	}

	/// <summary>
	/// Builds per-key totals through BuildCountMap, grouping by each record's key field and summing
	/// its count.
	/// </summary>
	public static IReadOnlyDictionary<int, int> CountMapByKey(IEnumerable<int> keys)
	{
		return AggregateCountRecord<TRecord>.BuildCountMap(keys, record => ((ConversationCounter<TRecord>)record).keyValue, record => ((AggregateCountRecord<TRecord>)record).GetCount());
	}

	/// <summary>
	/// Fills disk, profile, count and key on a new record before saving it in the caller's
	/// transaction.
	/// </summary>
	public static void InsertCount(System.Data.IDbTransaction transaction, int diskId, int profileId, int key, int count)
	{
		System.Data.IDbTransaction currentTransaction = transaction;
		TRecord record = new TRecord();
		((DiskBackedEntity<TRecord>)record).SetDiskId(diskId);
		((ProfileRecord2<TRecord>)record).SetProfileId(profileId);
		record.SetCount(count);
		((ConversationCounter<TRecord>)record).keyValue = key;
		AggregateCountRecord<TRecord>.SaveRecord(currentTransaction, record);
	}

	protected ConversationCounter() {}
}
