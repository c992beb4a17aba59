/*
 * Maps one row of the CrossCaseAlertIndex table to an object and back, naming the columns to store
 * and load and the values to write. Records are filled from a data reader, inserted in a caller's
 * transaction, and pass their Id to child CrossCaseAlertIndexItem rows. InsertItems stamps the
 * current Id onto each item, so Id must already hold the parent's key. Static helpers delete item
 * rows by filter through a shared repository and build a query for index Ids by type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fennetor.Core;
using Fennetor.Search;
using Fennetor.Search.DataModel;
using EvidenceCenter.Database;

[System.Serializable]
public sealed class CrossCaseAlertIndexRecord : IRecordInitializer<CrossCaseAlertIndexRecord>, IDbRecord, IKeyAbstraction
{
  public const string TypeIdColumn = "TypeId";
  private AccessMode typeId;
  public const string MatchColumn = "Match";
  private string match;
  private int id;
  public const string CrossCaseAlertIndexTable = "CrossCaseAlertIndex";
  [NonSerialized]
  internal string UnusedValue;

	public AccessMode TypeId
	{
		get => typeId;
		set => typeId = value;
	}

	public string Match
	{
		get => match;
		set => match = value;
	}

	public CrossCaseAlertIndexRecord InitializeByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
	{
		Id = DataReaderExtensions2.GetInt(reader, "Id");
		// TypeId is read as an integer column and cast back to AccessMode.
		TypeId = (AccessMode)DataReaderExtensions2.GetInt(reader, "TypeId");
		Match = DataReaderExtensions2.GetString(reader, "Match");
		return this;
	}

  public KeyAbstractionType KeyAbstractionType
  {
    get => KeyAbstractionType.CrossCaseAlertIndex;
  }

	public int Id
	{
		get => id;
		set => id = value;
	}

	public string TableName
	{
		get => CrossCaseAlertIndexTable;
	}

	public string SliceCriterion
	{
		// Filter that addresses one row by its key; @Id is bound by the caller.
		get => "Id = @Id";
	}

	public string IdNameQualified
	{
		get => TableName + ".Id";
	}

	public IList<string> GetFieldsToLoad(DbEngine dbEngine)
	{
		// Load columns are the store columns plus Id, giving TypeId, Match, Id.
		return EnumerableExtensions.AppendToArray(GetFieldsToStore(dbEngine), "Id");
	}

	public IList<string> GetFieldsToStore(DbEngine dbEngine)
	{
		return new string[2] { "TypeId", "Match" };
	}

	public IList<object> GetValuesToStore(DbEngine dbEngine)
	{
		// Order must match GetFieldsToStore, so TypeId pairs with "TypeId" and Match with "Match".
		return new object[2] { TypeId, Match };
	}

	internal void Insert(IDatabaseSession session, IDbTransaction transaction)
	{
		session.ModelHelper.InsertEnumerableInTransaction(transaction, new CrossCaseAlertIndexRecord[1] { this });
	}

	internal void InsertItems(IDatabaseSession session, IDbTransaction transaction, ICollection<CrossCaseAlertIndexItem> items)
	{
		// A null or empty collection makes no insert call.
		if (items != null && items.Any())
		{
			foreach (CrossCaseAlertIndexItem item in items)
			{
				item.AlertIndexId = Id;
			}
			session.ModelHelper.InsertEnumerableInTransaction(transaction, items);
		}
	}

	private static SqlRepository Repository
	{
		get => AppServices.GetNetworkFilter().ModelHelper;
	}

	private static SqlExpressionBuilder Sql
	{
		get => AppServices.GetNetworkFilter().SqlExpression;
	}

	public static void DeleteItemsByOriginalItem(int originalItemId, KeyAbstractionType originalItemType)
	{
		// Both columns must match, so id 7 of type 3 deletes only rows with OriginalItemId 7 and
		// OriginalItemTypeId 3.
		DeleteItemsWhere(Sql.And(Sql.Equal("OriginalItemId", originalItemId, null), Sql.Equal("OriginalItemTypeId", (int)originalItemType, null)));
	}

	public static void DeleteItemsByProfile(int profileId)
	{
		DeleteItemsWhereEqual("ProfileId", profileId);
	}

	public static void DeleteItemsByDisk(int diskId)
	{
		DeleteItemsWhereEqual("DiskId", diskId);
	}

	private static void DeleteItemsWhereEqual(string column, int value)
	{
		DeleteItemsWhere(Sql.Equal(column, value, null));
	}

	private static void DeleteItemsWhere(string condition)
	{
		// Rows go from the item table, not from CrossCaseAlertIndex.
		Repository.DeleteWhere("CrossCaseAlertIndexItem", condition);
	}

	public static string GetSelectIdsByTypeQuery(int typeId)
	{
		// Invariant formatting keeps the number text free of locale effects, so 2 yields "...WHERE
		// TypeId=2".
		return "SELECT Id FROM CrossCaseAlertIndex WHERE TypeId=" + TextUtil.ToInvariantString(typeId);
	}
}
