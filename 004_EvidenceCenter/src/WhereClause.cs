/*
 * Builds parameterized SQL conditions, clears and resets task and queue tables, keeps a
 * timestamped group row, and supplies SQLite-specific literal formatting. WhereClause values are
 * built by static factories; And and Or wrap each operand in parentheses and merge both parameter
 * lists, and a null operand just yields the other one. DatabaseHelper runs each batch of
 * statements inside a single session transaction. GroupRecord.Save first calls Find, then inserts
 * a new row or rewrites the found one. SqliteFunctionSet registers the UPPER_UTF function the
 * first time the type is used.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using EvidenceCenter.Base.Db;
using EvidenceCenter.Database;

public class WhereClause
{
    public string GetSql() { return sql; }
    public List<DbParameter> GetParameters() { return parameters; }

    readonly string sql;
    readonly List<DbParameter> parameters = new List<DbParameter>();
    /// <summary>
    /// With a null param the clause has no parameters, which IsNull and WithText rely on.
    /// </summary>
    private WhereClause(string sql, DbParameter param = null)
    {
        this.sql = sql;
        if (param != null)
            GetParameters().Add(param);
    }
    /// <summary>
    /// ToList runs a lazy Union from And or Or once, here, so later calls to GetParameters see a
    /// fixed list.
    /// </summary>
    private WhereClause(string sql, IEnumerable<DbParameter> parameters)
    {
        this.sql = sql;
        if (parameters != null)
            this.parameters = parameters.ToList();
    }

    public static WhereClause Equal(IDatabaseSession session, string column, object val)
    {
        // MakeParameter derives the parameter from the column, and its ParameterName is spliced
        // into the SQL, so the value never enters the SQL text.
        var param = session.QueryFormatter.MakeParameter(column, val);
        return new WhereClause($"{column} = {param.ParameterName}", param);
    }

    public static WhereClause Not(WhereClause where)
    {
        return new WhereClause("NOT " + where.GetSql(), where.GetParameters());
    }

    public static WhereClause IsNull(string name)
    {
        return new WhereClause(name + " IS NULL");
    }
    /// <summary>
    /// Empty text returns where unchanged, even if where is null. Otherwise the raw text becomes a
    /// clause with no parameters and is ANDed with where when where is present.
    /// </summary>
    public static WhereClause WithText(string created, WhereClause where)
    {
        if (string.IsNullOrEmpty(created))
            return where;

        var result = new WhereClause(created);
        if (where == null)
            return result;
        return And(result, where);
    }
    public static WhereClause And(WhereClause a, WhereClause b)
    {
        IEnumerable<DbParameter> parameters;
        if (a == null)
            return b;
        if (b == null)
            return a;

        // Union drops any parameter object that both sides share, so a clause ANDed with itself
        // keeps one copy.
        parameters = a.GetParameters().Union(b.GetParameters());
        return new WhereClause("(" + a.GetSql() + ") AND (" + b.GetSql() + ")", parameters);
    }

    public static WhereClause Or(WhereClause a, WhereClause b)
    {
        if (a == null)
            return b;
        if (b == null)
            return a;

        IEnumerable<DbParameter> parameters = a.GetParameters().Union(b.GetParameters());
        return new WhereClause("(" + a.GetSql() + ") OR (" + b.GetSql() + ")", parameters);
    }

    public static WhereClause GreaterThan(IDatabaseSession session, string name, object value)
    {
        var dbParam = session.QueryFormatter.MakeParameter(name, value);
        return new WhereClause($"{name} > {dbParam.ParameterName}", dbParam);
    }

    public static WhereClause LessThan(IDatabaseSession session, string name, object value)
    {
        var dbParam = session.QueryFormatter.MakeParameter(name, value);
        return new WhereClause($"{name} < {dbParam.ParameterName}", dbParam);
    }
}

public static class DatabaseHelper
{
    public static void ResetTaskStatus(IDatabaseSession session)
    {
        var query = "UPDATE TaskManagerItems SET TaskStatus = 3 WHERE TaskStatus = 1";
        var extraQuery = "UPDATE TaskManagerItems SET TaskStatus = 5 WHERE TaskStatus = 0 OR TaskStatus = 6";

        // Both updates share the transaction tx. They touch disjoint status values (1 in the
        // first, 0 or 6 in the second), so their order does not change the outcome.
        session.RunWithTransaction(tx =>
        {
            session.ExecuteScalar2(query, tx);
            session.ExecuteScalar2(extraQuery, tx);
        });
    }

    public static void UpdateByAnalysisId(IDatabaseSession session, Guid evidence)
    {
        var whereId = session.SqlExpression.GreaterThan("Id", 0, null);
        // With Guid.Empty the post-processor delete falls back to Id > 0 and covers every such
        // row. Otherwise it covers only rows with that AnalysisId. The other two queues are always
        // cleared by Id > 0.
        var whereAnalysisId = evidence == Guid.Empty ? whereId : session.SqlExpression.Equal("AnalysisId", evidence, null);
        session.RunWithTransaction(tx =>
        {
            session.ModelHelper.DeleteWhere(tx, "PostProcessorQueue", whereAnalysisId);
            session.ModelHelper.DeleteWhere(tx, "ContactCalculationQueueItem", whereId);
            session.ModelHelper.DeleteWhere(tx, "EntityCalculationQueue", whereId);
        });
    }
}

internal sealed class GroupRecord : IRecordInitializer<GroupRecord>, IDbRecord
{
    const string tableName = "DbGroup";
    const string modificationStampName = "Timestamp";
    readonly EvidenceCenter.Database.DbGroup dbGroup;

    int id;
    long timestamp;

    static long GetTimestamp() { return DateTime.UtcNow.Ticks; }

    public int Id { get { return id; } set { id = value; } }
    public long Timestamp { get { return timestamp; } private set { timestamp = value; } }

    public string TableName => "TimeStamp";
    public string SliceCriterion => "Id = @Id";
    public string IdNameQualified => TableName + ".Id";


    public IList<string> GetFieldsToLoad(DbEngine dbEngine)
    {
        // This yields the two stored fields followed by Id.
        return GetFieldsToStore(dbEngine).Append("Id").ToList();
    }
    public IList<string> GetFieldsToStore(DbEngine dbEngine)
    {
        return new[] { tableName, modificationStampName };
    }
    public IList<object> GetValuesToStore(DbEngine dbEngine) { return new object[] { dbGroup, Timestamp }; }
    /// <summary>
    /// Each new instance is stamped with the current UTC tick count.
    /// </summary>
    public GroupRecord() { Timestamp = GetTimestamp(); }
    private GroupRecord(EvidenceCenter.Database.DbGroup dbGroup) : this() { this.dbGroup = dbGroup; }

    /// <summary>
    /// Only Id and Timestamp are read back here. dbGroup is readonly and stays unset on loaded
    /// records.
    /// </summary>
    public GroupRecord InitializeByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
        Id = DataReaderExtensions2.GetInt(reader, "Id");
        Timestamp = DataReaderExtensions2.GetLong(reader, modificationStampName);
        return this;
    }
    public static GroupRecord Find(IDatabaseSession session, EvidenceCenter.Database.DbGroup dbGroup)
    {
        var whereId = session.SqlExpression.GreaterThan("Id", 0, null);
        // Only PostgreSql adds the group-equality condition. Other engines return the first row
        // with Id > 0.
        if (session.DbEngine == DbEngine.PostgreSql)
        {
            var whereGroup = session.SqlExpression.Equal(tableName, dbGroup, null);
            return session.ModelHelper.FindFirst<GroupRecord>(session.SqlExpression.And(whereId, whereGroup), null);
        }
        else
            return session.ModelHelper.FindFirst<GroupRecord>(whereId, null);
    }

    public static void Save(DatabaseInstance databaseInstance, EvidenceCenter.Database.DbGroup dbGroup, IDbTransaction tx)
    {
        var modelHelper = databaseInstance.ModelHelper;
        var obj = Find(databaseInstance, dbGroup);
        if (obj == null)
        {
            obj = new GroupRecord(dbGroup);
            // A fresh record goes through the insert path, carrying the timestamp set by its
            // constructor.
            modelHelper.InsertEnumerableInTransaction(tx, new[] { obj });
        }
        else
        {
            // For an existing row the timestamp is refreshed first, so the stored value and
            // obj.Timestamp agree.
            obj.Timestamp = GetTimestamp();
            modelHelper.InsertFieldValues(tx, obj, new[] { tableName, modificationStampName }, new object[] { dbGroup, obj.Timestamp });
        }
    }

}

internal sealed class SqliteFunctionSet : SqlExpressionBuilder
{
    /// <summary>
    /// The mode picks where the wildcard goes. Partial matches a suffix ('%ab'), None matches
    /// anywhere ('%ab%') and Full matches a prefix ('ab%'). Wrapping both sides in UPPER_UTF makes
    /// the match case-insensitive.
    /// </summary>
    public override string FormatColumnReference(string a, string part, LoadMode mode)
    {
        switch (mode)
        {
            case LoadMode.Partial:
                return "UPPER_UTF(" + a + ") LIKE UPPER_UTF(" + FormatLiteral("%" + part) + ")";
            case LoadMode.None:
                return "UPPER_UTF(" + a + ") LIKE UPPER_UTF(" + FormatLiteral("%" + part + "%") + ")";
            case LoadMode.Full:
                return "UPPER_UTF(" + a + ") LIKE UPPER_UTF(" + FormatLiteral(part + "%") + ")";
        }
        throw new NotSupportedException();
    }

    protected override string FormatGuid(Guid val)
    {
        // "D" gives 32 hex digits in hyphen-separated groups.
        return val.ToString("D");
    }

    protected override string FormatDateTime(DateTime val)
    {
        // The invariant culture fixes the separators. The F digits drop trailing zeros, so a time
        // on a whole second has no fractional part.
        return val.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", System.Globalization.CultureInfo.InvariantCulture);
    }

    static SqliteFunctionSet()
    {
        // Registration is process-wide, so UPPER_UTF is available to SQLite connections once this
        // type has been initialized.
        SQLiteFunction.RegisterFunction(typeof(UpperUtfFunction));
    }

    [SQLiteFunction(Name = "UPPER_UTF", Arguments = 1, FuncType = FunctionType.Scalar)]
    private class UpperUtfFunction : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            // A non-string or missing argument returns null. LIKE against null is not true, so
            // such rows never match. Strings are uppercased with the current culture.
            return args.FirstOrDefault() is string arg ? arg.ToUpper() : null;
        }
    }
}
