/*
 * Records where an artifact was found: a database file, a SQLite record, a registry key and value,
 * a plist key, an OLE container or a carved device profile, together with an offset and length.
 * Every constructor except the parameterless one ends in the (type, offset, length) constructor
 * and then fills the fields for its own kind. IsDeleted merges the database file's deleted flags
 * with carved or SQLite status. Registry and SQLite origins can round-trip through a Base64
 * protobuf string. The artifact path is resolved on demand and cached.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Fennetor.IO;
using ProtoBuf;

namespace EvidenceCenter.Base.ArtifactPathes;

[ProtoContract]
public class ArtifactOrigin : ArtifactBase3
{
    /// <summary>
    /// Cached path from GetArtifactPath, or a value given through the ArtifactPath setter; once
    /// non-null it is returned without any lookup.
    /// </summary>
    private ISourceCatalog artifactPath;
    private readonly IDbFile dbFile;
    private long _offset;
    private long _length;
    private OriginType _type;
    private SQLiteOrigin _sqliteType;
    private string _sqliteTableName;
    private long _sqliteRowId;
    private long _sqliteIndexInTable;
    private string _plistKeyPath;
    private string _registryKeyPath;
    private readonly IProfile dataProfile;
    private string _containerName;
    private string _registryValueName;
    private DeletedStatus _sqliteDeletedStatus;
    [NonSerialized] internal string extraText;

    /// <summary>
    /// Path to artifact inside its source
    /// </summary>
    public ISourceCatalog ArtifactPath
    {
        // Passes GetArtifactPath as a delegate rather than its result.
        get => ArtifactFactory.CreateArtifact(GetArtifactPath);
        set => artifactPath = value;
    }

    public DeletedStatus IsDeleted
    {
        get
        {
            // Flags are OR-ed together, so a deleted database file that also holds a SQLite
            // freelist record reports both flags.
            var result = DeletedStatus.NotDeleted;
            if (this.DbFile != null)
                result |= this.DbFile.IsDeleted;
            switch (Type)
            {
                // Carved origins are always flagged Carved, even when their database file reports
                // nothing.
                case OriginType.CarverDevice:
                    result |= DeletedStatus.Carved;
                    break;
                case OriginType.SQLite:
                    // Uses the status fixed by the SQLite constructor or restored by
                    // deserialization.
                    result |= SQLiteDeletedStatus;
                    break;
            }
            return result;
        }
    }

    /// <summary>
    /// Only for ProtoBuf serialization
    /// </summary>
    [Obsolete("Only for ProtoBuf serialization")]
    public ArtifactOrigin()
    {
    }

    /// <summary>
    /// Offset and length default to -1.
    /// </summary>
    public ArtifactOrigin(IDbFile dbFile, long offset = -1, long length = -1, OriginType type = OriginType.General) :
        this(type, offset, length)
    {
        this.dbFile = dbFile;
    }

    internal ArtifactOrigin(IDbFile dbFile, long rowId, long indexInTable, SQLiteOrigin sqlType, string tableName,
        long offset, long length, bool isLiveSqlite) :
        this(dbFile, offset, length, OriginType.SQLite)
    {
        SQLiteRowId = rowId;
        SQLiteIndexInTable = indexInTable;
        SQLiteTableName = tableName;
        SQLiteType = sqlType;
        // Freelist and unallocated records always count as deleted. Journal, Wal and Ordinal
        // records depend on isLiveSqlite: a Wal record with isLiveSqlite false becomes
        // SQLiteEntryDeleted. Any other kind is NotDeleted.
        switch (sqlType)
        {
            case SQLiteOrigin.Freelist:
                SQLiteDeletedStatus = DeletedStatus.SQLiteFreeList;
                break;
            case SQLiteOrigin.UnallocatedSpace:
                SQLiteDeletedStatus = DeletedStatus.SQLiteUnallocated;
                break;
            case SQLiteOrigin.Journal:
            case SQLiteOrigin.Wal:
            case SQLiteOrigin.Ordinal:
                SQLiteDeletedStatus = isLiveSqlite ? DeletedStatus.NotDeleted : DeletedStatus.SQLiteEntryDeleted;
                break;
            default:
                SQLiteDeletedStatus = DeletedStatus.NotDeleted;
                break;
        }

    }

    internal ArtifactOrigin(IDbFile dbFile, string registryKeypath, long offset, long length, string registryValueName) :
        this(dbFile, offset, length, OriginType.Registry)
    {
        RegistryKeyPath = registryKeypath;
        RegistryValueName = registryValueName;
    }

    /// <summary>
    /// Carved origins carry a profile instead of a database file; GetArtifactPath resolves their
    /// path from it.
    /// </summary>
    internal ArtifactOrigin(IProfile dataProfile, long offset, long length) :
        this(OriginType.CarverDevice, offset, length)
    {
        this.dataProfile = dataProfile;
    }

    /// <summary>
    /// A null offset or length becomes -1, the same as the public constructor's default.
    /// </summary>
    public static ArtifactOrigin CreatePlistOrigin(IDbFile dbFile, string plistKeypath, long? offset, long? length) =>
        new(dbFile, offset ?? -1, length ?? -1, OriginType.Plist) { PlistKeyPath = plistKeypath };

    /// <summary>
    /// OLE items keep no position, so offset and length are -1.
    /// </summary>
    internal ArtifactOrigin(IDbFile dbFile, string containerName) : this(dbFile, -1, -1, OriginType.OleItem)
    {
        ContainerName = containerName;
    }

    /// <summary>
    /// Every other constructor chains here, directly or through the IDbFile constructor.
    /// </summary>
    internal ArtifactOrigin(OriginType type, long offset, long length)
    {
        Type = type;
        Offset = offset;
        Length = length;
    }

    public IDbFile DbFile { get => dbFile; }

    /// <summary>
    /// Offset in Database or registry
    /// </summary>
    [ProtoMember(1, Name = "Offset")]
    public long Offset { get => _offset; set => _offset = value; }
    /// <summary>
    /// Length in Database or registry
    /// </summary>
    [ProtoMember(2, Name = "Length")]
    public long Length { get => _length; set => _length = value; }
    /// <summary>
    /// Source Type
    /// </summary>
    [ProtoMember(3, Name = "Type")]
    public OriginType Type { get => _type; set => _type = value; }
    /// <summary>
    /// SQL Origin
    /// </summary>
    [ProtoMember(4, Name = "SqliteType")]
    public SQLiteOrigin SQLiteType
    {
        get => _sqliteType;
        set => _sqliteType = value;
    }
    /// <summary>
    /// SQL Table Name
    /// </summary>
    [ProtoMember(5, Name = "SQLiteTableName")]
    public string SQLiteTableName
    {
        get => _sqliteTableName;
        set => _sqliteTableName = value;
    }
    /// <summary>
    /// SQL Row ID
    /// </summary>
    [ProtoMember(6, Name = "SQLiteRowId")]
    public long SQLiteRowId { get => _sqliteRowId; set => _sqliteRowId = value; }
    /// <summary>
    /// SQL index in table
    /// </summary>
    [ProtoMember(7, Name = "SQLiteIndexInTable")]
    public long SQLiteIndexInTable { get => _sqliteIndexInTable; set => _sqliteIndexInTable = value; }
    /// <summary>
    /// PList Key
    /// </summary>
    [ProtoMember(8, Name = "PlistKeyPath")]
    public string PlistKeyPath { get => _plistKeyPath; set => _plistKeyPath = value; }
    /// <summary>
    /// Path inside registry
    /// </summary>
    [ProtoMember(9, Name = "RegistryKeyPath")]
    public string RegistryKeyPath { get => _registryKeyPath; set => _registryKeyPath = value; }

    public IProfile DataProfile => dataProfile;

    /// <summary>
    /// OLE Document Container name
    /// </summary>
    [ProtoMember(10, Name = "ContainerName")]
    public string ContainerName { get => _containerName; set => _containerName = value; }
    /// <summary>
    /// Registry key value
    /// </summary>
    [ProtoMember(11, Name = "RegistryValueName")]
    public string RegistryValueName { get => _registryValueName; set => _registryValueName = value; }

    /// <summary>
    /// Stored with the other members, so a deserialized SQLite origin keeps its deleted status even
    /// though it has no database file.
    /// </summary>
    [ProtoMember(12, Name = "SQLiteDeletedStatus")]
    public DeletedStatus SQLiteDeletedStatus { get => _sqliteDeletedStatus; set => _sqliteDeletedStatus = value; }

    /// <summary>
    /// dbFile, dataProfile and the cached path have no ProtoMember, so they are not written to the
    /// string.
    /// </summary>
    internal string ToSerializedString()
    {
        // Only Registry and SQLite origins are encoded; every other type yields null.
        switch (Type)
        {
            case OriginType.Registry:
            case OriginType.SQLite:
                break;
            default:
                return null;
        }

        try
        {
            using var ms = new System.IO.MemoryStream();
            // The Base128 length prefix written here must match the prefix style that
            // FromSerializedString reads.
            Serializer.SerializeWithLengthPrefix(ms, this, PrefixStyle.Base128);
            return Convert.ToBase64String(ms.ToArray());

        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Returns null for null or empty input, invalid Base64 or an unreadable message. A restored
    /// origin has no DbFile or DataProfile, so its ArtifactPath resolves to null unless a path is
    /// assigned.
    /// </summary>
    internal static ArtifactOrigin FromSerializedString(string s)
    {
        if (string.IsNullOrEmpty(s))
            return null;
        try
        {
            using var ms = new System.IO.MemoryStream(Convert.FromBase64String(s));
            return Serializer.DeserializeWithLengthPrefix<ArtifactOrigin>(ms, PrefixStyle.Base128);
        }
        catch
        {
            return null;
        }
    }

    private ISourceCatalog GetArtifactPath()
    {
        // A non-null cached value wins. A null result is not remembered, so the lookup runs again
        // on the next call.
        if (artifactPath != null)
            return artifactPath;
        // Without a database file the path comes only from the carving profile, or is null if
        // there is none.
        if (DbFile == null)
            return DataProfile == null ? null : artifactPath = CarvedArtifacts.ResolveProfile(DataProfile);
        // The cast throws if DbFile does not implement IArtifactRecord2.
        var record = (IArtifactRecord2)DbFile;
        var res = record.NotStoredArtifactPath;
        // The stored path's root is used only when the path that is not stored is absent and the
        // file Id is positive.
        if (res == null && DbFile.Id > 0)
            res = record.ArtifactPath?.Root();
        return artifactPath = res;
    }
}
