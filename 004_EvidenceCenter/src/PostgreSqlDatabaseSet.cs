/*
 * Describes two database back ends to the rest of the program, each exposing a name, a model
 * folder from Configuration, a logger and a lazily built Sessions() sequence. The PostgreSQL set
 * works out a port at construction, from the project's pid file or else a free port, plus a
 * database name, and derives grouped wrappers from one main instance. The SQLite set yields a
 * single instance opened or created for its named database.
 */
using System.Collections.Generic;
using System.Linq;
using Fennetor.Core.Logging;
using Fennetor.IO;
using Fennetor.IO.Network;
using EvidenceCenter.Base;
using EvidenceCenter.Database;
using EvidenceCenter.Database.PostgreSql;
using EvidenceCenter.Database.Sqlite;

public sealed class PostgreSqlDatabaseSet : IExtractionOptions, IDataSourceContext
{
    private readonly string _connectionString;

    private readonly string _dataDirectory;

    private readonly string _database;

    private readonly bool _useHash;

    private readonly IBasicLogger _logger;

    /// <summary>
    /// OutputFolder carries the port string chosen by ExtractServerNameFromProject, and Password
    /// carries the name from ExtractDatabaseNameFromProject.
    /// </summary>
    public string OutputFolder => _connectionString;

    public string Name => _dataDirectory;

    public string Password => _database;

    public string TempFolder => ProfileHolder.DecodeString("", 14);

    public string FileNamePattern => ProfileHolder.DecodeString("", 16);

    public string Culture => ProfileHolder.DecodeString("", 2);

    public string Description => Configuration.GetDbModelFolder(DbEngine.PostgreSql);

    public bool IsRecursive => _useHash;

    public IBasicLogger Logger => _logger;

    public IEnumerable<string> ExcludedPaths => new string[1] { ProfileHolder.DecodeString("", 2) };

    public IEnumerable<IDatabaseSession> Sessions()
    {
        {
            // Each enumeration builds a fresh main instance; it is yielded first, then six
            // wrappers share it, one per group, so a consumer that stops early never sees the
            // later groups.
            PostgreSqlDatabaseInstance mainDbInstance = new PostgreSqlMainDatabaseInstance(this);
            yield return mainDbInstance;
            yield return new DatabaseInstanceWrapper(mainDbInstance, DbGroup.Aggregate);
            yield return new DatabaseInstanceWrapper(mainDbInstance, DbGroup.Carved);
            yield return new DatabaseInstanceWrapper(mainDbInstance, DbGroup.Mail);
            yield return new DatabaseInstanceWrapper(mainDbInstance, DbGroup.Social);
            yield return new DatabaseInstanceWrapper(mainDbInstance, DbGroup.Tasks);
            yield return new DatabaseInstanceWrapper(mainDbInstance, DbGroup.Timeline);
        }
    }

    public PostgreSqlDatabaseSet(IBasicLogger logger, string project)
        : this(logger, project, ExtractServerNameFromProject(project), ExtractDatabaseNameFromProject(project), false)
    {
    }

    private PostgreSqlDatabaseSet(IBasicLogger logger, string project, string connectionString, string databaseName, bool useHash)
    {
        _logger = logger;
        _dataDirectory = PostgresServer.DataDirectory(project);
        _useHash = useHash;
        _connectionString = connectionString;
        _database = databaseName;
    }

    public IExtractionOptions WithRecursion(bool useHash)
    {
        // Returns a new set instead of changing this one; Name goes in as the project argument, so
        // the data directory is recomputed from it while port and database name are reused.
        return new PostgreSqlDatabaseSet(Logger, Name, _connectionString, _database, useHash);
    }

    private static string ExtractServerNameFromProject(string project)
    {
        string port = null;
        string pidFilePath = PostgresServer.PidFilePath(project);
        if (File.Exists(pidFilePath))
        {
            // Skip(3).FirstOrDefault() takes the fourth line of the pid file; a file with three or
            // fewer lines gives null, which falls through to a free port.
            port = File.ReadAllLines(pidFilePath).Skip(3).FirstOrDefault();
        }
        if (port != null)
        {
            return port;
        }
        return TextUtil.ToInvariantString(ServerUtils.GetAvailablePort());
    }

    private static string ExtractDatabaseNameFromProject(string project)
    {
        return FileUtils.BuildUniqueFileName(ProfileHolder.DecodeString("", 12), Path.Combine(project, ProfileHolder.DecodeString("", 12)));
    }
}

public class SqliteDatabaseSet : IReadOnlySource, IDataSourceContext
{
    private readonly string _databaseName;

    private readonly IBasicLogger _logger;

    public bool IsReadOnly => false;

    public string Description => Configuration.GetDbModelFolder(DbEngine.Sqlite);

    public string Name => _databaseName;

    public IBasicLogger Logger => _logger;

    public SqliteDatabaseSet(IBasicLogger logger, string databaseName)
    {
        _logger = logger;
        _databaseName = databaseName;
    }

    public IEnumerable<IDatabaseSession> Sessions()
    {
        {
            // Yields exactly one session, and OpenOrCreate runs again on every enumeration of this
            // sequence.
            yield return RemoteConnectionDatabaseInstance.OpenOrCreate(this, true);
        }
    }
}
