using System;
using System.Collections.Generic;
using System.Linq;

namespace EvidenceCenter.Database
{
    /// <summary>
    /// The open case's databases: one session per <see cref="DbGroup"/>, taken from a data source
    /// context (the SQLite files of <see cref="DatabaseInstanceProvider"/>, or the one PostgreSQL
    /// database behind <see cref="PostgreSqlDatabaseSet"/>). The AppServices filters read their
    /// sessions from here: Index is the main database, Temporary the timeline, Secondary the carved
    /// data, Cache the mail, Archive the distributed tasks, Primary the aggregates, Search the social
    /// graph, Staging the image hashes and Backup a session of no group.
    /// </summary>
    public sealed class DatabaseManager : IDatabaseManager
    {
        private readonly Dictionary<DbGroup, IDatabaseSession> sessions = new Dictionary<DbGroup, IDatabaseSession>();

        private readonly DbEngine engine;

        private string databaseName;

        public DatabaseManager(DbEngine engine)
        {
            this.engine = engine;
        }

        public DbEngine Engine => engine;

        /// <summary>
        /// Open while at least one session is attached.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                lock (sessions)
                {
                    return sessions.Count > 0;
                }
            }
        }

        public IDatabaseSession Index => GetSession(DbGroup.Main);

        public IDatabaseSession Temporary => GetSession(DbGroup.Timeline);

        public IDatabaseSession Secondary => GetSession(DbGroup.Carved);

        public IDatabaseSession Cache => GetSession(DbGroup.Mail);

        public IDatabaseSession Archive => GetSession(DbGroup.Tasks);

        public IDatabaseSession Primary => GetSession(DbGroup.Aggregate);

        public IDatabaseSession Search => GetSession(DbGroup.Social);

        public IDatabaseSession Staging => GetSession(DbGroup.IMAGE);

        public IDatabaseSession Backup => GetSession(DbGroup.None);

        /// <summary>
        /// Opens every session of the context under its own group and checks the schema versions.
        /// When state is true, databases whose schema is older than the application are upgraded
        /// as well.
        /// </summary>
        public DatabaseUpdateStatus Execute(IDataSourceContext con, object state)
        {
            foreach (IDatabaseSession session in con.Sessions())
            {
                AttachGroup(session, session.DbGroup);
            }

            DatabaseUpdateStatus status = Connect();
            if (status.IsUpgradeNeeded && state is bool upgrade && upgrade)
            {
                return BeginTransaction();
            }
            return status;
        }

        /// <summary>
        /// Upgrades every attached database whose schema is older than the application; returns
        /// the first status that still needs attention, or the default (OK) status.
        /// </summary>
        public DatabaseUpdateStatus BeginTransaction()
        {
            foreach (IDatabaseSession session in AttachedSessions())
            {
                DatabaseUpdateStatus status = session.GetQueryBuilder();
                if (status.IsUpgradeNeeded)
                {
                    status = session.CreateQuery();
                }
                if (status.RequiresUpdate)
                {
                    return status;
                }
            }
            return DatabaseUpdateStatus.Default;
        }

        /// <summary>
        /// Checks the schema version of every attached database; returns the first status that
        /// needs an update, or the default (OK) status when all are current.
        /// </summary>
        public DatabaseUpdateStatus Connect()
        {
            foreach (IDatabaseSession session in AttachedSessions())
            {
                DatabaseUpdateStatus status = session.GetQueryBuilder();
                if (status.RequiresUpdate)
                {
                    return status;
                }
            }
            return DatabaseUpdateStatus.Default;
        }

        /// <summary>
        /// Null when no session is attached for the group.
        /// </summary>
        public IDatabaseSession GetSession(DbGroup group)
        {
            lock (sessions)
            {
                IDatabaseSession session;
                return sessions.TryGetValue(group, out session) ? session : null;
            }
        }

        /// <summary>
        /// A session attached for a group replaces (and disposes) the one held for it before.
        /// </summary>
        public void AttachGroup(IDatabaseSession session, DbGroup group)
        {
            IDatabaseSession previous;
            lock (sessions)
            {
                sessions.TryGetValue(group, out previous);
                sessions[group] = session;
            }
            if (previous != null && !ReferenceEquals(previous, session))
            {
                previous.Dispose();
            }
        }

        /// <summary>
        /// Opens the context's sessions as the database of the given name.
        /// </summary>
        public void SetDatabaseName(IDataSourceContext con, string name)
        {
            databaseName = name;
            Execute(con, null);
        }

        /// <summary>
        /// True for the name the databases were opened under, or a database one of the attached
        /// sessions finds.
        /// </summary>
        public bool HasDatabase(string name)
        {
            if (string.Equals(databaseName, name, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return AttachedSessions().Any(session => session.Exists(name));
        }

        /// <summary>
        /// Closes every attached session; a session attached under several groups is closed once.
        /// </summary>
        public void Reset()
        {
            List<IDatabaseSession> closing;
            lock (sessions)
            {
                closing = sessions.Values.Distinct().ToList();
                sessions.Clear();
            }
            databaseName = null;
            foreach (IDatabaseSession session in closing)
            {
                session.Dispose();
            }
        }

        public void Dispose()
        {
            Reset();
        }

        private List<IDatabaseSession> AttachedSessions()
        {
            lock (sessions)
            {
                return sessions.Values.Distinct().ToList();
            }
        }
    }
}
