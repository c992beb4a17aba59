/*
 * Represents a mail folder record that belongs to a mail profile and is stored in the MailFolder
 * table with a display name and a parent folder id. Profiles are read through the primary filter's
 * repository. Folders, their children and their mails go through the media filter's repository.
 * The profile and the parent are loaded lazily and cached in fields, while children are queried
 * again on every call and receive this folder's profile. Deleting a folder tree takes two passes
 * in one transaction: DeleteFolderContents removes the file rows first, then DeleteFromMailDb
 * removes mails and folder rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Database;

public class MailFolder2 : ProfileRecord2<MailFolder2>, IMailFolder, IMailClientProvider, IKeyAbstraction, IGroupDescriptor, IDbRecord
{
	private ISourceCatalog store;

	public const string MailFolderTableName = "MailFolder";

	public const string DisplayNameColumn = "DisplayName";

	public const string ParentFolderIdColumn = "ParentFolderId";

	/// <summary>
	/// Cached profile, filled by the constructors, by InitializeSpecificByReader from its extra
	/// argument, or lazily by MailProfile().
	/// </summary>
	private MailProfile mailProfile;

	private MailFolder2 cachedParent;

	private string displayName;

	private int parentFolderId;

	/// <summary>
	/// Assigned only by the constructor that takes a parent folder, so it stays null for folders
	/// created by the ORM constructor, unlike cachedParent, which Parent() can fill.
	/// </summary>
	private readonly MailFolder2 parent;

	[NonSerialized]
	internal string cachedKey;

	private static SqlRepository ProfileRepository()
	{
		return AppServices.GetPrimaryFilter().ModelHelper;
	}

	private static SqlRepository FolderRepository()
	{
		return AppServices.GetMediaFilter().ModelHelper;
	}

	public string Address()
	{
		return displayName;
	}

	public void SetDisplayName(string value)
	{
		displayName = value;
	}

	public int GetParentFolderId()
	{
		return parentFolderId;
	}

	public void SetParentFolderId(int value)
	{
		parentFolderId = value;
	}

	public MailFolder2 GetParent()
	{
		return parent;
	}

	public ISourceCatalog GetStore()
	{
		return store;
	}

	public void SetStore(ISourceCatalog value)
	{
		store = value;
	}

	public IMailProfile MailProfile()
	{
		// A folder loaded with a null extra argument, as Parent() does, has no profile until this
		// looks it up by the record's profile id; the cast expects the stored profile to be a
		// MailProfile.
		return mailProfile ?? (mailProfile = (MailProfile)ProfileRepository().FindById<Profile>(base.GetProfileId(), null));
	}

	public IMailFolder Parent()
	{
		// The parent is looked up by the stored parent folder id and cached, so a later SetParentFolderId
		// does not refresh it.
		return cachedParent ?? (cachedParent = FolderRepository().FindById<MailFolder2>(GetParentFolderId(), null));
	}

	private string ChildrenCondition()
	{
		return AppServices.GetMediaFilter().SqlExpression.Equal("ParentFolderId", Id, null);
	}

	public IReadOnlyCollection<IMailFolder> Children()
	{
		// Passing MailProfile() as the extra reader argument lets each child take this folder's
		// profile in InitializeSpecificByReader instead of loading it again.
		return FolderRepository().EnumerateByQuery<MailFolder2>(ChildrenCondition(), MailProfile(), (IDbConnection)null).Cast<MailFolder2>().ToList<IMailFolder>();
	}

	public int FolderCount()
	{
		return MailCountRecord.SetCount(Id);
	}

	public int MessageCount()
	{
		return MailCountRecord.GetFolderMailCount(Id);
	}

	public MailClientType MailClientType => ((IMailClientProvider)MailProfile()).MailClientType;

	public KeyAbstractionType KeyAbstractionType => KeyAbstractionType.MailFolder;

	public override string TableName => "MailFolder";

	public override DbGroup DbGroup => DbGroup.Mail;

	protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
	{
		// These column names and the values in GetSpecificValuesToStore are paired by position
		// after the base entries, so both lists must keep the same order.
		return base.GetSpecificFieldsToStore(dbEngine).Concat<string>((IEnumerable<string>)new string[2] { "DisplayName", "ParentFolderId" });
	}

	protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
	{
		return base.GetSpecificValuesToStore(dbEngine).Concat<object>((IEnumerable<object>)new object[2] { Address(), GetParentFolderId() });
	}

	[Obsolete("Used only by ORM")]
	public MailFolder2()
	{
	}

	private MailFolder2(MailProfile profile, MailFolder2 parentFolder)
		: this(profile)
	{
		cachedParent = parentFolder;
		parent = parentFolder;
	}

	public MailFolder2(MailProfile profile, string displayName, MailFolder2 parentFolder = null)
		: this(profile, parentFolder)
	{
		SetDisplayName(displayName);
	}

	private MailFolder2(MailProfile profile)
		: base(profile.GetDiskId(), profile.Id)
	{
		mailProfile = profile;
	}

	protected override MailFolder2 InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
	{
		// The cast means the extra argument must be a MailProfile or null; null leaves
		// MailProfile() to load the profile on demand.
		mailProfile = (MailProfile)additionalArg;
		SetDisplayName(DataReaderExtensions2.GetString(reader, "DisplayName"));
		SetParentFolderId(DataReaderExtensions2.GetInt(reader, "ParentFolderId"));
		return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
	}

	internal void DeleteFolderContents(IDbTransaction transaction)
	{
		SqlExpressionBuilder builder = AppServices.GetPrimaryFilter().SqlExpression;
		// Builds a subquery of this folder's mail ids, so the DbFile rows for those mails go in
		// one DeleteWhere without loading the mails.
		string mailIdsQuery = "SELECT Id FROM Mail WHERE " + builder.Equal("MailFolderId", Id, null);
		ProfileRepository().DeleteWhere(transaction, "DbFile", builder.In("MailId", mailIdsQuery));
		// Recursing into every child removes the file rows of the whole subtree; a folder with no
		// children ends the recursion.
		MailFolder2[] array = Children().Cast<MailFolder2>().ToArray<MailFolder2>();
		for (int i = 0; i < array.Length; i++)
		{
			array[i].DeleteFolderContents(transaction);
		}
	}

	/// <summary>
	/// Removes the folder's subfolders, its mails and the folder row from the mail database, in the
	/// caller's transaction (the file rows went first, through DeleteFolderContents).
	/// </summary>
	internal void DeleteFromMailDb(IDbTransaction transaction)
	{
		// Children are deleted depth-first, so their rows are gone before this folder's own mails
		// and folder row.
		MailFolder2[] array = Children().Cast<MailFolder2>().ToArray<MailFolder2>();
		for (int i = 0; i < array.Length; i++)
		{
			array[i].DeleteFromMailDb(transaction);
		}
		SqlExpressionBuilder builder = AppServices.GetMediaFilter().SqlExpression;
		FolderRepository().DeleteWhere(transaction, "Mail", builder.Equal("MailFolderId", Id, null));
		FolderRepository().DeleteWhere(transaction, TableName, builder.Equal("Id", Id, null));
	}

	public override bool Equals(object obj)
	{
		IKeyAbstraction keyAbstraction = obj as IKeyAbstraction;
		// Any IKeyAbstraction of the MailFolder kind with the same Id counts as equal, even if it
		// is not a MailFolder2; GetHashCode uses Id alone to stay consistent with this.
		if (keyAbstraction != null && keyAbstraction.KeyAbstractionType == KeyAbstractionType)
		{
			return keyAbstraction.Id == Id;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int id = Id;
		return id.GetHashCode();
	}

	int IMailFolder.Index()
	{
		// Through IMailFolder, Index returns the profile id, not a position among sibling folders.
		return base.GetProfileId();
	}
}
