/*
 * Abstract base for the database backends (the two ProtoInclude subtypes) that keeps the
 * connection strings, builds the query helpers and sends every execution through one DbSession. A
 * subclass constructor takes the logger and script root from the settings, then calls
 * SetUpConnections. That call creates the expression and statement builders, the repository, the
 * write connection, the schema upgrader and the session, in that order. The four ProtoMember
 * fields let a second process rebuild the instance: Merge recreates the logger, calls
 * SetUpConnections with the serialized strings, then PrepareDatabase. Dispose tears down the
 * session and write connection, then lets the subclass reopen read-only access.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using Fennetor.Core.Logging;
using EvidenceCenter.Database;
using EvidenceCenter.Database.PostgreSql;
using EvidenceCenter.Database.Sqlite;
using ProtoBuf;

namespace EvidenceCenter.Base.Db
{
    /// <summary>
    /// Корневой класс для реализаций СУБД, содержит основные высокоуровневые сервисы
    /// </summary>
    [ProtoContract]
    [ProtoInclude(100, typeof(SqliteDatabaseInstance))]
    [ProtoInclude(200, typeof(PostgreSqlDatabaseInstance))]
    public abstract class DatabaseInstance : DatabaseInstanceProtoBase
    {
        /// <summary>
        /// Root folder for GetScriptPath, taken from the settings' Description; it is not a
        /// ProtoMember, so an instance rebuilt by protobuf has no value here.
        /// </summary>
        private readonly string deserializationPath;

        private bool isInit;

        private bool isChildProcess;

        /// <summary>
        /// Write connection
        /// </summary>
        private IDbConnection writeConnection;

        /// <summary>
        /// Created in SetUpConnections; Version, IsExportable, GetQueryBuilder and CreateQuery
        /// dereference it, so SetUpConnections must run before any of them.
        /// </summary>
        private DatabaseUpgrader queryUtility;
        private SqlRepository modelHelper;
        private SqlStatementBuilder queryFormatter;
        private SqlExpressionBuilder sqlExpression;
        private QueryFactory sqlExpressionEx;
        /// <summary>
        /// Session that every transaction, scalar and reader call is forwarded to; CloseConnections
        /// disposes it and sets it to null.
        /// </summary>
        private DbSession dbTransaction;
        /// <summary>
        /// For serialization
        /// </summary>
        [ProtoMember(1, Name = "DbLockMutexName")]
        private string dbLockMutexName;
        /// <summary>
        /// For serialization
        /// </summary>
        [ProtoMember(2, Name = "LoggerPath")]
        private string loggerPath;
        /// <summary>
        /// For serialization
        /// </summary>
        [ProtoMember(3, Name = "ReadOnlyConnectionString")]
        private string readOnlyConnectionString;
        /// <summary>
        /// For serialization
        /// </summary>
        [ProtoMember(4, Name = "WriteConnectionString")]
        private string writeConnectionString;

        /// <summary>
        /// Assigned only through the Logger setter so that loggerPath stays in step with it.
        /// </summary>
        private IBasicLogger logger;

        /// <exclude />
        [NonSerialized]
        internal string cachedTag;

        /// <exclude />
        public sealed override bool IsExportable => !queryUtility.IsReady();

        /// <summary>
        /// Набор скриптов для создания короз
        /// </summary>
        public abstract UpgradeScript[] DbCreationScripts { get; }

        /// <summary>
        /// Проверка создания базы данных
        /// </summary>
        protected bool IsInitialized => dbTransaction.Connected && !string.IsNullOrEmpty(readOnlyConnectionString);

        /// <summary>
        /// Версия базы данных
        /// </summary>
        protected SchemaVersion Version => queryUtility.ReadVersion(HasVersionQuery);

        /// <summary>
        /// Хелпер для получения информации о моделях
        /// </summary>
        public sealed override SqlRepository ModelHelper => modelHelper;
        /// <summary>
        /// Запросы к базе
        /// </summary>
        public sealed override SqlStatementBuilder QueryFormatter => queryFormatter;
        /// <summary>
        /// Синаксический анализ выражений запросов
        /// </summary>
        public sealed override SqlExpressionBuilder SqlExpression => sqlExpression;
        /// <summary>
        /// Expresion parser with subsequent support of joins
        /// </summary>
        public sealed override QueryFactory SqlExpressionEx => sqlExpressionEx;

        /// <summary>
        /// True only after Merge has rebuilt this instance from its serialized state.
        /// </summary>
        protected bool IsChildProcess
        {
            get => isChildProcess;
            private set => isChildProcess = value;
        }

        /// <summary>
        /// Запрос для проверки версии базы
        /// </summary>
        protected abstract string HasVersionQuery { get; }
        /// <summary>
        /// Подпапка sql относительно корня для разделения путей на разные СУБД
        /// </summary>
        protected abstract string SqlSubFolder { get; }

        protected abstract SqlStatementBuilder CreateQueryFormatter();

        protected abstract SqlExpressionBuilder CreateSqlExpression();

        /// <summary>
        /// OpenConnection(false) asks for a fresh write string here each time rather than reusing
        /// the stored writeConnectionString.
        /// </summary>
        protected abstract string GetConnectionString(bool readOnly);

        protected abstract IDbConnection OpenConnection(string connectionString);

        /// <summary>
        /// Called by Merge only after SetUpConnections, so helpers and the session already exist.
        /// </summary>
        protected abstract void PrepareDatabase(string connectionString);

        /// <summary>
        /// Called as the last step of CloseConnections, after the session and write connection are
        /// gone.
        /// </summary>
        protected abstract void ReopenReadOnly(string connectionString);

        /// <summary>
        /// Backs Exists, which passes the caller's path with the stored read-only string.
        /// </summary>
        protected abstract bool CheckConnection(string path, string connectionString);

        internal IBasicLogger Logger
        {
            get => logger;
            private set
            {
                // The setter reads LogFile at once, so a null logger throws here.
                logger = value;
                // Serialized so that Merge can open a logger on the same file in the rebuilding
                // process.
                loggerPath = logger.LogFile;
            }
        }

        /// <exclude />
        protected DatabaseInstance()
            : base()
        {
        }

        /// <summary>
        /// Создание базы данных
        /// </summary>
        protected DatabaseInstance(IDataSourceContext settings)
        {
            Logger = settings.Logger;
            // Description becomes the first segment of every path built by GetScriptPath.
            deserializationPath = settings.Description;
        }

        /// <exclude />
        public sealed override void Merge(IDatabaseSession deserializedDb = null)
        {
            IsChildProcess = true;
            // With no stored log path the logger is not recreated and keeps whatever value the
            // rebuilt instance already has.
            if (!string.IsNullOrEmpty(loggerPath))
            {
                Logger = new BasicLogger(loggerPath, false);
            }

            // Reuses both deserialized strings; helpers and the session must exist before
            // PrepareDatabase runs on the read-only string.
            SetUpConnections(writeConnectionString, readOnlyConnectionString);
            PrepareDatabase(readOnlyConnectionString);
        }

        /// <summary>
        /// Инициализация с разделением подключения на чтение и запись
        /// </summary>
        /// <param name="writeConnectionString">Write connection string</param>
        /// <param name="roConnectionString">Read-only connection string</param>
        protected void SetUpConnections(string writeConnectionString, string roConnectionString)
        {
            isInit = true;
            this.writeConnectionString = writeConnectionString;
            this.readOnlyConnectionString = roConnectionString;
            // The builders are created before QueryFactory and SqlRepository, which are handed
            // this instance.
            sqlExpression = CreateSqlExpression();
            queryFormatter = CreateQueryFormatter();
            sqlExpressionEx = new QueryFactory(this);
            modelHelper = new SqlRepository(this, Logger);
            // With an empty write string no write connection is opened; null goes to DbSession and
            // CreateQuery later throws.
            if (!string.IsNullOrEmpty(writeConnectionString))
            {
                writeConnection = OpenConnection(writeConnectionString);
            }

            queryUtility = new DatabaseUpgrader(this, Logger);
            // DbSession gets the current mutex name (null on first setup, the deserialized value
            // after Merge). The field is then overwritten with the session's ConnectionString so
            // that a later serialization carries it.
            dbTransaction = new DbSession(this, writeConnection, dbLockMutexName, Logger);
            dbLockMutexName = dbTransaction.ConnectionString;
        }

        /// <exclude />
        public sealed override IDbCommand CreateCommand(string command, IDbTransaction transaction)
        {
            // The command is bound to the transaction's own connection, so transaction must not be
            // null.
            return CreateCommandFor(command, transaction.Connection, transaction);
        }

        /// <exclude />
        public sealed override IDbConnection OpenConnection(bool isReadOnly = true)
        {
            // true uses the stored read-only string; false goes through
            // GetConnectionString(false).
            return OpenConnection(isReadOnly ? readOnlyConnectionString : GetConnectionString(false));
        }

        /// <exclude />
        public sealed override SignalingAction ScheduleAction(Action onLockAcquirementFailed)
        {
            // Uses this instance's DbGroup; QueueActionInGroup below is the same call with a
            // caller-chosen group.
            return dbTransaction.Dispatch(onLockAcquirementFailed, DbGroup);
        }

        internal SignalingAction QueueActionInGroup(Action onLockAcquirementFailed, DbGroup group)
        {
            return dbTransaction.Dispatch(onLockAcquirementFailed, group);
        }

        /// <exclude />
        public sealed override void RunWithTransaction(Action<IDbTransaction> transaction)
        {
            // Callbacks that take an IDbTransaction go to GetDataWithTransaction, and
            // parameterless ones go to MakeDataWithTransaction. Public members use DbGroup, while
            // the internal overloads take the group from the caller.
            dbTransaction.GetDataWithTransaction(transaction, DbGroup);
        }

        /// <summary>
        /// Write transaction with group
        /// </summary>
        internal void RunInGroup(Action<IDbTransaction> transaction, DbGroup group)
        {
            dbTransaction.GetDataWithTransaction(transaction, group);
        }

        /// <exclude />
        public sealed override T QueryWithTransaction<T>(Func<IDbTransaction, T> transaction)
        {
            return dbTransaction.GetDataWithTransaction(transaction, DbGroup);
        }

        /// <summary>
        /// Write transaction with custom group type
        /// </summary>
        internal T ExecuteInGroup<T>(Func<IDbTransaction, T> transaction, DbGroup specificGroup)
        {
            return dbTransaction.GetDataWithTransaction(transaction, specificGroup);
        }

        /// <exclude />
        public sealed override void RunInTransaction(Action action)
        {
            dbTransaction.MakeDataWithTransaction(action, DbGroup);
        }

        /// <summary>
        /// Execute DDL action with specific group type
        /// </summary>
        internal void RunInGroup(Action action, DbGroup specificGroup)
        {
            dbTransaction.MakeDataWithTransaction(action, specificGroup);
        }

        /// <exclude />
        public sealed override T Execute<T>(Func<T> action)
        {
            return dbTransaction.MakeDataWithTransaction(action, DbGroup);
        }

        /// <summary>
        /// Execute DDL action with specific group type
        /// </summary>
        internal T ExecuteInGroup<T>(Func<T> action, DbGroup specificGroup)
        {
            return dbTransaction.MakeDataWithTransaction<T>(action, specificGroup);
        }

        /// <exclude />
        public sealed override object ExecuteScalar2(string command, IDbTransaction transaction = null)
        {
            // All four scalar members forward unchanged; transaction defaults to null and the
            // session decides which connection that means.
            return dbTransaction.ExecuteScalar(command, transaction);
        }

        /// <exclude />
        public sealed override object ExecuteScalarOn(string command, IDbConnection connection)
        {
            return dbTransaction.ExecuteScalar(command, connection);
        }

        /// <exclude />
        public sealed override object ExecuteWithParametersOn(string command, IReadOnlyList<DbParameter> parameters, IDbConnection connection)
        {
            return dbTransaction.ExecuteScalar(command, parameters, connection);
        }

        /// <exclude />
        public sealed override object ExecuteWithParameters(string command, IReadOnlyList<DbParameter> parameters, IDbTransaction transaction = null)
        {
            return dbTransaction.ExecuteScalar(command, parameters, transaction);
        }

        /// <exclude />
        public sealed override T ReadAll<T>(string command, Func<IDataReader, T> handler, IDbConnection connection = null)
        {
            // ReadAll and ReadEach both call RunWithReader; the connection argument is optional
            // and defaults to null.
            return dbTransaction.RunWithReader(command, handler, connection);
        }

        /// <exclude />
        public sealed override void ReadEach(string command, Action<IDataReader> handler, IDbConnection connection = null)
        {
            dbTransaction.RunWithReader(command, handler, connection);
        }

        /// <exclude />
        public sealed override long Size()
        {
            // Reports the Timestamp of the group record for DbGroup; when no record is found the
            // null propagates and 0 is returned.
            return GroupRecord.Find(this, DbGroup)?.Timestamp ?? 0L;
        }

        /// <exclude />
        public sealed override bool Exists(string path)
        {
            return CheckConnection(path, readOnlyConnectionString);
        }

        /// <exclude />
        public sealed override DatabaseUpdateStatus GetQueryBuilder()
        {
            return queryUtility.CheckVersion(HasVersionQuery);
        }

        /// <exclude />
        public sealed override DatabaseUpdateStatus CreateQuery()
        {
            // Null when SetUpConnections had an empty write string or Dispose has already run;
            // upgrading needs the write connection.
            if (writeConnection == null)
            {
                throw new AggregateException("Write connection is not initialized for " + Name);
            }
            return queryUtility.UpgradeSchema(writeConnection, HasVersionQuery);
        }

        /// <exclude />
        public override DatabaseUpdateStatus BeginTransaction()
        {
            // Virtual default that reports DatabaseUpdateStatus.Default; subclasses may override
            // it.
            return DatabaseUpdateStatus.Default;
        }

        /// <exclude />
        internal virtual DatabaseUpdateStatus GetVersionForGroup(DbGroup dbGroup)
        {
            // Per-group counterpart of the default above, also returning Default unless
            // overridden.
            return DatabaseUpdateStatus.Default;
        }

        /// <exclude />
        public sealed override void Dispose()
        {
            // CloseConnections runs through ExceptionHelper.SafeLoggedHandler with the logger.
            // Afterwards dbTransaction is null, so the members that delegate to it must not be
            // called.
            ExceptionHelper.SafeLoggedHandler(Logger, CloseConnections, null, null, false);
        }

        internal string GetScriptPath(string fileName)
        {
            // For example, a root of "data", a SqlSubFolder of "sqlite" and "create.sql" give
            // "data/sqlite/create.sql", using the platform's separator.
            return Path.Combine(deserializationPath, SqlSubFolder, fileName);
        }

        protected void RunLocked(Action action)
        {
            // Queues the action on the session under this instance's DbGroup instead of running it
            // at once.
            dbTransaction.Enqueue(action, DbGroup);
        }

        private void CloseConnections()
        {
            // The null checks and the resets below let CloseConnections run twice; the second call
            // skips both disposals.
            if (dbTransaction != null)
            {
                dbTransaction.Dispose();
            }
            dbTransaction = null;

            if (writeConnection != null)
            {
                writeConnection.Dispose();
            }
            writeConnection = null;

            // Runs even when the write side was never opened, handing read-only handling to the
            // subclass with the stored string.
            ReopenReadOnly(readOnlyConnectionString);
        }
    }
}
