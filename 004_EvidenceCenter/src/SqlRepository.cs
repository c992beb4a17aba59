using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using Fennetor.Core.Logging;
using EvidenceCenter.Base.Db;
using EvidenceCenter.Database;

/// <summary>
/// Presents all basic database operations: inserts, deletes, selects and counts
/// </summary>
public sealed partial class SqlRepository
{
	#region Constructors

	/// <summary>
	/// Initializes the SqlRepository
	/// </summary>
	public SqlRepository(IDatabaseSession database, IBasicLogger logger)
	{
		_database = database;
		_logger = logger;
	}

	#endregion

	#region Private Members

	private readonly IDatabaseSession _database;
	private readonly IBasicLogger _logger;

	private DbEngine Engine
	{
		get { return _database.DbEngine; }
	}

	private SqlExpressionBuilder Builder
	{
		get { return _database.SqlExpression; }
	}

	#endregion

	#region Statements Helpers

	private static string SqlKeyAbstractionListForIds(string tableName, string condition, IReadOnlyList<IKeyAbstraction> keys)
	{
		if (keys == null)
			return null;
		// A null or empty list returns null, so callers skip the delete and no "in ()" clause is
		// ever built.
		if (keys.Count == 0)
			return null;

		// Ids use the invariant culture, so the number text is the same under any locale.
		return condition + " in (" + string.Join(", ", keys.Select(k => k.Id.ToString(CultureInfo.InvariantCulture))) + ")";
	}

	/// <summary>
	/// Deletes the rows matching '[condition] in (Id1, [Id2, ..., IdN])'. Returns 0 if there are no keys
	/// </summary>
	public int DeleteByKeys(string tableName, string condition, IReadOnlyList<IKeyAbstraction> keys)
	{
		string sqlIdList = SqlKeyAbstractionListForIds(tableName, condition, keys);
		return string.IsNullOrEmpty(sqlIdList) ? 0 : DeleteWhere(tableName, sqlIdList);
	}

	/// <summary>
	/// Deletes the rows matching '[condition] in (Id1, [Id2, ..., IdN])'. Returns 0 if there are no keys
	/// </summary>
	public int DeleteByKeysInTransaction(IDbTransaction dbTransaction, string tableName, string condition, IReadOnlyList<IKeyAbstraction> keys)
	{
		string sqlIdList = SqlKeyAbstractionListForIds(tableName, condition, keys);
		return string.IsNullOrEmpty(sqlIdList) ? 0 : DeleteWhere(dbTransaction, tableName, sqlIdList);
	}

	/// <summary>
	/// Deletes row(s) from the specified table
	/// </summary>
	public int DeleteWhere(string tableName, string where)
	{
		// Failures are logged, and 0 is returned as the deleted count.
		return _database.QueryWithTransaction(dbTransaction =>
			ExceptionHelper.SafeLoggedHandler<int>(_logger, () => DeleteWhere(dbTransaction, tableName, where), 0, null, null));
	}

	/// <summary>
	/// Deletes row(s) from the specified table
	/// </summary>
	public int DeleteWhere(IDbTransaction dbTransaction, string tableName, string where)
	{
		int result;

		string query = "delete from " + tableName + " where " + where;
		using (IDbCommand cmd = _database.CreateCommand(query, dbTransaction))
			result = cmd.ExecuteNonQuery();

		return result;
	}

	/// <summary>
	/// DbType is set from the original item before Unwrap. Empty byte arrays, Guid.Empty and null
	/// all become DBNull.
	/// </summary>
	private object GetSqlItemValue(object item, DbParameter param)
	{
		if (item == null)
			return DBNull.Value;

		var bytes = item as byte[];
		if (bytes != null)
		{
			param.DbType = DbType.Binary;
			if (bytes.Length == 0)
				return DBNull.Value;
		}

		if (item is Guid)
		{
			param.DbType = DbType.Guid;
			if (((Guid)item) == Guid.Empty)
				return DBNull.Value;
		}

		item = _database.Unwrap(item);

		if (item is DateTime)
		{
			// DateTimes are clamped to the SQL range. A null result from the clamp is stored as
			// DBNull.
			DateTime? value = SqlExpressionBuilder.ClampToSqlDateTime((DateTime)item);
			if (value == null)
				return DBNull.Value;

			return value.Value;
		}

		return item;
	}

	/// <summary>
	/// Creates a single-field table and inserts the items into it
	/// </summary>
	public void InsertBatch<TItem>(IDbTransaction dbTransaction, string tableName, string fieldName, IEnumerable<TItem> items)
	{
		using (IDbCommand createCommand = _database.QueryFormatter.CreateInsertCommand<TItem>(dbTransaction, tableName, fieldName))
		{
			// A null command from the builder means nothing is created or inserted.
			if (createCommand == null)
				return;

			// SafeLoggedHandler returns true on failure because that is the default passed in. A
			// table that cannot be created ends the batch with nothing inserted.
			bool failed = ExceptionHelper.SafeLoggedHandler<bool>(_logger, () =>
				{
					createCommand.ExecuteNonQuery();
					return false;
				}, true, () => { },
				e => "CreateSingleFieldTempTable: Table " + tableName + " cannot be created. Reason: " + e.Message);
			if (failed)
				return;
		}

		using (IDbCommand insertCommand = _database.QueryFormatter.CreateInsertCommand(dbTransaction, tableName, fieldName))
		{
			if (insertCommand == null)
				return;

			// Every parameter of the insert command gets the same item.
			foreach (TItem item in items)
			{
				foreach (DbParameter param in insertCommand.Parameters)
					param.Value = GetSqlItemValue(item, param);

				bool failed = ExceptionHelper.SafeLoggedHandler<bool>(_logger, () =>
					{
						insertCommand.ExecuteNonQuery();
						return false;
					}, true, () => { },
					e => "InsertValue: Value " + typeof(TItem).Name + " cannot be inserted into table " + tableName + ". Reason: " + e.Message);
				// The first failing item stops the batch. Later items are not inserted, and the
				// earlier ones stay in the transaction.
				if (failed)
					return;
			}
		}
	}

	/// <summary>
	/// Inserts a number of items keeping their ids.
	/// Returns the number of items inserted. If exception happens, -1 is returned
	/// </summary>
	public int InsertCollection(IDbTransaction dbTransaction, IReadOnlyCollection<IDbRecord> items, string tableName)
	{
		var item = items.FirstOrDefault();
		return item == null ? 0 : InsertItems(dbTransaction, items, item, tableName, true);
	}

	/// <summary>
	/// Inserts a number of items.
	/// Returns the number of items inserted. If exception happens, -1 is returned
	/// </summary>
	public int InsertEnumerable(IEnumerable<IDbRecord> items)
	{
		var item = items.FirstOrDefault();
		if (item == null)
			return 0;

		return _database.QueryWithTransaction(dbTransaction =>
			ExceptionHelper.SafeLoggedHandler<int>(_logger,
				() => InsertItems(dbTransaction, items, item, item.TableName, false),
				-1,
				() => { },
				e => "InsertItem: Transaction cannot be started. Elements of type " + item.GetType().Name + " cannot be inserted into table " + item.TableName + ". Reason: " + e.Message));
	}

	/// <summary>
	/// Inserts a number of items.
	/// Returns the number of items inserted. If exception happens, -1 is returned
	/// </summary>
	public int InsertEnumerableInTransaction(IDbTransaction dbTransaction, IEnumerable<IDbRecord> items)
	{
		var item = items.FirstOrDefault();
		return item == null ? 0 : InsertItems(dbTransaction, items, item, item.TableName, false);
	}

	private int InsertItems(IDbTransaction dbTransaction, IEnumerable<IDbRecord> items, IDbRecord item, string tableName, bool isBulkInsert = false)
	{
		try
		{
			int lastId;
			// The first lookup reads the stored key. keyMissing records whether that key exists,
			// and StoreLastId later uses it to choose its statement. A missing key or a value of
			// -1 triggers a second lookup in fallback mode, which builds the max-id query with the
			// opposite flag.
			bool keyMissing = !TryGetMaxId(tableName, dbTransaction, out lastId);
			if (keyMissing || lastId == -1)
				TryGetMaxId(tableName, dbTransaction, out lastId, true);

			try
			{
				// lastId goes in by ref so the finally block sees how far the loop advanced.
				return InsertItems(dbTransaction, items, item, tableName, isBulkInsert, ref lastId);
			}
			finally
			{
				// This runs in finally, so it still runs if an insert throws partway. lastId is
				// passed by ref, so the ids handed out before the failure are stored.
				StoreLastId(dbTransaction, tableName, lastId, keyMissing);
			}
		}
		catch (AccessViolationException)
		{
			throw;
		}
		catch (Exception ex)
		{
			if (ExceptionHelper.IsFatalException(ex))
				throw;
			_logger.LogError("InsertItem: Transaction cannot be started. Elements of type " + item.GetType().Name + " cannot be inserted into table " + tableName + ". Reason: " + ex.Message);
		}
		return -1;
	}

	private int InsertItems(IDbTransaction dbTransaction, IEnumerable<IDbRecord> items, IDbRecord item, string tableName, bool isBulkInsert, ref int lastId)
	{
		using (IDbCommand cmd = _database.QueryFormatter.CreateEntityInsertCommand(Engine, dbTransaction, item, tableName))
		{
			// The Id parameter is added after the entity's own parameters. GetValuesToStore must
			// return one value per non-Id parameter, in parameter order.
			DbParameter idParam = _database.QueryFormatter.MakeParameter("Id", null);
			cmd.Parameters.Add(idParam);

			var result = 0;
			foreach (IDbRecord itemToInsert in items)
			{
				IList<object> values = itemToInsert.GetValuesToStore(Engine);

				int index = 0;
				foreach (DbParameter param in cmd.Parameters)
				{
					// Skipping @Id keeps index aligned with the values list. Without the skip
					// every value after it would shift by one.
					if (param.ParameterName.Equals("@Id", StringComparison.InvariantCultureIgnoreCase))
						continue;

					param.Value = GetSqlItemValue(values[index], param);
					index++;
				}

				// In bulk mode the record keeps its own Id. Otherwise it gets the next sequential
				// id and the record's Id is overwritten. For example, with lastId 10, three
				// records get 11, 12 and 13.
				itemToInsert.Id = isBulkInsert ? itemToInsert.Id : lastId + 1;
				idParam.Value = itemToInsert.Id;
				cmd.ExecuteNonQuery();

				result++;
				// In bulk mode lastId becomes the largest id seen, not the last one. For example,
				// ids 5, 20 and 7 with lastId 10 leave lastId at 20, so later sequential ids
				// cannot collide with 20.
				lastId = isBulkInsert ? Math.Max(lastId, itemToInsert.Id) : itemToInsert.Id;
			}
			return result;
		}
	}

	private void StoreLastId(IDbTransaction dbTransaction, string tableName, int lastId, bool keyMissing)
	{
		string query = _database.QueryFormatter.BuildUniqueKeyStatement(tableName, lastId, !keyMissing);
		using (IDbCommand cmd = _database.CreateCommand(query, dbTransaction))
			cmd.ExecuteNonQuery();
	}

	/// <summary>
	/// Returns the greatest id stored for the item type
	/// </summary>
	public int GetMaxId<T>() where T : IDbRecord, new()
	{
		T item = new T();
		return ScalarInt(item.TableName);
	}

	/// <summary>
	/// Returns the greatest id stored for the table or 0
	/// </summary>
	public int ScalarInt(string tableName)
	{
		int maxId;
		// When no value is found, 0 is returned, not -1.
		if (TryGetMaxId(tableName, null, out maxId))
			return maxId;
		return 0;
	}

	private bool TryGetMaxId(string tableName, IDbTransaction dbTransaction, out int maxId, bool fallback = false)
	{
		string query = _database.QueryFormatter.BuildMaxIdQuery(tableName, !fallback);
		// A null scalar means no stored value. maxId is then 0 and the method returns false.
		object result = _database.ExecuteScalar2(query, dbTransaction);
		if (result == null)
		{
			maxId = 0;
			return false;
		}

		maxId = SqlValueConverter.GetIntValue(result);
		return true;
	}

	#endregion

	#region General Helpers

	/// <summary>
	/// Adds a new record to the table
	/// </summary>
	public void InsertEntity(IDbRecord item)
	{
		QueueInsert(item, item.GetFieldsToStore(Engine), item.GetValuesToStore(Engine));
	}

	/// <summary>
	/// Adds a new record to the table using specified transaction
	/// </summary>
	public void InsertEntityInTransaction(IDbTransaction transaction, IDbRecord item)
	{
		InsertFieldValues(transaction, item, item.GetFieldsToStore(Engine), item.GetValuesToStore(Engine));
	}

	/// <summary>
	/// Performs Insert command in a new transaction. Parameter names are taken from itemTypeNames collection
	/// </summary>
	/// <param name="item"></param>
	/// <param name="itemTypeNames">Collection of column names for insert command</param>
	/// <param name="values">The values</param>
	public void QueueInsert(IDbRecord item, IEnumerable<string> itemTypeNames, IEnumerable<object> values)
	{
		// Errors are logged inside the handler, so the caller sees no exception.
		_database.RunWithTransaction(transaction =>
			ExceptionHelper.SafeLoggedHandler(_logger, () => { InsertFieldValues(transaction, item, itemTypeNames, values); }, null, null, false));
	}

	/// <summary>
	/// Performs Insert command. Parameter names are taken from itemTypeNames collection
	/// </summary>
	/// <param name="transaction">transaction is wrapped to this transaction</param>
	/// <param name="item"></param>
	/// <param name="itemTypeNames">Collection of column names for insert command</param>
	/// <param name="values">The values</param>
	public int InsertFieldValues(IDbTransaction transaction, IDbRecord item, IEnumerable<string> itemTypeNames, IEnumerable<object> values)
	{
		if (item == null)
			return 0;

		using (IDbCommand cmd = _database.QueryFormatter.CreateUpdateCommand(transaction, item, itemTypeNames))
		{
			if (cmd == null)
				return 0;

			int index = 0;
			// Zip stops at the shorter sequence, so extra names or values are ignored. Parameters
			// are filled by position, so their order must match itemTypeNames.
			foreach (Tuple<string, object> pair in itemTypeNames.Zip(values, (name, value) => Tuple.Create(name, value)))
			{
				var parameter = (DbParameter)((IList)cmd.Parameters)[index];
				parameter.Value = GetSqlItemValue(pair.Item2, parameter);
				index++;
			}

			// Execution failures are logged and reported as 0 rows.
			return ExceptionHelper.SafeLoggedHandler<int>(_logger, () => cmd.ExecuteNonQuery(), 0, null, null);
		}
	}

	/// <summary>
	/// Updates the item's table using the fields names and values in 'values' container using 'transaction'
	/// </summary>
	public void UpdateWithValues(IDbTransaction transaction, IDbRecord item, string conditionFormat, Dictionary<string, object> values)
	{
		if (item == null)
			return;

		using (IDbCommand cmd = _database.QueryFormatter.CreateUpdateCommandFromValues(transaction, item, conditionFormat, values))
			ExceptionHelper.SafeLoggedHandler(_logger, () => { cmd?.ExecuteNonQuery(); }, null, null, false);
	}

	#endregion

	#region Select methods

	/// <summary>
	/// Returns the first element matching the criterion
	/// </summary>
	public T FindFirst<T>(string criterion, object criterionArgument = null) where T : IRecordInitializer<T>, IDbRecord, new()
	{
		return GetElement<T>((SortKey)null, criterion, criterionArgument);
	}

	/// <summary>
	/// Reads the first row by the sort key that matches the criterion; default when none matches
	/// </summary>
	public T GetElement<T>(SortKey sortKey, string criterion, object criterionArgument) where T : IRecordInitializer<T>, IDbRecord, new()
	{
		SortKey[] sortKeys = sortKey != null ? new[] { sortKey } : null;
		return GetElements<T>(null, 0, sortKeys, 1, criterion, criterionArgument, null).FirstOrDefault();
	}

	/// <summary>
	/// Reads a page of rows of T's table, each row initialized by the record's own reader
	/// </summary>
	private IReadOnlyList<T> GetElements<T>(string suffix, int from, IList<SortKey> sortKeys, int count, string condition,
		object criterionArgument, IDbConnection connection) where T : IRecordInitializer<T>, IDbRecord, new()
	{
		T item = new T();
		string query = _database.QueryFormatter.BuildSelectStatement(item.TableName, suffix, from, sortKeys, count, condition, item.GetFieldsToLoad(Engine));
		return _database.ReadAll<IReadOnlyList<T>>(query, reader =>
		{
			var items = new List<T>();
			while (reader.Read())
				items.Add(new T().InitializeByReader(Engine, reader, criterionArgument));
			return items;
		}, connection);
	}

	/// <summary>
	/// Gets element by ID. Returns default value if the ID is not positive
	/// </summary>
	public T FindById<T>(int elementId, object criterionArgument = null) where T : IRecordInitializer<T>, IDbRecord, new()
	{
		// Ids of 0 or below are never queried.
		if (elementId <= 0)
			return default(T);
		var item = new T();
		// Every "@Id" in SliceCriterion is replaced textually by the id.
		return FindFirst<T>(item.SliceCriterion.Replace("@Id", elementId.ToString(CultureInfo.InvariantCulture)), criterionArgument);
	}

	/// <summary>
	/// Checks if item exists in DB
	/// </summary>
	public bool ExistsById<T>(int id) where T : IRecordInitializer<T>, IDbRecord, new()
	{
		return ExistsByQuery<T>(Builder.Equal("Id", id, null), null);
	}

	/// <summary>
	/// Checks if item exists in DB
	/// </summary>
	public bool ExistsByQuery<T>(string condition, IDbConnection connection = null)
		where T : IDbRecord, new()
	{
		T item = new T();
		string tableName = item.TableName;
		string fullQuery = _database.QueryFormatter.BuildSelectFrom(tableName, condition, new[] { "Id" }, 1);
		return _database.ReadAll<bool>(fullQuery, reader => reader.Read(), connection);
	}

	/// <summary>
	/// Returns total item count
	/// </summary>
	public int Count<T>()
		where T : IRecordInitializer<T>, IDbRecord, new()
	{
		return CountWithQuery<T>(string.Empty, null);
	}

	/// <summary>
	/// Returns collection of items with specified type and ID range
	/// </summary>
	public IReadOnlyList<T> SelectPage<T>(int from, SortKey sortKey, int count, ValueNode condition, object criterionArgument)
		where T : IRecordInitializer<T>, IDbRecord, new()
	{
		return SelectPageQuery<T>(from, sortKey, count, _database.SqlExpressionEx.Compile(condition), criterionArgument, null);
	}

	/// <summary>
	/// Returns collection of items with specified type and ID range
	/// </summary>
	public IReadOnlyList<T> SelectPageQuery<T>(int from, SortKey sortKey, int count, string condition,
		object criterionArgument, IDbConnection connection = null) where T : IRecordInitializer<T>, IDbRecord, new()
	{
		// A null sort key passes no sort keys at all.
		SortKey[] sortKeys = sortKey != null ? new[] { sortKey } : null;
		return GetElements<T>(null, from, sortKeys, count, condition, criterionArgument, connection);
	}

	/// <summary>
	/// Executes the query and passes every row to the action
	/// </summary>
	public void ReadRows(string query, Action<IDataReader> readRow, IDbConnection connection = null)
	{
		_database.ReadEach(query, reader =>
		{
			while (reader.Read())
				readRow(reader);
		}, connection);
	}

	/// <summary>
	/// Enumerates all items matching the condition page by page
	/// </summary>
	public IEnumerable<T> EnumerateAll<T>(string condition = null, IDbConnection connection = null)
		where T : IRecordInitializer<T>, IDbRecord, new()
	{
		return CreateEnumerable<T>((from, count) => SelectPageQuery<T>(from, null, count, condition, null, connection), 500);
	}

	/// <summary>
	/// Enumerates items matching the condition page by page
	/// </summary>
	public IEnumerable<T> EnumerateByCriteria<T>(SortKey sortKey, string condition, object criterionArgument, IDbConnection connection = null)
		where T : IRecordInitializer<T>, IDbRecord, new()
	{
		return CreateEnumerable<T>((from, count) => SelectPageQuery<T>(from, sortKey, count, condition, criterionArgument, connection), 500);
	}

	/// <summary>
	/// Enumerates items matching the condition page by page
	/// </summary>
	public IEnumerable<T> EnumerateOrdered<T>(SortKey sortKey, ValueNode condition, object criterionArgument)
		where T : IRecordInitializer<T>, IDbRecord, new()
	{
		return CreateEnumerable<T>((from, count) => SelectPage<T>(from, sortKey, count, condition, criterionArgument), 500);
	}

	/// <summary>
	/// Paging stops after the first page that holds fewer than pageSize rows. An exactly full last
	/// page costs one more, empty query. For example, 1000 rows are read as offsets 0 and 500, then
	/// 1000 returns nothing.
	/// </summary>
	private static IEnumerable<T> CreateEnumerable<T>(Func<int, int, IReadOnlyList<T>> nextPage, int pageSize = 500)
	{
		int offset = 0;
		int fetched;
		do
		{
			fetched = 0;
			foreach (T item in nextPage(offset, pageSize))
			{
				fetched++;
				yield return item;
			}
			// The offset grows by the rows actually returned, not by pageSize.
			offset += fetched;
		}
		while (fetched == pageSize);
	}

	/// <summary>
	/// Returns the count of items whose [field]Id equals the value
	/// </summary>
	public int CountByFieldValue<T>(string fieldPrefix, int value)
		where T : IRecordInitializer<T>, IDbRecord, new()
	{
		return CountByFieldValueFiltered<T>(fieldPrefix, value, string.Empty);
	}

	/// <summary>
	/// Returns the count of items whose [field]Id equals the value and which match the filter
	/// </summary>
	public int CountByFieldValueFiltered<T>(string fieldPrefix, int value, string filter)
		where T : IRecordInitializer<T>, IDbRecord, new()
	{
		string condition = Builder.Equal(fieldPrefix + "Id", value, null);
		if (!string.IsNullOrEmpty(filter))
			condition = Builder.And(condition, filter);
		return CountWithQuery<T>(condition, null);
	}

	/// <summary>
	/// Returns the count of items matching the condition
	/// </summary>
	public int CountOrdered<T>(ValueNode condition)
		where T : IRecordInitializer<T>, IDbRecord, new()
	{
		return CountWithQuery<T>(_database.SqlExpressionEx.Compile(condition), null);
	}

	/// <summary>
	/// Returns the count of items matching the condition
	/// </summary>
	public int CountWithQuery<T>(string condition, IDbConnection connection = null)
		where T : IRecordInitializer<T>, IDbRecord, new()
	{
		return SelectIntByColumn<T>(null, condition, connection);
	}

	/// <summary>
	/// Returns the count of rows matching the condition
	/// </summary>
	public int CountWhereQuery<T>(string condition, IDbConnection connection = null)
		where T : IRecordInitializer<T>, IDbRecord, new()
	{
		return SelectIntByCondition<T>(null, condition, connection);
	}

	public int SelectIntByColumn<T>(string column, string condition, IDbConnection connection = null)
		where T : IRecordInitializer<T>, IDbRecord, new()
	{
		T item = new T();
		string query = SqlStatementBuilder.BuildCountSql(_database, column, item.TableName, condition);
		return SqlValueConverter.GetIntValue(_database.ExecuteScalarOn(query, connection));
	}

	public int SelectIntByCondition<T>(string column, string condition, IDbConnection connection = null)
		where T : IRecordInitializer<T>, IDbRecord, new()
	{
		T item = new T();
		string query = SqlStatementBuilder.BuildRowCountSql(_database, column, item.TableName, condition);
		return SqlValueConverter.GetIntValue(_database.ExecuteScalarOn(query, connection));
	}

	private int CountByClause<T>(WhereClause clause, IDbConnection connection)
		where T : IRecordInitializer<T>, IDbRecord, new()
	{
		T item = new T();
		string query;
		IReadOnlyList<DbParameter> parameters;
		if (!SqlStatementBuilder.TryBuildCountQuery(item.TableName, clause, out query, out parameters))
			return 0;

		return SqlValueConverter.GetIntValue(_database.ExecuteWithParametersOn(query, parameters, connection));
	}

	/// <summary>
	/// Returns the count of items placed before (or after) the item with the given key and sort values
	/// </summary>
	public int CountKeyed<T>(string condition, object value, IReadOnlyCollection<string> sortColumns, IKeyAbstraction key,
		bool before, string extraCondition, IDbConnection connection = null) where T : IRecordInitializer<T>, IDbRecord, new()
	{
		return CountKeyedCore<T>(condition, value, sortColumns, key, before, extraCondition, connection);
	}

	/// <summary>
	/// The result is the rows placed strictly before or after the value by the sort columns, plus
	/// the rows tied on the value that have a smaller Id. For example, 4 rows sort before, and 3
	/// ties have an Id below key.Id, giving 7.
	/// </summary>
	private int CountKeyedCore<T>(string condition, object value, IReadOnlyCollection<string> sortColumns, IKeyAbstraction key,
		bool before, string extraCondition, IDbConnection connection = null) where T : IRecordInitializer<T>, IDbRecord, new()
	{
		// Null or empty column names are dropped before the column count is checked.
		List<string> columns = sortColumns.Where(column => !string.IsNullOrEmpty(column)).ToList();
		T item = new T();
		string idName = item.IdNameQualified;

		// With no usable sort columns, position is judged by Id alone: rows whose qualified Id is
		// below value. before is ignored here.
		if (!columns.Any())
		{
			SqlExpressionBuilder builder = Builder;
			string query = QueryHelpers.ResolveOr(_database, extraCondition, builder.And(condition, builder.LessThan(idName, value, null)));
			return CountWithQuery<T>(query, connection);
		}

		WhereClause clause = QueryHelpers.ResolveColumnOr(_database, extraCondition,
			WhereClause.WithText(condition, BuildPositionClause(before, value, columns)));
		int positionCount = CountByClause<T>(clause, connection);

		clause = QueryHelpers.ResolveColumnOr(_database, extraCondition,
			WhereClause.And(WhereClause.WithText(condition, BuildEqualClause(value, columns)), WhereClause.LessThan(_database, idName, key.Id)));
		int equalCount = CountByClause<T>(clause, connection);

		return positionCount + equalCount;
	}

	private WhereClause BuildPositionClause(bool before, object value, IReadOnlyCollection<string> columns)
	{
		if (columns.Count == 1)
		{
			string column = columns.First();
			return before ? WhereClause.LessThan(_database, column, value) : WhereClause.GreaterThan(_database, column, value);
		}

		WhereClause clause = null;
		if (!before)
		{
			// For "after", a row counts if any of its non-null columns is greater than the value.
			foreach (string column in columns)
				clause = WhereClause.Or(clause, WhereClause.And(WhereClause.Not(WhereClause.IsNull(column)), WhereClause.GreaterThan(_database, column, value)));
			return clause;
		}

		// For "before", rows with every sort column null come first. After them come rows where
		// any non-null column is less than the value.
		foreach (string column in columns)
			clause = WhereClause.And(clause, WhereClause.IsNull(column));
		foreach (string column in columns)
			clause = WhereClause.Or(clause, WhereClause.And(WhereClause.Not(WhereClause.IsNull(column)), WhereClause.LessThan(_database, column, value)));
		return clause;
	}

	private WhereClause BuildEqualClause(object value, IReadOnlyCollection<string> columns)
	{
		if (columns.Count == 1)
			return WhereClause.Equal(_database, columns.First(), value);

		WhereClause clause = null;
		// With several columns a tie means any one column equals the value.
		foreach (string column in columns)
			clause = WhereClause.Or(clause, WhereClause.Equal(_database, column, value));
		return clause;
	}

	/// <summary>
	/// Enumerates items matching the condition page by page
	/// </summary>
	public IEnumerable<T> EnumerateByQuery<T>(string condition, object criterionArgument = null, IDbConnection connection = null)
		where T : IRecordInitializer<T>, IDbRecord, new()
	{
		return EnumerateByCriteria<T>(null, condition, criterionArgument, connection);
	}

	/// <summary>
	/// Returns the element with the given ID that matches the condition
	/// </summary>
	public T FindByColumn<T>(int id, string condition)
		where T : IRecordInitializer<T>, IDbRecord, new()
	{
		string criterion = Builder.And(condition, Builder.Equal("Id", id, null));
		return FindFirst<T>(criterion, null);
	}

	/// <summary>
	/// Returns the value of a single field of the element with the given ID
	/// </summary>
	public TResult GetFieldValue<T, TResult>(int id, string fieldName)
		where T : IRecordInitializer<T>, IDbRecord, new()
	{
		T item = new T();
		string query = _database.QueryFormatter.BuildSelectFrom(item.TableName, Builder.Equal("Id", id, null), new[] { fieldName }, -1);
		return _database.ReadAll<TResult>(query, reader =>
		{
			// A missing row is logged and yields default(TResult).
			if (reader != null && reader.Read())
				return DataReaderExtensions2.GetValue<TResult>(reader, fieldName);

			_logger.LogError("Item with Id = {0} is not found", id);
			return default(TResult);
		}, null);
	}

	/// <summary>
	/// Executes a scalar query. Returns 0 for an empty query or an empty result
	/// </summary>
	public long ScalarLong(string query, IDbConnection connection = null)
	{
		// An empty query and a DBNull result both return 0.
		if (string.IsNullOrEmpty(query))
			return 0;

		object result = _database.ExecuteScalarOn(query, connection);
		if (result is DBNull)
			return 0;
		return Convert.ToInt64(result);
	}

	#endregion
}
