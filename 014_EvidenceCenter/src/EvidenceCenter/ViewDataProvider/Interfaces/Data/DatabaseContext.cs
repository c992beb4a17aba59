using EvidenceCenter.Ui.Interface;

namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    /// <summary>
    /// One case database as the dashboard reads it: the session it runs on and the connection
    /// string it was opened with.
    /// </summary>
    public class DatabaseAdapter : ICaseDatabaseContext
    {
        private readonly IDatabaseSession _session;

        public DatabaseAdapter(IDatabaseSession session, string connectionString)
        {
            _session = session;
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; }

        /// <summary>
        /// The stamp the database records for its group on each change (what the session reports
        /// as its Size); 0 when none is recorded.
        /// </summary>
        public long GetLastModifiedTimeStamp()
        {
            return _session.Size();
        }
    }

    /// <summary>
    /// The databases of an open case: the main one and, when the case has one, the aggregate one.
    /// </summary>
    public class DatabaseContext : IDatabaseContext
    {
        public DatabaseContext(DatabaseAdapter mainDbAdapter, DatabaseAdapter aggregateDbAdapter = null)
        {
            MainDbAdapter = mainDbAdapter;
            AggregateDbAdapter = aggregateDbAdapter;
        }

        public DatabaseAdapter MainDbAdapter { get; }

        /// <summary> Null when the case has no aggregate database. </summary>
        public DatabaseAdapter AggregateDbAdapter { get; }
    }
}
