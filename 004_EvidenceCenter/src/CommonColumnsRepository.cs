using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

/// <summary>
/// Reads the rows of one artifact table of the current profile in Id order with the columns every
/// artifact table has: the row's position, its key type, the profile hash and the artifact path.
/// An entry is found again by its position among the profile's rows.
/// </summary>
internal abstract class CommonColumnsRepository : ProfileRepository
{
    private const string RowsQuery = @"SELECT {0}.Id, {0}.ProfileId, ArtifactPath, Profile.Hash
            FROM {0}
            LEFT JOIN Profile ON Profile.Id = {0}.ProfileId
            WHERE Profile.Hash = @hash
            ORDER BY {0}.Id ASC";

    private readonly DbConnection connection;

    private readonly KeyAbstractionType keyType;

    protected CommonColumnsRepository(DbConnection connection, string source, KeyAbstractionType keyType)
        : base(connection, source)
    {
        this.connection = connection;
        this.keyType = keyType;
    }

    /// <summary>
    /// The rows the query gives for the profile hash, each tagged with this table's name; nothing
    /// when the query cannot run.
    /// </summary>
    private IEnumerable<EvidenceStore> ReadRows(string sql, string hash, Func<IDataReader, EvidenceStore> rowReader)
    {
        using (ProfileReader reader = ProfileReader.Open(connection, sql, hash))
        {
            if (reader == null)
            {
                yield break;
            }
            EvidenceStore entry;
            while (reader.TryRead(rowReader, out entry))
            {
                if (entry != null)
                {
                    entry.SetString(ArtifactKind3.Kind1, GetTableName());
                }
                yield return entry;
            }
        }
    }

    private EvidenceStore ReadRecord(int index, IDataReader reader)
    {
        string hash = DataReaderExtensions.GetString(reader, "Hash");
        ProfileRecord profile = LoadProfile(hash);
        EvidenceStore store = new EvidenceStore
        {
            Record = RecordQueries.GetRecord(profile.GetDataTypeId())
        };
        store.AddInteger(ArtifactKind3.Kind0, index);
        store.AddEnum(ArtifactKind3.Kind3, keyType);
        store.SetString(ArtifactKind3.Kind2, hash);
        store.SetString(ArtifactKind3.Kind4, DataReaderExtensions.GetString(reader, "ArtifactPath"));
        return store;
    }

    /// <summary>Only this table's key type is served; another key type or no row there gives null.</summary>
    public override EvidenceStore FindEntry(int offset, KeyAbstractionType keyType, string key)
    {
        if (keyType != this.keyType)
        {
            return null;
        }
        string query = string.Format(RowsQuery, GetTableName()) + " LIMIT 1 OFFSET " + offset;
        return ReadRows(query, key, reader => ReadRecord(offset, reader)).FirstOrDefault();
    }

    public override IEnumerable<EvidenceStore> EnumerateEntries()
    {
        if (GetCurrentProfile() == null)
        {
            yield break;
        }
        int index = 0;
        string query = string.Format(RowsQuery, GetTableName());
        foreach (EvidenceStore store in ReadRows(query, GetCurrentProfile().GetKey(), reader => ReadRecord(index, reader)))
        {
            index++;
            yield return store;
        }
    }
}

/// <summary>The profile's saved browser passwords (Password table).</summary>
internal sealed class MessageTable : CommonColumnsRepository
{
    public MessageTable(DbConnection connection, string source) : base(connection, source, KeyAbstractionType.Password)
    {
    }

    public override string GetTableName() => "Password";
}

/// <summary>The profile's browser cookies (Cookie table).</summary>
internal sealed class WebTable : CommonColumnsRepository
{
    public WebTable(DbConnection connection, string source) : base(connection, source, KeyAbstractionType.Cookie)
    {
    }

    public override string GetTableName() => "Cookie";
}

/// <summary>The profile's saved browser credit cards (CreditCard table).</summary>
internal sealed class PhotoTable : CommonColumnsRepository
{
    public PhotoTable(DbConnection connection, string source) : base(connection, source, KeyAbstractionType.BrowserCreditCard)
    {
    }

    public override string GetTableName() => "CreditCard";
}

/// <summary>The profile's browser sessions (WebSession table).</summary>
internal sealed class SearchTable : CommonColumnsRepository
{
    public SearchTable(DbConnection connection, string source) : base(connection, source, KeyAbstractionType.BrowserSession)
    {
    }

    public override string GetTableName() => "WebSession";
}
