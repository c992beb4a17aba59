/*
 * Maps rows of the SearchItemCount table, each a count for one field value tied to a case id and a
 * search request, and provides static helpers that load, insert and delete these rows. Loading
 * filters by request, the current session id and field, then merges rows that share a DbValue by
 * summing their counts. Stores write six columns, and loads also read Id. All database access goes
 * through the network filter session's repository and expression builder.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Database;

// ReSharper disable once CheckNamespace
public sealed class SearchItem : IRecordInitializer<SearchItem>, IDbRecord {
	// Fields - database
	private int caseId;
	private int searchRequestId;
	private int searchType;
	private string dbField;
	private string dbValue;
	private int count;
	private int id;

	// Properties - database
	public int CaseId { get { return caseId; } set { caseId = value; } }
	public int SearchRequestId { get { return searchRequestId; } set { searchRequestId = value; } }
	public int SearchType { get { return searchType; } set { searchType = value; } }
	public string DbField { get { return dbField; } set { dbField = value; } }
	public string DbValue { get { return dbValue; } set { dbValue = value; } }
	public int Count { get { return count; } set { count = value; } }

	// Constructors
	public SearchItem() { }
	/// <summary>
	/// CaseId comes from the current session; SearchType, Count and Id stay 0.
	/// </summary>
	public SearchItem(string dbField, string dbValue) {
		CaseId = AppServices.CurrentSessionId;
		SearchRequestId = 0;
		DbField = dbField;
		DbValue = dbValue;
	}

	/// <summary>
	/// Fills this instance from the reader's columns by name and returns it; dbEngine and
	/// additionalArg are ignored.
	/// </summary>
	public SearchItem InitializeByReader(DbEngine dbEngine, IDataReader reader, object additionalArg) {
		Id = DataReaderExtensions2.GetInt(reader, "Id");
		CaseId = DataReaderExtensions2.GetInt(reader, "CaseId");
		SearchRequestId = DataReaderExtensions2.GetInt(reader, "SearchRequestId");
		SearchType = DataReaderExtensions2.GetInt(reader, "SearchType");
		DbField = DataReaderExtensions2.GetString(reader, "DbField");
		DbValue = DataReaderExtensions2.GetString(reader, "DbValue");
		Count = DataReaderExtensions2.GetInt(reader, "Count");
		return this;
	}

	public int Id { get { return id; } set { id = value; } }
	public string IdNameQualified { get { return TableName + ".Id"; } }

	/// <summary>
	/// The order must match GetValuesToStore, because fields and values are paired by position; Id
	/// is only appended for loads.
	/// </summary>
	private static readonly string[] StoredFields = { "CaseId", "SearchRequestId", "SearchType", "DbField", "DbValue", "Count" };
	public IList<string> GetFieldsToLoad(DbEngine dbEngine) { return EnumerableExtensions.AppendToArray(StoredFields, "Id"); }
	public IList<string> GetFieldsToStore(DbEngine dbEngine) { return StoredFields; }
	public string TableName { get { return "SearchItemCount"; } }
	public string SliceCriterion { get { return "Id = @Id"; } }
	public IList<object> GetValuesToStore(DbEngine dbEngine) { return new object[]
	{
		CaseId,
		SearchRequestId,
		SearchType,
		DbField,
		DbValue,
		Count
	}; }
	
	// Utility methods
	private static IDatabaseSession GetSession() { return AppServices.GetNetworkFilter(); }
	public static SqlRepository GetDataAccess() { return GetSession().ModelHelper; }
	private static SqlExpressionBuilder GetSqlBuilder() { return GetSession().SqlExpression; }

	// Count-related methods
	public static IEnumerable<SearchItem> FindBySearchRequest(int searchRequestId, string dbField) {
		// The filter is SearchRequestId = searchRequestId AND (CaseId = current session AND
		// DbField = dbField).
		var items = GetDataAccess().EnumerateByQuery<SearchItem>(GetSqlBuilder().And(GetSqlBuilder().Equal("SearchRequestId", searchRequestId, null), GetSqlBuilder().And(GetSqlBuilder().Equal("CaseId", AppServices.CurrentSessionId, null), GetSqlBuilder().Equal("DbField", dbField, null))), null, null);
		var res = new List<SearchItem>();
		// Rows (A,2), (A,3) and (B,1) yield A with Count 5 and B with Count 1. The first row of
		// each group is modified in place and keeps its own Id. No matching rows gives an empty
		// list.
		foreach (var itemGroup in items.GroupBy(x => x.DbValue))
		{
			SearchItem first = null;
			foreach (var item in itemGroup)
			{
				if (first == null)
					first = item;
				else
					first.Count = first.Count + item.Count;
			}
			res.Add(first);
		}
		return res;
	}

	public static void InsertItem(IDbTransaction transaction, int searchRequestId, int searchType, string dbField, string dbValue, int count) {
		SearchItem se = new SearchItem
		{
			CaseId = AppServices.CurrentSessionId,
			SearchRequestId = searchRequestId,
			SearchType = searchType,
			DbField = dbField,
			DbValue = dbValue,
			Count = count
		};
		// Runs inside the caller's transaction, so committing or rolling back is left to the
		// caller.
		GetDataAccess().InsertEnumerableInTransaction(transaction, new IDbRecord[] { se });
	}

	public static void DeleteItems(int caseId, int searchRequestId) {
		// A zero or negative request id returns without touching the table.
		if (searchRequestId <= 0)
			return;

		var dbFilter = GetSqlBuilder().And(
							GetSqlBuilder().Equal("CaseId", caseId, null),
							GetSqlBuilder().Equal("SearchRequestId", searchRequestId, null)
						);
		// The table name must stay equal to TableName.
		GetDataAccess().DeleteWhere("SearchItemCount", dbFilter);
	}
}
