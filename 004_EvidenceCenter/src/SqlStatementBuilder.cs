/*
 * Builds SQL text and ADO.NET commands for inserting, updating, counting and paging rows, leaving
 * dialect-specific pieces (column names, parameter objects, value expressions, typed select text)
 * to derived classes through the abstract methods. Every instance method works through the shared
 * session, which creates commands, unwraps values and reports the engine. Insert and update
 * commands attach one parameter per column through BindColumns, BindColumn and MakeParameter
 * before their text is set. Select builders funnel into BuildSelectStatement or straight into
 * ComposeSelect, and both select and count text get their FROM/WHERE part from BuildFromClause.
 * Statements for the unique-key table read or record a table's highest Id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using EvidenceCenter.Database;

/// <summary>Общие функции для разных баз данных.</summary>
public abstract class SqlStatementBuilder
{
    /// <summary>Запрос для получения таблицы. Нужно добавить имя таблицы.</summary>
    public const string SelectPrefix = "SELECT * FROM ";

    /// <summary>
    /// Session shared by every instance method here, used to create commands, unwrap values and
    /// pick the engine for column names.
    /// </summary>
    private readonly IDatabaseSession session;

    private const string IdColumn = "Id";
    private const string MaxIdColumn = "MaxId";

    private const string TableNameColumn = "TName";

    /// <summary>
    /// Alias that BuildFromClause looks for in a WHERE condition; its presence makes the
    /// MetaPropertyValue rows be joined in under this alias.
    /// </summary>
    private const string MetaPropsAlias = "metaProps";

    /// <summary>
    /// Table holding one MaxId row per table name, read by BuildMaxIdQuery and written by
    /// BuildUniqueKeyStatement.
    /// </summary>
    private const string UniqueKeyTable = "fennetor_unique_key";

    /// <summary>Запрос количества строк в таблице.</summary>
    private const string CountFormat =
                "SELECT COUNT(*) FROM {0}";

    /// <summary>Запрос максимального значения поля в таблице.</summary>
    private const string MaxFormat =
                "SELECT MAX({0}) FROM {1}";

    /// <summary>Используется в PostgreSql</summary>
    private const string CountEstimateFormat =
                "SELECT count_estimate('SELECT 1 FROM {0}')";

    /// <summary>Команда вставки значения.</summary>
    private const string InsertFormat =
                "INSERT INTO {0} ({1}) VALUES ({2})";

    /// <summary>Команда обновления значения.</summary>
    private const string UpdateFormat =
                "UPDATE {0} SET {1} WHERE {2}";

    [NonSerialized]
    internal string CachedText;

    protected SqlStatementBuilder(IDatabaseSession session)
    {
        this.session = session;
    }

    /// <summary>
    /// Builds the parameter whose name BindColumn places into the SQL text.
    /// </summary>
    public System.Data.Common.DbParameter MakeParameter(string columnName, object value)
    {
        // The value is unwrapped by the session before any null check, so the check below applies
        // to what Unwrap returns.
        value = ((this.session).Unwrap(value));
        // The name comes from the dialect's column name with dots turned into underscores, so a
        // dialect name of t.Name gives @t_Name.
        string parameterName = ("@" + (this.GetColumnName(columnName).Replace('.', '_')));
        // A null value is stored as DBNull.Value, the form ADO.NET expects for SQL NULL.
        return this.CreateParameter(parameterName, ((object)(value)) ?? ((object)(System.DBNull.Value)));
    }

    /// <summary>
    /// The base version returns the SQL unchanged and ignores tableName; derived classes may
    /// override it.
    /// </summary>
    public virtual string NormalizeSql(string tableName, string sql)
    {
        return sql;
    }

    protected abstract string GetTableName();

    protected abstract string GetColumnName(string columnName);

    /// <summary>
    /// Returns the value expression for a column given its parameter name; BindColumn uses it as
    /// the INSERT value or as the right side of an UPDATE assignment.
    /// </summary>
    protected abstract string BuildAssignment(IDbRecord record, string columnName, string parameterName);

    protected abstract string BuildSelectText(string tableName, string columnName, string columnType);

    protected abstract System.Data.Common.DbParameter CreateParameter(string parameterName, object value);

    /// <summary>
    /// Picks a column type from T and passes it to the dialect's BuildSelectText; callers must
    /// handle a null result for any T other than int or string.
    /// </summary>
    internal IDbCommand CreateInsertCommand<T>(IDbTransaction transaction, string tableName, string columnName)
    {
        string columnType = null;
        if (((typeof(T)) == (typeof(int))))
        {
            columnType = "INT";
        }
        else if (((typeof(T)) == (typeof(string))))
        {
            columnType = this.GetTableName();
        }
        else
        {
            return null;
        }

        string commandText = this.BuildSelectText(tableName, columnName, columnType);
        return session.CreateCommand(commandText, transaction);
    }

    /// <summary>Создание команды добавления значения ( insert into ).</summary>
    internal IDbCommand CreateInsertCommand(IDbTransaction transaction, string tableName, string columnName)
    {
        var command = session.CreateCommand("", transaction);
        // The record is null here, and false makes BindColumn return the bare value expression,
        // not a column = value pair.
        string values = this.BindColumn(command, null, columnName, false);

        command.CommandText = string.Format(SqlStatementBuilder.InsertFormat, tableName, columnName, values);
        return command;
    }

    /// <summary>Создание команды добавления значения ( insert into ).</summary>
    internal IDbCommand CreateEntityInsertCommand(DbEngine engine, IDbTransaction transaction, IDbRecord record, string tableName)
    {
        var command = session.CreateCommand("", transaction);
        var fields = (record.GetFieldsToStore(engine));
        // Id is always the first column, so the column list and the value list both start with it,
        // followed by the record's stored fields in the same order.
        string columns = string.Concat("Id, ", (string.Join(", ", fields)));
        string values = string.Concat("@Id, ", (this.BindColumns(command, record, fields, false)));
        command.CommandText = string.Format(SqlStatementBuilder.InsertFormat, tableName, columns, values);
        return command;
    }

    /// <summary>
    /// Returns source, then the suffix if any, then WHERE and the condition if the condition is not
    /// empty.
    /// </summary>
    private static string BuildFromClause(IDatabaseSession session, string source, string suffix, string condition)
    {
        if (!((string.IsNullOrEmpty(suffix))))
        {
            source = ((string.Concat(source, " ", suffix)));
        }

        if (string.IsNullOrEmpty(condition))
        {
            return source;
        }

        var builder = (new StringBuilder(source));
        // A condition that mentions metaProps needs that alias to exist, so a derived table over
        // MetaPropertyValue is appended after the source with a comma.
        if (((condition.Contains(SqlStatementBuilder.MetaPropsAlias))))
        {
            var idColumn = ColumnNames.PictureIdColumnName(session.DbEngine);
            var metaColumns = (new string[] { idColumn, "PropertyId", "DoubleValue", "IntValue", "StringValue", "DateTimeValue", "BooleanValue", "LongValue" });
            builder.Append(string.Concat(", (SELECT ", (string.Join(", ", metaColumns)), " FROM MetaPropertyValue) as metaProps"));
            // The extra equality ties each metaProps row to the outer row by matching its picture
            // id column with Id, and the session's expression helper ANDs it onto the caller's
            // condition.
            condition = ((session.SqlExpression).And(condition, ((session.SqlExpression).EqualColumns(string.Concat("metaProps.", idColumn), "Id", null))));
        }

        builder.Append(" WHERE ");
        builder.Append(condition);

        return builder.ToString();
    }

    /// <summary>
    /// A null where yields false with empty SQL and an empty parameter list; otherwise the query
    /// and the where clause's parameters are returned.
    /// </summary>
    internal static bool TryBuildCountQuery(string tableName, WhereClause where, out string sql, out System.Collections.Generic.IReadOnlyList<System.Data.Common.DbParameter> parameters)
    {
        if (where == null)
        {
            sql = (string.Empty);
            parameters = (new List<System.Data.Common.DbParameter>());
            return false;
        }

        string query = "SELECT COUNT(*) FROM " + tableName;
        string condition = (where.GetSql());
        // An empty condition leaves a plain COUNT(*) over the whole table.
        if (!((string.IsNullOrEmpty(condition))))
        {
            query = ((query + " WHERE ") + condition);
        }

        sql = query;
        // The parameters are copied into an array so the result does not depend on later changes
        // to the where clause.
        parameters = ((where.GetParameters()).ToArray());
        return true;
    }

    /// <summary>Создание команды подсчета количества полей в таблице.</summary>
    public static string BuildCountSql(IDatabaseSession session, string suffix, string tableName, string where)
    {
        string source = SqlStatementBuilder.BuildFromClause(session, tableName, suffix, where);
        return string.Format(SqlStatementBuilder.CountFormat, source);
    }

    /// <summary>Создание команды подсчета количества полей в таблице.</summary>
    public static string BuildRowCountSql(IDatabaseSession session, string suffix, string tableName, string where)
    {
        // An exact COUNT(*) is used for every other engine and for PostgreSql when there is no
        // condition; only a filtered PostgreSql count goes through count_estimate.
        if (((session.DbEngine) != (DbEngine.PostgreSql)) || ((string.IsNullOrEmpty(where))))
        {
            return SqlStatementBuilder.BuildCountSql(session, suffix, tableName, where);
        }

        // The whole FROM ... WHERE text is embedded inside a quoted string literal passed to
        // count_estimate, so its single quotes are doubled first.
        string source = SqlStatementBuilder.BuildFromClause(session, tableName, suffix, where);
        return string.Format(SqlStatementBuilder.CountEstimateFormat, EscapeLiteral(source));
    }

    /// <summary>Создание команды получения строк из БД.</summary>
    public string BuildSelectQuery(string tableName, int offset, SortKey sortKey, int limit, string where, System.Collections.Generic.IList<string> columns, ColumnNameSet groupBy = null)
    {
        // A single sort key is wrapped in an array; a null key passes null so BuildSelectStatement
        // falls back to its default ordering.
        return this.BuildSelectStatement(tableName, null, offset, ((sortKey) != null ? new SortKey[] { sortKey } : null), limit, where, columns, groupBy);
    }

    /// <summary>Создание команды получения всех строк из БД без параметров</summary>
    public string BuildSelectFrom(string tableName, string where, System.Collections.Generic.IList<string> columns, int limit = -1)
    {
        return this.BuildSelectStatement(tableName, null, 0, null, limit, where, columns, null);
    }

    /// <summary>Создание команды получения строк из БД.</summary>
    public string BuildSelectColumns(string tableName, string where, System.Collections.Generic.IList<string> columns, int limit = -1)
    {
        string columnList = (columns) != null ? (string.Join(", ", columns)) : ("*");
        // Null orderBy and groupBy add nothing, so this select has no ORDER BY and no GROUP BY
        // clause.
        return this.ComposeSelect(tableName, (string)null, 0, limit, where, columnList, (string)null, (string)null);
    }

    /// <summary>Создание команды получения строк из БД.</summary>
    public string BuildPagedSelect(string tableName, int offset, SortKey sortKey, int limit, System.Collections.Generic.IList<string> columns, ColumnNameSet groupBy = null)
    {
        return this.BuildSelectStatement(tableName, null, offset, ((sortKey) != null ? new SortKey[] { sortKey } : null), limit, null, columns, groupBy);
    }

    /// <summary>Создание команды получения строк из БД.</summary>
    public string BuildSelectStatement(string tableName, string suffix, int offset, System.Collections.Generic.IList<SortKey> sortKeys, int limit, string where, System.Collections.Generic.IList<string> columns, ColumnNameSet groupBy = null)
    {
        // Grouping counts as absent when groupBy is null, returns null names, or has no names.
        bool noGrouping = (groupBy) == null || groupBy.GetColumnNames() == null || !System.Linq.Enumerable.Any(groupBy.GetColumnNames());
        string groupByClause = noGrouping ? string.Empty : string.Concat(" GROUP BY ", string.Join(",", groupBy.GetColumnNames()));
        if ((sortKeys) != null)
        {
            // Sort keys that HasNoColumn reports as true are dropped before the emptiness check.
            sortKeys = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Where(sortKeys, v => !v.HasNoColumn()));
        }

        // With no usable sort key the result is still ordered: by Id, or by the first group column
        // when grouping, e.g. grouping by Category, Year gives ORDER BY Category.
        if (!((sortKeys) != null && (System.Linq.Enumerable.Any(sortKeys))))
        {
            if (noGrouping)
            {
                sortKeys = new SortKey[] { new SortKey("Id") };
            }
            else
            {
                sortKeys = new SortKey[] { new SortKey(System.Linq.Enumerable.First(groupBy.GetColumnNames())) };
            }
        }

        string orderBy = string.Concat(" ORDER BY ", string.Join<SortKey>(", ", sortKeys));
        string columnList = (columns) != null ? (string.Join(", ", columns)) : ("*");
        columnList = string.Join(", ", System.Linq.Enumerable.Concat(new string[] { columnList }, System.Linq.Enumerable.Select(System.Linq.Enumerable.OfType<MergedColumn>(sortKeys), v => v.HasNoColumn())));
        return this.ComposeSelect(tableName, suffix, offset, limit, where, columnList, orderBy, groupByClause);
    }

    private string ComposeSelect(string tableName, string suffix, int offset, int limit, string where, string columnList, string orderBy, string groupByClause)
    {
        // A blank table name yields an empty string and no SQL at all.
        if (!((string.IsNullOrWhiteSpace(tableName))))
        {
            StringBuilder builder = (new StringBuilder());
            string source = SqlStatementBuilder.BuildFromClause(this.session, tableName, suffix, where);
            builder.Append(string.Concat("SELECT ", columnList, " FROM ", source));
            builder.Append(groupByClause);
            builder.Append(orderBy);
            // A limit of 0 is raised to 1, so at least one row is requested; a negative limit such
            // as the -1 default adds no LIMIT clause.
            if (((limit) == 0))
            {
                limit = (1);
            }

            if (((limit) > 0))
            {
                builder.Append(string.Format(" LIMIT {0}", limit));
            }

            // OFFSET is written only for positive offsets, so offset 20 with limit 10 ends the
            // text with LIMIT 10 OFFSET 20.
            if (((offset) > 0))
            {
                builder.Append(string.Format(" OFFSET {0}", offset));
            }

            return builder.ToString();
        }

        return string.Empty;
    }

    /// <summary>
    /// With the unique-key table the stored MaxId for the name is read; otherwise the largest Id is
    /// computed, e.g. SELECT MAX(Id) FROM Orders.
    /// </summary>
    internal string BuildMaxIdQuery(string tableName, bool useUniqueKeyTable)
    {
        if (((useUniqueKeyTable)))
        {
            return ("SELECT MaxId FROM fennetor_unique_key WHERE TName='" + EscapeLiteral(tableName) + "'");
        }

        return SqlStatementBuilder.BuildMaxQuery(tableName, "Id");
    }

    private static string BuildMaxQuery(string tableName, string columnName)
    {
        return string.Format(SqlStatementBuilder.MaxFormat, columnName, tableName);
    }

    /// <summary>
    /// exists chooses between creating the table's row and updating it.
    /// </summary>
    internal string BuildUniqueKeyStatement(string tableName, int maxId, bool exists)
    {
        if (!((exists)))
        {
            // For example, table O'Brien with maxId 7 gives INSERT INTO fennetor_unique_key
            // (TName,MaxId) VALUES ('O''Brien',7).
            return string.Format(SqlStatementBuilder.InsertFormat, SqlStatementBuilder.UniqueKeyTable, "TName,MaxId", string.Format("'{0}',{1}", EscapeLiteral(tableName), maxId));
        }

        // For example, table Orders with maxId 12 gives UPDATE fennetor_unique_key SET MaxId=12
        // WHERE TName='Orders'.
        return string.Format(SqlStatementBuilder.UpdateFormat, SqlStatementBuilder.UniqueKeyTable, (string.Format("{0}={1}", "MaxId", maxId)), ("TName='" + EscapeLiteral(tableName) + "'"));
    }

    /// <summary>
    /// Doubles single quotes so a value can sit inside a SQL string literal; null stays null.
    /// </summary>
    private static string EscapeLiteral(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }

    /// <summary>Создание команды обновления значения ( update  set ).</summary>
    internal IDbCommand CreateUpdateCommand<T>(IDbTransaction transaction, T record, IEnumerable<string> columns)
        where T : IDbRecord
    {
        var command = session.CreateCommand("", transaction);
        // The Id is formatted with the invariant culture, so 1234 becomes Id = 1234 regardless of
        // the current culture.
        string condition = "Id = " + record.Id.ToString(System.Globalization.CultureInfo.InvariantCulture);
        // true makes each piece a column = value pair for the SET list, with one parameter added
        // to the command per column.
        string assignments = BindColumns(command, record, columns, true);
        string commandText = string.Format(UpdateFormat, record.TableName, assignments, condition);
        command.CommandText = commandText;
        return command;
    }

    /// <summary>Создание команды обновления значения ( update  set ).</summary>
    internal IDbCommand CreateUpdateCommandFromValues<T>(IDbTransaction transaction, T record, string columnName, Dictionary<string, object> values)
        where T : IDbRecord
    {
        // Every value is unwrapped by the session before JsonSql turns the map into the assignment
        // text.
        values = (values.ToDictionary(pair => pair.Key, new Func<KeyValuePair<string, object>, object>(this.UnwrapValue<T>)));
        string condition = "Id = " + record.Id.ToString(System.Globalization.CultureInfo.InvariantCulture);
        string assignment = JsonSql.MergeJsonbColumn(columnName, values);
        string commandText = string.Format(UpdateFormat, record.TableName, assignment, condition);
        // The command is created from the text alone; no parameters are attached in this method.
        return session.CreateCommand(commandText, transaction);
    }

    /// <summary>Создает строку "поле = поле", или "поле = @влияние" </summary>
    private string BindColumns(IDbCommand command, IDbRecord record, IEnumerable<string> columns, bool withColumnName)
    {
        // Joins the per-column pieces with commas in the order the columns are enumerated.
        return string.Join(", ", System.Linq.Enumerable.Select(columns, column => (this.BindColumn(command, record, column, withColumnName))));
    }

    /// <summary>Создает строку "поле = поле", или "поле = @влияние" </summary>
    private string BindColumn(IDbCommand command, IDbRecord record, string columnName, bool withColumnName)
    {
        // The parameter is made with a null value, so it starts as DBNull unless Unwrap returns
        // something else.
        System.Data.Common.DbParameter parameter = this.MakeParameter(columnName, null);
        // The parameter is added before its name is used in the text, so the command's parameters
        // match the placeholders built from them.
        command.Parameters.Add(parameter);
        string assignment = this.BuildAssignment(record, columnName, parameter.ParameterName);
        if (!((withColumnName)))
        {
            return assignment;
        }

        // For UPDATE the pair reads column = expression, using the column name as passed rather
        // than the dialect's GetColumnName form.
        return columnName + " = " + assignment;
    }

    /// <summary>
    /// Adapts Unwrap to the key/value shape ToDictionary needs; the key is ignored.
    /// </summary>
    private object UnwrapValue<T>(KeyValuePair<string, object> pair)
        where T : IDbRecord
    {
        return session.Unwrap(pair.Value);
    }
}
