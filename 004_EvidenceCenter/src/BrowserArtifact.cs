/*
 * Stores a count per disk and profile, tagged with a BrowserArtifactType value, by adding one
 * stored field on top of the AggregateCountRecord base. On write, the flag's field name and value
 * are added to the end of the base's lists. On read, the flag is set from the reader and the base
 * reads the rest. Static helpers create and save records, list rows by disk key, build a
 * disk-plus-type filter and run a profile-scoped command in the caller's transaction.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

public sealed class BrowserArtifact : AggregateCountRecord<BrowserArtifact>
{
	private const string BrowserCountColumn = "BrowserCount";

	private const string KeyAbstractionTypeColumn = "KeyAbstractionType";

	private BrowserArtifactType flags;

	[NonSerialized]
	internal string cachedLabel;

	public BrowserArtifactType Flags()
	{
		return flags;
	}

	private void SetFlags(BrowserArtifactType value)
	{
		flags = value;
	}

	public override string TableName
	{
		get
		{
			return ProfileHolder.DecodeString(",", 1);
		}
	}

	protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
	{
		// The field name goes last so it lines up with the flag value that
		// GetSpecificValuesToStore adds last; reordering one without the other would store the
		// value under the wrong column.
		return base.GetSpecificFieldsToStore(dbEngine).Append(ProfileHolder.DecodeString(",", 10));
	}

	protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
	{
		return base.GetSpecificValuesToStore(dbEngine).Append(Flags());
	}

	[Obsolete("Used only by ORM")]
	public BrowserArtifact()
	{
	}

	private BrowserArtifact(int diskId, int profileId, int count, BrowserArtifactType type)
		: base(diskId, profileId, count)
	{
		SetFlags(type);
	}

	protected override BrowserArtifact InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
	{
		// The stored integer is cast straight to the enum, so a number with no matching member is
		// kept as-is rather than rejected; flags are set before the base reads its own columns.
		SetFlags((BrowserArtifactType)DataReaderExtensions2.GetInt(reader, ProfileHolder.DecodeString(",", 9)));
		return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
	}

	public static IEnumerable<BrowserArtifact> SetDiskId(int diskId)
	{
		return AggregateCountRecord<BrowserArtifact>.GetCommandBuilder().EnumerateByQuery<BrowserArtifact>(AggregateCountRecord<BrowserArtifact>.GetProfileKey(diskId), null, null);
	}

	public static string BuildWhereClause(int diskId, BrowserArtifactType type)
	{
		return AggregateCountRecord<BrowserArtifact>.GetParameterBinder().And(AggregateCountRecord<BrowserArtifact>.GetProfileKey(diskId), AggregateCountRecord<BrowserArtifact>.GetParameterBinder().Equal(ProfileHolder.DecodeString(",", 12), type, null));
	}

	/// <summary>
	/// Parameter order here is type then count, while the private constructor takes count then
	/// type.
	/// </summary>
	public static void Insert(IDbTransaction transaction, int diskId, int profileId, BrowserArtifactType type, int count)
	{
		AggregateCountRecord<BrowserArtifact>.SaveRecord(transaction, new BrowserArtifact(diskId, profileId, count, type));
	}

	public static void SaveRecord(IDbTransaction transaction, IProfile profile)
	{
		AggregateCountRecord<BrowserArtifact>.ExecuteInTransaction(transaction, ProfileHolder.DecodeString(",", 2), AggregateCountRecord<BrowserArtifact>.GetProfileKey(profile));
	}
}
