/*
 * Search item identified by a list of bookmark row ids: it reads those ids from a data reader
 * along with the base fields and, when rebuilt, saves itself through the session of its database
 * group.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using EvidenceCenter;
using EvidenceCenter.Database;

public class IdListKey : SearchItem2, IRebuildable, IRecordInitializer<IdListKey>, IKeyAbstraction
{
	private int[] rowIds;

	public int[] BookmarkIds
	{
		get
		{
			return rowIds;
		}
		set
		{
			rowIds = value;
		}
	}

	public override string GroupPath
	{
		get
		{
			// Always empty for this key type.
			return string.Empty;
		}
	}

	protected override IEnumerable<string> GetAdditionalFieldNames(DbEngine dbEngine)
	{
		// Adds the bookmark columns to the base field names.
		return base.GetAdditionalFieldNames(dbEngine).Concat(BookmarkExtensions.GetFieldNames());
	}

	public IdListKey InitializeByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
	{
		return (IdListKey)base.InitializeByReader(dbEngine, reader, additionalArg);
	}

	protected override SearchItem2 InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
	{
		// Bookmark ids are read from the reader first, then the base type reads its own fields.
		BookmarkExtensions.ReadBookmarkIds(this, reader);
		return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
	}

	public void Rebuild()
	{
		// The session is picked by DbGroup.
		BookmarkExtensions.SaveArtifactToStore(this, AppServices.Services.GetSession(DbGroup));
	}

	/// <summary>
	/// Left out of serialization.
	/// </summary>
	[NonSerialized]
	internal string CacheKey;
}
