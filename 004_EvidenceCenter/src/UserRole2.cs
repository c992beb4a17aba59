/*
 * Maps a row linking a user to a role, with a record id, a user id and a role id. Values are
 * returned role id first, then user id, to match the two stored field names. Loading asks for one
 * extra leading column. One constructor takes no arguments, for loading from a reader; the other
 * two take the user either as an id or as a User object.
 */
using EvidenceCenter.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

public class UserRole2 : IDbRecord, IRecordInitializer<UserRole2>
{
	public const string UserRolesTable = "UserRoles";

	private const string IdColumn = "Id";

	public const string RoleIdColumn = "RoleId";

	private const string UserIdColumn = "UserId";

	public string IdNameQualified
	{
		get
		{
			return TableName + ProfileHolder.DecodeString(",", 4);
		}
	}

	private static readonly string[] fieldsToStore = new string[2]
	{
		ProfileHolder.DecodeString(",", 16),
		ProfileHolder.DecodeString(",", 16)
	};

	private int id;

	private int userId;

	private int roleId;

	private readonly string sliceCriterion;

	[NonSerialized]
	internal string cachedLabel;

	public IList<string> GetFieldsToLoad(DbEngine dbEngine)
	{
		return new string[1]
		{
			ProfileHolder.DecodeString(",", 6)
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
			return ProfileHolder.DecodeString(",", 4);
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

	public int GetRoleId()
	{
		return roleId;
	}

	public void SetRoleId(int value)
	{
		roleId = value;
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
			GetRoleId(),
			GetUserId()
		};
	}

	/// <summary>
	/// Sets a different slice criterion from the other constructors; all ids stay 0 until
	/// InitializeByReader runs.
	/// </summary>
	public UserRole2()
	{
		sliceCriterion = ProfileHolder.DecodeString(",", 9);
	}

	public UserRole2(int userId, IFileItem role)
	{
		sliceCriterion = ProfileHolder.DecodeString(",", 4);
		SetUserId(userId);
		SetRoleId(role.Id);
	}

	/// <summary>
	/// Delegates to the id-based constructor, so user is dereferenced before role, and a null for
	/// either throws.
	/// </summary>
	public UserRole2(User user, IFileItem role)
		: this(user.Id, role)
	{
	}

	/// <summary>
	/// Overwrites all three ids on this instance and returns it, so the caller gets back the same
	/// object, not a new one.
	/// </summary>
	public UserRole2 InitializeByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
	{
		Id = DataReaderExtensions2.GetInt(reader, ProfileHolder.DecodeString(",", 19));
		SetUserId(DataReaderExtensions2.GetInt(reader, ProfileHolder.DecodeString(",", 19)));
		SetRoleId(DataReaderExtensions2.GetInt(reader, ProfileHolder.DecodeString(",", 19)));
		return this;
	}
}
