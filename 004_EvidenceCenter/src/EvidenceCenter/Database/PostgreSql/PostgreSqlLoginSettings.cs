/*
 * Stores administrator credentials and a host for a PostgreSQL server, and builds Npgsql
 * connection strings for any named database from them.
 */
using Npgsql;
using System;

namespace EvidenceCenter.Database.PostgreSql
{
    [Serializable]
    public class PostgreSqlLoginSettings
    {
        public string AdminUser
        {
            get;
            set;
        }

        public string AdminPassword
        {
            get;
            set;
        }

        public string Server
        {
            get;
            set;
        }

        [NonSerialized]
        internal string extraNote;

        public string BuildConnectionString(string databaseName)
        {
            // Pooling is disabled, so each open makes a new physical connection;
            // PersistSecurityInfo keeps the password in the opened connection's string.
            return new NpgsqlConnectionStringBuilder
            {
                Username = AdminUser,
                Password = AdminPassword,
                IntegratedSecurity = false,
                Host = Server,
                PersistSecurityInfo = true,
                Database = databaseName,
                Pooling = false
            }.ConnectionString;
        }

        public bool IsIncomplete()
        {
            // Returns true if the user, server or password is null or empty; for example, a blank
            // Server returns true even when a user is set.
            if (!string.IsNullOrEmpty(AdminUser))
            {
                if (!string.IsNullOrEmpty(Server))
                {
                    return string.IsNullOrEmpty(AdminPassword);
                }
                return true;
            }
            return true;
        }
    }
}
