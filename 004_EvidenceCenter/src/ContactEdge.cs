/*
 * Maps an edge between two contacts onto rows of the ContactConnectionEdge table through the
 * EntityBase persistence hooks. The constructor copies the two contacts' ids and display names,
 * the key descriptor's abstraction and slot, and the first contact's profile id into private
 * fields. GetSpecificFieldsToStore and GetSpecificValuesToStore write these fields as paired
 * column and value lists, and InitializeSpecificByReader reads the same columns back. The
 * counter-named accessors, and the explicit IIndexCounters properties that wrap them, read and
 * write the id and weight fields: FolderCount is destContactId, ArtifactCount is destEntityId,
 * FileCount is sourceContactId and EntryCount is weight.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;
using EvidenceCenter.Database;
using IDbTransaction = System.Data.IDbTransaction;
using IDataReader = System.Data.IDataReader;

public class ContactEdge : EntityBase<ContactEdge>, IIndexCounters, IKeyAbstraction
{
	public const string EdgeTableName = "ContactConnectionEdge";
	/// <summary>
	/// Shared by the stored column list, the reader and the delete in SaveEdgeForProfile, so all
	/// three use one column name.
	/// </summary>
	private const string DestEntityIdColumn = "DestEntityId";

	private int destContactId;
	private int destEntityId;
	private string destEntityName;
	private KeyAbstractionType keyAbstractionType;
	private int sourceContactId;
	private string sourceEntityName;
	private int weight;
	/// <summary>
	/// Not among the stored columns, so InitializeSpecificByReader leaves it unset on loaded rows;
	/// only the three-argument constructor fills it.
	/// </summary>
	private KeyDescriptor relation;

	/// <summary>
	/// Resolved from AppServices on each access rather than held in a field.
	/// </summary>
	private static IDatabaseSession Session
	{
		get { return AppServices.GetCacheFilter(); }
	}

	public int FolderCount()
	{
		return destContactId;
	}

	public void SetFolderCount(int value)
	{
		destContactId = value;
	}

	public int ArtifactCount()
	{
		return destEntityId;
	}

	public void SetArtifactCount(int value)
	{
		destEntityId = value;
	}

	public string GetDestEntityName()
	{
		return destEntityName;
	}

	public void SetDestEntityName(string value)
	{
		destEntityName = value;
	}

	// IKeyAbstraction
	public KeyAbstractionType KeyAbstractionType
	{
		get { return keyAbstractionType; }
	}

	public void SetSourceKeyType(KeyAbstractionType value)
	{
		keyAbstractionType = value;
	}

	public int FileCount()
	{
		return sourceContactId;
	}

	public void SetFileCount(int value)
	{
		sourceContactId = value;
	}

	public string GetSourceEntityName()
	{
		return sourceEntityName;
	}

	public void SetSourceEntityName(string value)
	{
		sourceEntityName = value;
	}

	public int EntryCount()
	{
		return weight;
	}

	public void SetEntryCount(int value)
	{
		weight = value;
	}

	public KeyDescriptor GetRelation()
	{
		return relation;
	}

	public void SetRelation(KeyDescriptor value)
	{
		relation = value;
	}

	public override string TableName { get { return EdgeTableName; } }
	public override DbGroup DbGroup => DbGroup.Social;

	protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
	{
		// Must match GetSpecificValuesToStore item for item, since the two lists are paired by
		// position; SourceId holds the key abstraction type and DestEntityId holds the first
		// contact's profile id.
		return new[]
			{ "DestContactId", "DestEntityName", "SourceContactId", "SourceEntityName", "Weight", "SourceId", DestEntityIdColumn };
	}
	protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
	{
		return new object[]
			{
				FolderCount(), GetDestEntityName(), FileCount(),
				GetSourceEntityName(), EntryCount(), KeyAbstractionType, ArtifactCount()
			};

	}

	[Obsolete(message: "Used only by ORM")]
	public ContactEdge()
	{
	}

	/// <summary>
	/// The first contact becomes the destination side and the second becomes the source side; each
	/// cast throws InvalidCastException if a contact does not implement IConversationContainer or
	/// IOrderedItem.
	/// </summary>
	public ContactEdge(IContact first, IContact second, KeyDescriptor descriptor)
	{
		SetFolderCount(first.Id);
		SetDestEntityName(((IConversationContainer)first).DisplayName);
		SetFileCount(second.Id);
		SetSourceEntityName(((IConversationContainer)second).DisplayName);
		SetSourceKeyType(descriptor.Abstraction);
		// The descriptor's slot is stored in the Weight column.
		SetEntryCount(descriptor.Slot);
		SetRelation(descriptor);
		SetArtifactCount(((IOrderedItem)first).GetProfileId());
	}

	protected override ContactEdge InitializeSpecificByReader(DbEngine dbEngine,
		IDataReader reader, object additionalArg)
	{
		SetFolderCount(DataReaderExtensions2.GetInt(reader, "DestContactId"));
		SetDestEntityName(DataReaderExtensions2.GetString(reader, "DestEntityName"));
		SetFileCount(DataReaderExtensions2.GetInt(reader, "SourceContactId"));
		SetSourceEntityName(DataReaderExtensions2.GetString(reader, "SourceEntityName"));
		SetEntryCount(DataReaderExtensions2.GetInt(reader, "Weight"));
		// The stored int is narrowed to ushort before it becomes a KeyAbstractionType; in an
		// unchecked context a value such as 65537 wraps to 1.
		SetSourceKeyType((KeyAbstractionType)(ushort)DataReaderExtensions2.GetInt(reader, "SourceId"));
		SetArtifactCount(DataReaderExtensions2.GetInt(reader, DestEntityIdColumn));
		return this;
	}
	public static void SaveEdgeForProfile(IProfile profile)
	{
		// Clears the profile's rows from the edge table by DestEntityId, so calling this more than
		// once is harmless.
		Session.ModelHelper.DeleteByKeys(EdgeTableName, DestEntityIdColumn, new[] { profile });
	}


	/// <summary>
	/// These explicit implementations route the interface counters to the same fields as the public
	/// accessor methods, so setting IIndexCounters.FolderCount changes the destination contact id
	/// that gets stored.
	/// </summary>
	int IIndexCounters.FileCount { get => FileCount(); set => SetFileCount(value); }
	int IIndexCounters.FolderCount { get => FolderCount(); set => SetFolderCount(value); }
	int IIndexCounters.ArtifactCount { get => ArtifactCount(); set => SetArtifactCount(value); }
	int IIndexCounters.EntryCount { get => EntryCount(); set => SetEntryCount(value); }
}
