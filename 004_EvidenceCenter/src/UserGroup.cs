/*
 * Maps a row linking a user to a group: a record id plus the user and group ids. The constructor
 * copies the ids from a User and a group object. GetValuesToStore returns the group id, then the
 * user id, in the order of fieldsToStore, and GetFieldsToLoad adds one more leading column for
 * reading. InitializeByReader fills the three ids on the current instance and returns it.
 */
using EvidenceCenter.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

public class UserGroup : IDbRecord, IRecordInitializer<UserGroup>
{
	public const string UserGroupsTable = "UserGroups";

	private const string IdColumn = "Id";

	private const string GroupIdColumn = "GroupId";

	private const string UserIdColumn = "UserId";

	public string IdNameQualified
	{
		get
		{
			return TableName + ProfileHolder.DecodeString(",", 19);
		}
	}

	/// <summary>
	/// Position matters: entry 0 pairs with the group id and entry 1 with the user id in
	/// GetValuesToStore.
	/// </summary>
	private static readonly string[] fieldsToStore = new string[2]
	{
		ProfileHolder.DecodeString(",", 19),
		ProfileHolder.DecodeString(",", 19)
	};

	private int id;

	private int userId;

	private int groupId;

	private readonly string sliceCriterion;

	[NonSerialized]
	internal string cachedLabel;

	public IList<string> GetFieldsToLoad(DbEngine dbEngine)
	{
		return new string[1]
		{
			ProfileHolder.DecodeString(",", 9)
		}.Concat(fieldsToStore).ToArray();
	}

	public IList<string> GetFieldsToStore(DbEngine dbEngine)
	{
		return fieldsToStore;
	}

	public string TableName
	{
		get
		{
			return ProfileHolder.DecodeString(",", 10);
		}
	}

	public int Id
	{
		get
		{
			return id;
		}
		set
		{
			id = value;
		}
	}

	public int GetUserId()
	{
		return userId;
	}

	public void SetUserId(int value)
	{
		userId = value;
	}

	public int GetGroupId()
	{
		return groupId;
	}

	public void SetGroupId(int value)
	{
		groupId = value;
	}

	public string SliceCriterion
	{
		get
		{
			return sliceCriterion;
		}
	}

	public IList<object> GetValuesToStore(DbEngine dbEngine)
	{
		return new List<object>
		{
			GetGroupId(),
			GetUserId()
		};
	}

	/// <summary>
	/// Both arguments are dereferenced at once, so a null user or group throws; the record id stays
	/// 0 until it is set or loaded.
	/// </summary>
	public UserGroup(User user, IIdentified2 group)
	{
		sliceCriterion = ProfileHolder.DecodeString(",", 1);
		SetUserId(user.Id);
		SetGroupId(group.Id);
	}

	public UserGroup InitializeByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
	{
		Id = DataReaderExtensions2.GetInt(reader, ProfileHolder.DecodeString(",", 0));
		SetUserId(DataReaderExtensions2.GetInt(reader, ProfileHolder.DecodeString(",", 0)));
		SetGroupId(DataReaderExtensions2.GetInt(reader, ProfileHolder.DecodeString(",", 0)));
		return this;
	}
}
