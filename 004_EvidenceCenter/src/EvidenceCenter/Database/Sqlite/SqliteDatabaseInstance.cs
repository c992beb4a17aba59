#if NET47_OR_GREATER || NETSTANDARD2_0
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Threading;
using ProtoBuf;

using Fennetor.Core.Logging;

using EvidenceCenter.Base.Db.Sqlite;

/***
 * Sqlite-specific Database Instance functionality
 **/
namespace EvidenceCenter.Database.Sqlite
{
    [ProtoContract]
    [ProtoInclude(100, typeof(TimelineDatabaseInstance))]
    [ProtoInclude(200, typeof(CarvedDataDatabaseInstance))]
    [ProtoInclude(300, typeof(MailDatabaseInstance))]
    [ProtoInclude(400, typeof(DistributedTasksDatabaseInstance))]
    [ProtoInclude(500, typeof(AggregateDatabaseInstance))]
    [ProtoInclude(700, typeof(SocialGraphDatabaseInstance))]
    [ProtoInclude(800, typeof(MainDatabaseInstance))]
    [ProtoInclude(900, typeof(FsDatabaseInstance))]
    [ProtoInclude(1000, typeof(CrossCaseDatabaseInstance))]
    public abstract class SqliteDatabaseInstance : EvidenceCenter.Base.Db.DatabaseInstance
    {
        #region Fields

        #region Constants
        /// <summary>Sqlite connection string</summary>
        const string CONNECTIONSTRING = "Data Source=\"{0}\";Version=3;New=True;journal mode=WAL;BinaryGUID=False";

        /// <summary>Sqlite connection string (:READ ONLY:)</summary>
        const string CONNECTIONSTRING_RO = "Data Source=\"{0}\";Version=3;New=True;journal mode=WAL;BinaryGUID=False;Read Only=True";

        /// <summary>Sqlite connection string (:READ ONLY:) (Pooling)</summary>
        const string CONNECTIONSTRING_RO_POOLING = CONNECTIONSTRING_RO + ";Pooling=True;Max Pool Size=8";
        #endregion

        /// <summary>Name of the folder which contains this database files on disk</summary>
        [ProtoMember(1, Name = "DbFolder")]
        readonly string dbFolder;

        /// <summary>Connection pool (:May be NULL:)</summary>
        ConnectionPool connectionPool;
        #endregion

        #region Properties
        public override DbGroup DbGroup => DbGroup.None;

        /// <summary>Name of the precompiled database</summary>
        protected virtual string PrecompiledDbName => Name + ".dat";

        /// <summary>SQL command to execute and check... Basically returns non-zero value if the database has been initialized</summary>
        protected sealed override string HasVersionQuery => "SELECT count(*) FROM sqlite_master WHERE type='table' AND name='DbVersion'";

        /// <summary>Full path to the database file</summary>
        string DbFilePath => Path.Combine(dbFolder, Name);

        /// <summary>Database engine for this instance</summary>
        public sealed override DbEngine DbEngine => DbEngine.Sqlite;

        #endregion

        #region Constructors
        protected SqliteDatabaseInstance() { }

        protected SqliteDatabaseInstance(IReadOnlySource cfg) : base(cfg)
        {
            dbFolder = cfg.Name;

            // Initialize connection strings
            InitializeConnections(Name, cfg);
        }

        protected SqliteDatabaseInstance(string name, IReadOnlySource cfg) : base(cfg)
        {
            dbFolder = cfg.Name;

            // Initialize connection strings
            InitializeConnections(name, cfg);
        }

        private void InitializeConnections(string name, IReadOnlySource cfg)
        {
            var readOnly = cfg.IsReadOnly;
            var initialFilePath = PrepareInitialFile(name, cfg, readOnly);

            var readOnlyConnectionString = BuildConnectionString(initialFilePath, true);

            // No writable connection for read-only sources
            var connectionString = readOnly ? null : CreateConnectionString(initialFilePath);

            base.SetUpConnections(connectionString, readOnlyConnectionString);

            connectionPool = new ConnectionPool(readOnlyConnectionString, Logger);
        }
        #endregion

        #region Public Methods

        #region CreateCommandFor
        /// <summary>
        /// Create and return the SQL command for the given connection
        /// </summary>
        public sealed override IDbCommand CreateCommandFor(string sqlQuery, IDbConnection con, IDbTransaction tx = null)
        {
            if (con is PooledConnection pooled) con = pooled.Inner();
            return new SQLiteCommand(sqlQuery, (SQLiteConnection)con, (SQLiteTransaction)tx);
        }
        #endregion

        #region Unwrap
        public sealed override object Unwrap(object parameter)
        {
            return parameter;
        }
        #endregion

        #region CreateQueryFormatter
        protected sealed override SqlStatementBuilder CreateQueryFormatter()
        {
            return new SqliteDialect(this);
        }

        protected sealed override SqlExpressionBuilder CreateSqlExpression()
        {
            return new SqliteFunctionSet();
        }
        #endregion

        #region OpenConnection
        protected sealed override IDbConnection OpenConnection(string connectionString)
        {
            if (connectionString.IndexOf("Pooling", StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                return connectionPool?.GetConnection();
            }

            var conn = new SQLiteConnection(connectionString);
            conn.Open();
            return conn;
        }
        #endregion

        #region GetConnectionString
        /// <summary>
        /// Returns the read-only connection string of the database file
        /// </summary>
        protected sealed override string GetConnectionString(bool pooling)
        {
            return BuildConnectionString(DbFilePath, pooling);
        }
        #endregion

        #region PrepareDatabase
        protected sealed override void PrepareDatabase(string connectionString)
        {
            connectionPool = new ConnectionPool(connectionString, Logger);
        }
        #endregion

        #region ReopenReadOnly
        protected sealed override void ReopenReadOnly(string file)
        {
            Interlocked.Exchange(ref connectionPool, null)?.Dispose();
        }
        #endregion

        #region CheckConnection
        /// <summary>
        /// Copies the database files (with WAL and SHM) into the given folder
        /// </summary>
        protected override bool CheckConnection(string targetFolder, string connectionString)
        {
            using (var conn = OpenConnection(connectionString))
            {
                if (conn == null) return false;

                var sourcePath = DbFilePath;
                RunLocked(() =>
                {
                    var targetFile = Path.Combine(targetFolder, Name);
                    File.Copy(sourcePath, targetFile, true);

                    var wal = sourcePath + "-wal";
                    var shm = sourcePath + "-shm";

                    if (File.Exists(wal))
                        File.Copy(wal, targetFile + "-wal", true);

                    if (File.Exists(shm))
                        File.Copy(shm, targetFile + "-shm", true);
                });

                return true;
            }
        }
        #endregion

        #endregion

        #region Helper Methods
        /// <summary>
        /// Returns the path to the database file. Copy of the precompiled database will happen automatically if needed
        /// </summary>
        string PrepareInitialFile(string name, IReadOnlySource cfg, bool readOnly)
        {
            var dbPath = cfg.Name;
            var logger = cfg.Logger;

            if (!readOnly)
                dbPath = IoHelper.EnsureExistence(dbPath);

            var file = Path.Combine(dbPath, name);

            if (File.Exists(file))
            {
                logger.Trace("Using '{0}' DB file", file);
                return file;
            }

            if (readOnly || !CopyPrecompiledDb(file, logger))
                logger.Trace("Predefined database is not created");

            return file;
        }

        /// <summary>
        /// Copies the precompiled DB to the given file
        /// </summary>
        bool CopyPrecompiledDb(string file, IBasicLogger logger)
        {
            // Is precompiled DB present?
            var precompPath = GetScriptPath(PrecompiledDbName);

            if (File.Exists(precompPath))
            {
                return ExceptionHelper.SafeLoggedHandler(logger, () =>
                {
                    File.Copy(precompPath, file, true);
                    return true;

                }, false, _ => true, null);
            }

            logger.Trace("Precompiled DB '{0}' not found", precompPath);
            return false;
        }

        public static string BuildConnectionString(string file, bool pooling = false)
        {
            var connectionString = pooling ?
                                   CONNECTIONSTRING_RO_POOLING : CONNECTIONSTRING_RO;

            return SetUpConnections(connectionString, file);
        }

        public static new string SetUpConnections(string connectionString, string file)
        {
            return string.Format(connectionString, EscapeSpecialChars(FixUncPath(file)));
        }

        protected static string CreateConnectionString(string dbFilePath)
        {
            return SetUpConnections(CONNECTIONSTRING, dbFilePath);
        }

        // Escape bad character (ConnectionString)
        private static string EscapeSpecialChars(string file)
        {
            return file.Replace(@"\;", @"\\;");
        }

        /// <summary>UNC paths in ConnectionString should start with \\?\UNC\ prefix, but .NET seems to resolve only paths with \\ prefix</summary>
        private static string FixUncPath(string file)
        {
            if (string.IsNullOrEmpty(file)) return file;

            return file.StartsWith(@"\\") ? @"\\" + file : file;
        }
        #endregion
    }
}
#endif
