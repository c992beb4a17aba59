/*
 * Reads profile rows and evidence entries from a database table that each subclass names, through
 * a nested reader that owns one command and its data reader. QueryProfiles joins that table to
 * Profile to list profiles with status 2 or 3, and FindFirstUnmatched returns the first of them
 * not in a given list. LoadProfile looks up a profile by hash and caches the result per instance.
 * ReadEntries streams rows lazily and stamps each non-null entry with the table name.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Fennetor.Core;

internal abstract class ProfileRepository
{
    private DbConnection connection;

    private string sourceName;

    private ProfileRecord currentProfile;

    /// <summary>
    /// Hash keys compare case-insensitively, so "AB" and "ab" share one entry; a hash that the
    /// database lacks is stored as null, so later calls for it return null without querying.
    /// </summary>
    private readonly ConcurrentDictionary<string, ProfileRecord> profileCache = new ConcurrentDictionary<string, ProfileRecord>(StringComparer.InvariantCultureIgnoreCase);

    public abstract string GetTableName();

    public abstract IEnumerable<EvidenceStore> EnumerateEntries();

    public abstract EvidenceStore FindEntry(int id, KeyAbstractionType keyType, string key);

    protected string GetSourceName()
    {
        return this.sourceName;
    }

    private void SetSourceName(string value)
    {
        this.sourceName = value;
    }

    public virtual ProfileRecord GetCurrentProfile()
    {
        return this.currentProfile;
    }

    public virtual void SetCurrentProfile(ProfileRecord profile)
    {
        this.currentProfile = profile;
    }

    private ConcurrentDictionary<string, ProfileRecord> GetProfileCache()
    {
        return this.profileCache;
    }

    protected ProfileRepository(DbConnection connection, string sourceName)
    {
        this.connection = connection;
        this.SetSourceName(sourceName);
    }

    protected ProfileReader CreateReader(string sql)
    {
        return ProfileRepository.OpenReader(this.connection, sql);
    }

    protected static ProfileReader OpenReader(DbConnection connection, string sql)
    {
        return ProfileReader.Open(connection, sql);
    }

    protected virtual IList<ProfileRecord> QueryProfiles()
    {
        Func<IDataReader, ProfileRecord> mapper = ProfileRepository.MapProfileRow;
        // DISTINCT keeps one row per profile even when the subclass table holds many rows for it;
        // the table name is formatted into the SQL text rather than bound as a parameter.
        using (ProfileReader profileReader = this.CreateReader(string.Format(@"SELECT DISTINCT {0}.ProfileId, Profile.DataTypeInfoId, Profile.Hash, Profile.Path
              FROM {0} 
              JOIN Profile ON Profile.Id = {0}.ProfileId 
              WHERE Profile.Status = 2 OR Profile.Status = 3", this.GetTableName())))
        {
            List<ProfileRecord> profiles = new List<ProfileRecord>();
            ProfileRecord profile;
            // TryRead returns false once the rows run out, so with no matching rows an empty list
            // is returned.
            while (profileReader.TryRead<ProfileRecord>(mapper, out profile))
            {
                profiles.Add(profile);
            }
            return profiles;
        }
    }

    internal ProfileRecord LoadProfile(string hash)
    {
        ProfileRecord profile = default(ProfileRecord);
        // A null or empty hash returns null before any cache lookup or query.
        if (string.IsNullOrEmpty(hash))
        {
            return null;
        }
        else if (this.GetProfileCache().TryGetValue(hash, out profile))
        {
            return profile;
        }
        else
        {
            Func<IDataReader, ProfileRecord> mapper = ProfileRepository.MapIdRow;
            // The three-argument Open binds hash to the @hash parameter in this SQL.
            using (ProfileReader profileReader = ProfileReader.Open(this.connection, "SELECT Id, Path, Hash, DataTypeInfoId FROM Profile WHERE Hash = @hash", hash))
            {
                if (!profileReader.TryRead<ProfileRecord>(mapper, out profile))
                {
                    profile = null;
                }
                // GetOrAdd keeps whichever value reached the cache first, so if another thread
                // stored this hash meanwhile, that record is returned instead of the one just
                // read.
                return this.GetProfileCache().GetOrAdd(hash, profile);
            }
        }
    }

    public ProfileRecord FindFirstUnmatched(IList<ProfileRecord> processed)
    {
        IList<ProfileRecord> list = this.QueryProfiles();
        if (list.Any<ProfileRecord>())
        {
            // Except uses ProfileRecord's default equality and keeps query order, so this is the
            // earliest queried profile absent from processed; an empty query returns null without
            // reading processed.
            return list.Except(processed).FirstOrDefault<ProfileRecord>();
        }
        return null;
    }

    protected IEnumerable<EvidenceStore> ReadEntries(string sql, Func<IDataReader, EvidenceStore> rowReader)
    {
        return EnumerateRows(this, this.connection, sql, rowReader);
    }

    /// <summary>
    /// As an iterator, this opens the reader only when enumeration starts and closes it when
    /// enumeration ends or the enumerator is disposed.
    /// </summary>
    protected static IEnumerable<EvidenceStore> EnumerateRows(ProfileRepository owner, DbConnection connection, string sql, Func<IDataReader, EvidenceStore> rowReader)
    {
        using (ProfileReader reader = ProfileRepository.OpenReader(connection, sql))
        {
            EvidenceStore entry;
            while (reader.TryRead<EvidenceStore>(rowReader, out entry))
            {
                // Null entries are still yielded, only unstamped.
                if (entry != null)
                {
                    entry.SetString(ArtifactKind3.Kind1, owner.GetTableName());
                }
                yield return entry;
            }
        }
    }

    public virtual IEnumerable<EvidenceStore> GetEntries()
    {
        return this.EnumerateEntries();
    }

    private static ProfileRecord MapProfileRow(IDataReader reader)
    {
        // Takes the id from the ProfileId column of QueryProfiles; MapIdRow differs only in
        // reading Id, matching LoadProfile's query.
        return new ProfileRecord(DataReaderExtensions.GetInt32(reader, "ProfileId"), DataReaderExtensions.GetString(reader, "Path"), DataReaderExtensions.GetString(reader, "Hash"), DataReaderExtensions.GetInt32(reader, "DataTypeInfoId"));
    }

    private static ProfileRecord MapIdRow(IDataReader reader)
    {
        return new ProfileRecord(DataReaderExtensions.GetInt32(reader, "Id"), DataReaderExtensions.GetString(reader, "Path"), DataReaderExtensions.GetString(reader, "Hash"), DataReaderExtensions.GetInt32(reader, "DataTypeInfoId"));
    }

    protected class ProfileReader : IDisposable
    {
        private DbCommand command;

        private IDataReader reader;

        /// <summary>
        /// Executes the query at construction; with a null hash no parameter is added.
        /// </summary>
        private ProfileReader(DbConnection connection, string sql, string hash)
        {
            this.command = connection.CreateCommand();
            this.command.CommandText = sql;
            if (hash != null)
            {
                DbParameter parameter = this.command.CreateParameter();
                parameter.ParameterName = "@hash";
                parameter.Value = hash;
                this.command.Parameters.Add(parameter);
            }
            this.reader = this.command.ExecuteReader();
        }

        public static ProfileReader Open(DbConnection connection, string sql)
        {
            return ProfileReader.Open(connection, sql, null);
        }

        internal static ProfileReader Open(DbConnection connection, string sql, string hash)
        {
            ProfileReader result;
            try
            {
                // Any exception while creating or executing the command gives null instead of
                // propagating.
                result = new ProfileReader(connection, sql, hash);
            }
            catch
            {
                result = null;
            }
            return result;
        }

        public bool TryRead<T>(Func<IDataReader, T> mapper, out T value)
        {
            if (this.reader.Read())
            {
                value = mapper(this.reader);
                return true;
            }
            value = default(T);
            return false;
        }

        public void Dispose()
        {
            // The nested using blocks dispose the reader and then the command even if Close
            // throws.
            using (DbCommand dbCommand = this.command)
            {
                using (IDataReader dataReader = this.reader)
                {
                    this.reader.Close();
                }
            }
            this.command = null;
            this.reader = null;
        }
    }
}
