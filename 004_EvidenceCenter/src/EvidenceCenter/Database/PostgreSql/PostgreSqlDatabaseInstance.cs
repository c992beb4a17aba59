using System;
using System.Data;
using System.Linq;
using Fennetor.Core.Logging;
using EvidenceCenter.Base.Db;
using Npgsql;
using ProtoBuf;

namespace EvidenceCenter.Database.PostgreSql
{
    /// <summary>
    /// Default shorthand for PostgreSQL
    /// </summary>
    [ProtoContract]
    [ProtoInclude(100, typeof(PostgreSqlMainDatabaseInstance))]
    public abstract class PostgreSqlDatabaseInstance : DatabaseInstance
    {
        /// <summary>
        /// Protobuf tag of the main instance
        /// </summary>
        public const int MainInstanceTag = 100;

        /// <summary>
        /// Max pool size of a connection
        /// </summary>
        public const int MaxPoolSize = 6;

        /// <summary>
        /// Max pool size of a connection in a child process
        /// </summary>
        public const int ChildPoolSize = 3;

        /// <summary>
        /// Chars trimmed from the end of stored strings
        /// </summary>
        private static readonly char[] _translatedNullChars;

        /// <summary>
        /// Command text to create the database
        /// </summary>
        private const string C_DATABASE_CREATE_FORMAT = "create database {0}";

       /// <summary>
       /// Command text to create the extension for count evaluation
       /// </summary>
        private const string C_FUNCTION_ESTIMATE_CREATE_FORMAT = "create or replace function {0}";

        /// <summary>
        /// To create connection
        /// </summary>
        private const string C_NPGSQL_CONNECTION_FORMAST = "Host={0};Port={1};Username={2};Database={3};Pooling={4};Maximum Pool Size={5};Timeout=0;CommandTimeout=0";

        /// <summary>
        /// Check if exist database
        /// </summary>
        private const string C_CHECK_DATABASE_FORMAT = "select count(*) from pg_database where datname=@name";

        private readonly IExtractionOptions _params;

        [NonSerialized]
        internal string transientText;

        protected sealed override string SqlSubFolder
        {
            get
            {
                return string.Empty;
            }
        }

        protected sealed override string HasVersionQuery
        {
            get
            {
                return "select count(*) from pg_catalog.pg_tables where tablename='dbversion'";
            }
        }

        public override DbEngine DbEngine
        {
            get
            {
                return DbEngine.PostgreSql;
            }
        }


        /// <summary>
        /// Empty ctor for serialization
        /// </summary>
        protected PostgreSqlDatabaseInstance()
        {
        }

        /// <summary>
        /// Create new instance with specific connection
        /// </summary>
        /// <param name="params">Connection options</param>
        protected PostgreSqlDatabaseInstance(IExtractionOptions @params)
            : base((IDataSourceContext)@params)
        {
            _params = @params;
            // The constructor reads _params through GetConnectionString, so _params must be
            // assigned before this line.
            var mainDBConnectionString = GetConnectionString(pooling: true);
            // For recursive options no auto-create connection string is passed, so only the pooled
            // main connection string is set up.
            var autoCreateDB = @params.IsRecursive ? null : BuildConnectionString(@params, Name);
            SetUpConnections(autoCreateDB, mainDBConnectionString);
        }

        /// <summary>
        /// Create new IDbCommand
        /// </summary>
        /// <param name="sqlCommandText"></param>
        /// <param name="connection"></param>
        /// <param name="transaction"></param>
        public sealed override IDbCommand CreateCommandFor(string sqlCommandText, IDbConnection connection, IDbTransaction transaction = null)
        {
            // The connection and transaction must be Npgsql types, or the casts throw
            // InvalidCastException. A null transaction stays null.
            return new NpgsqlCommand(sqlCommandText, (NpgsqlConnection)connection, (NpgsqlTransaction)transaction);
        }

        /// <summary>
        /// Convert value
        /// </summary>
        /// <param name="value"></param>
        public sealed override object Unwrap(object value)
        {
            // Each '\0' becomes '\n' first, then any trailing high-surrogate chars (U+D800 to
            // U+DBFF) are trimmed, so a string never ends in an unpaired high surrogate.
            string str = value as string;
            if (str != null)
                return str.Replace('\0', '\n').TrimEnd(_translatedNullChars);
            // Every uint value fits in a long, so all uint values convert.
            if (value is uint)
                return Convert.ToInt64((uint)value);
            if (value is System.Enum) // it's simpler to insert enum as number as it's supported by DB as is
                return Convert.ToInt64(value);
            // Convert.ToInt64 throws OverflowException for ulong values above long.MaxValue.
            if (value is ulong)
                return Convert.ToInt64((ulong)value);
            return value;
        }

        protected sealed override SqlStatementBuilder CreateQueryFormatter()
        {
            return new PostgresSqlDialect(this);
        }

        protected sealed override SqlExpressionBuilder CreateSqlExpression()
        {
            return new PostgresFilterDialect();
        }

        /// <summary>
        /// Open connection
        /// </summary>
        /// <param name="connString">Connection string</param>
        /// <returns>Opened connection</returns>
        protected sealed override IDbConnection OpenConnection(string connString)
        {
            return OpenNpgsqlConnection(connString);
        }

        /// <summary>
        /// Get connection string for this database
        /// </summary>
        /// <param name="pooling">Whether connections are pooled</param>
        /// <returns>Connection string</returns>
        protected sealed override string GetConnectionString(bool pooling)
        {
            return BuildConnectionString(_params, Name, pooling, IsChildProcess);
        }

        protected sealed override void PrepareDatabase(string mappingFiles)
        {
        }

        protected sealed override void ReopenReadOnly(string connString)
        {
            // The connection is never opened. It only names the pool to clear, so later opens with
            // this string start fresh physical connections.
            using (var npgsqlConnection = new NpgsqlConnection(connString))
            {
                NpgsqlConnection.ClearPool(npgsqlConnection);
            }
        }

        protected sealed override bool CheckConnection(string table, string column)
        {
            return true;
        }

        /// <summary>
        /// Get connection to the server's system database
        /// </summary>
        /// <param name="params">Main connection params</param>
        public static NpgsqlConnection OpenAdminConnection(IExtractionOptions @params)
        {
            return OpenNpgsqlConnection(BuildConnectionString(@params, "postgres"));
        }

        public static void EnsureDatabasesExist(IExtractionOptions @params, IBasicLogger logger)
        {
            // One admin connection to "postgres" serves every database in the loop. It is disposed
            // in finally even when a creation throws, and the remaining databases are then
            // skipped.
            NpgsqlConnection conn = OpenAdminConnection(@params);
            try
            {
                // With no excluded paths, nothing is created.
                foreach (var database in @params.ExcludedPaths)
                    AutocreateDB(@params, database, conn);
            }
            finally
            {
                conn?.Dispose();
            }
        }

        internal override DatabaseUpdateStatus GetVersionForGroup(DbGroup dbGroup)
        {
            // Only the Tasks group is reset. If the reset throws, the handler logs it and returns
            // NotPossibleToInit with the current Version.
            if (dbGroup == DbGroup.Tasks)
                return ExceptionHelper.SafeLoggedHandler<DatabaseUpdateStatus>(Logger, ResetTasksDatabase, new DatabaseUpdateStatus(DatabaseUpdateCodes.NotPossibleToInit, Version), null, null);
            return DatabaseUpdateStatus.Default;
        }

        private static string BuildConnectionString(IExtractionOptions @params, string dbName, bool pooling = false, bool isChildProcess = false)
        {
            string poolingText = pooling ? "true" : "false";
            // A child process gets 3 pooled connections and any other process gets 6.
            int poolSize = isChildProcess ? ChildPoolSize : MaxPoolSize;
            // Host, Port and Username come from TempFolder, OutputFolder and FileNamePattern of
            // the options. The timeouts are 0, so neither connecting nor commands time out.
            return string.Format(C_NPGSQL_CONNECTION_FORMAST, @params.TempFolder, @params.OutputFolder, @params.FileNamePattern, dbName, poolingText, poolSize);
        }

        private static void AutocreateDB(IExtractionOptions @params, string dbName, NpgsqlConnection connection)
        {
            using (NpgsqlCommand command = new NpgsqlCommand(C_CHECK_DATABASE_FORMAT, connection))
            {
                command.Parameters.AddWithValue("name", (object)dbName ?? DBNull.Value);
                // Existence is checked first because "create database" fails when the database
                // already exists. A null name is sent as DBNull, so it never matches a row.
                if (Convert.ToInt64(command.ExecuteScalar()) > 0)
                    return;
            }

            // Quoting keeps the name's case and any special characters in the created database
            // name.
            var sql = string.Format(C_DATABASE_CREATE_FORMAT, QuoteIdentifier(dbName));
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
                command.ExecuteNonQuery();

            // Functions belong to one database, so count_estimate is created in the new database
            // through its own connection, not the admin one. It runs EXPLAIN on the query and
            // returns the first "rows=" figure from the plan, which is the planner's estimate and
            // not an exact count. STRICT makes it return null for a null query.
            sql = string.Format(C_FUNCTION_ESTIMATE_CREATE_FORMAT, @"
      count_estimate(query text) RETURNS integer AS $$
      DECLARE
        rec   record;
        rows  integer;
      BEGIN
        FOR rec IN EXECUTE 'EXPLAIN ' || query LOOP
          rows := substring(rec.""QUERY PLAN"" FROM ' rows=([[:digit:]]+)');
          EXIT WHEN rows IS NOT NULL;
        END LOOP;
        RETURN rows;
      END;
      $$ LANGUAGE plpgsql VOLATILE STRICT;");

            using (NpgsqlConnection dbConnection = OpenNpgsqlConnection(BuildConnectionString(@params, dbName)))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, dbConnection))
                command.ExecuteNonQuery();
        }

        private static string QuoteIdentifier(string name)
        {
            // Embedded quotes are doubled and the name is wrapped in quotes, e.g. my"db becomes
            // "my""db". A null name becomes "".
            return "\"" + (name ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }

        private static NpgsqlConnection OpenNpgsqlConnection(string connString)
        {
            NpgsqlConnection connection = new NpgsqlConnection(connString);
            connection.Open();
            return connection;
        }

        static PostgreSqlDatabaseInstance()
        {
            // This range holds 0xDBFF - 0xD800 + 1 = 1024 chars.
            const int NchMin = 0xD800; /* D800 First high surrogate. */
            const int NchMax = 0xDBFF; /* DBFF Last high surrogate. */

            // we're using surrogate chars for translating '\0' chars, supported by PostgreSql
            _translatedNullChars = Enumerable.Range(NchMin, NchMax - NchMin + 1).Select(i => (char)i).ToArray();
        }

        private DatabaseUpdateStatus ResetTasksDatabase()
        {
            // The analysis id is cleared to Guid.Empty before the task status is reset.
            DatabaseHelper.UpdateByAnalysisId((IDatabaseSession)this, Guid.Empty);
            DatabaseHelper.ResetTaskStatus((IDatabaseSession)this);
            return DatabaseUpdateStatus.Default;
        }
    }
}
