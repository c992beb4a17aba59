/*
 * Represents one row of the UserRole table. It supplies the column lists used to select and write
 * the row, fills itself from an IDataReader, and exposes the values it read through getter/setter
 * pairs. Loading selects Id plus the stored columns. InitializeByReader then reads each column by
 * its alias and copies the five permission flags into the isOpen, isClosed, isReadOnly, isDeleted
 * and isHidden fields. The instance is filled in place and returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Database;

public class UserRole3 : IDbRecord, IRecordInitializer<UserRole3>, IFileItem
{
	private const string IdField = "UserRole.Id as Id";

	private const string NameField = "UserRole.Name as Name";

	private const string CanReadField = "UserRole.CanRead as CanRead";

	private const string CanWriteField = "UserRole.CanWrite as CanWrite";

	private const string CanAdminField = "UserRole.CanAdmin as CanAdmin";

	private const string CanBookmarkField = "UserRole.CanBookmark as CanBookmark";

	private const string CanReportField = "UserRole.CanReport as CanReport";

	/// <summary>
	/// These are the column expressions, with their aliases, used for storing. Id is not in this
	/// list and is added only when loading.
	/// </summary>
	private static readonly string[] fieldsToStore = new string[]
		{
			"UserRole.Name as Name",
			"UserRole.CanRead as CanRead",
			"UserRole.CanWrite as CanWrite",
			"UserRole.CanAdmin as CanAdmin",
			"UserRole.CanBookmark as CanBookmark",
			"UserRole.CanReport as CanReport"
		};

	private bool isOpen;

	private bool isClosed;

	private bool isReadOnly;

	private bool isDeleted;

	private bool isHidden;

	private int id;

	private string name;

	private readonly string sliceCriterion;

	[NonSerialized]
	internal string pendingText;

	public string IdNameQualified
	{
		get
		{
			return this.TableName + ".Id";
		}
	}

	public IList<string> GetFieldsToLoad(DbEngine dbEngine)
	{
		// Builds a new array on each call with Id first, then the six stored columns, seven in
		// all. These are the aliases that InitializeByReader reads.
		return new string[]
			{
				"UserRole.Id as Id"
			}.Concat(UserRole3.fieldsToStore).ToArray<string>();
	}

	public IList<string> GetFieldsToStore(DbEngine dbEngine)
	{
		// Returns the shared static array itself, not a copy.
		return UserRole3.fieldsToStore;
	}

	public bool IsOpen()
	{
		return this.isOpen;
	}

	public void SetIsOpen(bool value)
	{
		this.isOpen = value;
	}

	public bool IsClosed()
	{
		return this.isClosed;
	}

	public void SetIsClosed(bool value)
	{
		this.isClosed = value;
	}

	public bool IsReadOnly()
	{
		return this.isReadOnly;
	}

	public void SetIsReadOnly(bool value)
	{
		this.isReadOnly = value;
	}

	public bool IsDeleted()
	{
		return this.isDeleted;
	}

	public void SetIsDeleted(bool value)
	{
		this.isDeleted = value;
	}

	public bool IsHidden()
	{
		return this.isHidden;
	}

	public void SetIsHidden(bool value)
	{
		this.isHidden = value;
	}

	public void Merge(IFileItem aSource)
	{
	}

	public string TableName
	{
		get
		{
			return "UserRole";
		}
	}

	public int Id
	{
		get
		{
			return this.id;
		}
		set
		{
			this.id = value;
		}
	}

	public string Name()
	{
		return this.name;
	}

	public void SetName(string value)
	{
		this.name = value;
	}

	public string SliceCriterion
	{
		get
		{
			return this.sliceCriterion;
		}
	}

	public IList<object> GetValuesToStore(DbEngine dbEngine)
	{
		return new List<object>
			{
				this.Name()
			};
	}

	public UserRole3 InitializeByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
	{
		this.Id = DataReaderExtensions2.GetInt(reader, "Id");
		this.SetName(DataReaderExtensions2.GetString(reader, "Name"));
		// The flags map by alias: CanRead to isOpen, CanWrite to isClosed, CanAdmin to isReadOnly,
		// CanBookmark to isDeleted and CanReport to isHidden.
		this.SetIsOpen(DataReaderExtensions2.GetValue<bool>(reader, "CanRead"));
		this.SetIsClosed(DataReaderExtensions2.GetValue<bool>(reader, "CanWrite"));
		this.SetIsReadOnly(DataReaderExtensions2.GetValue<bool>(reader, "CanAdmin"));
		this.SetIsDeleted(DataReaderExtensions2.GetValue<bool>(reader, "CanBookmark"));
		this.SetIsHidden(DataReaderExtensions2.GetValue<bool>(reader, "CanReport"));
		return this;
	}

	public UserRole3()
	{
		// Slicing is keyed on the qualified Name column. The field is readonly, so this is its
		// only value.
		this.sliceCriterion = "UserRole.Name";
	}
}
