/*
 * Stores one count per disk and profile in the aggregate database group and reads it back, and
 * subclasses append their own columns and values after the count. Static helpers reach the
 * database through the session from AppServices to count, insert in a transaction, delete by
 * condition, and total stored counts per key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Database;

public abstract class AggregateCountRecord<TRecord> : ProfileRecord2<TRecord> where TRecord : AggregateCountRecord<TRecord>, new ()
{
	private const int BatchSize = 500;
	protected const string CountColumnName = "Count";
	private int count;
	[NonSerialized]
	internal string CacheKey;

	public static IDatabaseSession GetQueryBuilder()
	{
		return AppServices.GetNetworkFilter();
	}

	public static SqlRepository GetCommandBuilder()
	{
		return AggregateCountRecord<TRecord>.GetQueryBuilder().ModelHelper;
	}

	public static SqlExpressionBuilder GetParameterBinder()
	{
		return AggregateCountRecord<TRecord>.GetQueryBuilder().SqlExpression;
	}

	protected static long GetUtcNowTicks()
	{
		DateTime now = DateTime.UtcNow;
		return now.Ticks;
	}

	protected static int GetDefaultCount()
	{
		return AppServices.CurrentSessionId;
	}

	public int GetCount()
	{
		return count;
	}

	public void SetCount(int value)
	{
		count = value;
	}

	public sealed override DbGroup DbGroup
	{
		get
		{
			return DbGroup.Aggregate;
		}
	}

	protected virtual string GetCountColumnName()
	{
		return ProfileHolder.DecodeString("", 15);
	}

	/// <summary>
	/// Appends the count column after the base fields, and the values method appends the count at
	/// the same position, so names and values stay aligned.
	/// </summary>
	protected override IEnumerable<string> GetSpecificFieldsToStore(EvidenceCenter.Database.DbEngine dbEngine)
	{
		return Enumerable.Append<string>(base.GetSpecificFieldsToStore(dbEngine), this.GetCountColumnName());
	}

	protected override IEnumerable<object> GetSpecificValuesToStore(EvidenceCenter.Database.DbEngine dbEngine)
	{
		return Enumerable.Append<object>(base.GetSpecificValuesToStore(dbEngine), this.GetCount());
	}

	[Obsolete("Used only by ORM")]
	protected AggregateCountRecord() {}

	protected AggregateCountRecord(int diskId, int profileId, int count = 0):base(diskId, profileId)
	{
		this.SetCount(count);
	}

	protected override TRecord InitializeSpecificByReader(EvidenceCenter.Database.DbEngine dbEngine, IDataReader reader, object additionalArg)
	{
		this.SetCount(DataReaderExtensions2.GetInt(reader, this.GetCountColumnName()));
		return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
	}

	/// <summary>
	/// Selects the given field from the single source table, with the value wrapped on both sides
	/// by the same decoded string, and returns the scalar result as an int.
	/// </summary>
	protected static int ExecuteCount(string source, string field, string value, IDbConnection connection = null)
	{
		return (int)GetCommandBuilder().ScalarLong(GetQueryBuilder().QueryFormatter.BuildSelectFrom(ProfileHolder.DecodeString("", 1) + value + ProfileHolder.DecodeString("", 1), field, new string[]{source}, -1), connection);
	}

	/// <summary>
	/// Totals counts per key across all stored records. Every requested key starts at zero, so keys
	/// with no rows still appear, and rows whose key was not requested are skipped. Example: keys
	/// {1, 2} with rows (1, 3), (1, 4), (3, 5) give {1: 7, 2: 0}.
	/// </summary>
	protected static IReadOnlyDictionary<int, int> BuildCountMap(IEnumerable<int> keys, Func<TRecord, int> keySelector, Func<TRecord, int> countSelector)
	{
		// ToDictionary throws on duplicate keys, so callers must pass distinct keys.
		Dictionary<int, int> counts = keys.ToDictionary(key => key, key => 0);
		// An empty query string enumerates the whole table, which is then processed in chunks of
		// BatchSize.
		foreach (IReadOnlyCollection<TRecord> batch in SequenceExtensions.ChunkedLists(GetCommandBuilder().EnumerateByQuery<TRecord>(string.Empty, null, null), BatchSize))
		{
			foreach (TRecord record in batch)
			{
				int key = keySelector(record);
				if (counts.ContainsKey(key))
				{
					counts[key] += countSelector(record);
				}
			}
		}

		return counts;
	}

	protected static string GetProfileKey(IProfile profile)
	{
		return GetProfileKey(profile.Id);
	}

	protected static string GetProfileKey(int id)
	{
		return AggregateCountRecord<TRecord>.GetParameterBinder().Equal(ProfileHolder.DecodeString("", 6), id, null);
	}

	protected static void SaveRecord(IDbTransaction transaction, TRecord record)
	{
		GetCommandBuilder().InsertEnumerableInTransaction(transaction, new TRecord[]{record});
	}

	/// <summary>
	/// Deletes matching rows without a transaction, and ExecuteInTransaction does the same within
	/// the caller's transaction.
	/// </summary>
	protected static void ExecuteNonQuery(string first, string second)
	{
		GetCommandBuilder().DeleteWhere(first, second);
	}

	protected static void ExecuteInTransaction(IDbTransaction transaction, string first, string second)
	{
		GetCommandBuilder().DeleteWhere(transaction, first, second);
	}
}
