/*
 * Turns SQLite table rows into artifact origins, picking the main or journal database file per row
 * and optionally blanking positions.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.ArtifactPathes;

public sealed class SqliteOriginFactory
{
    private readonly IDbFile dbFile;

    private readonly IDbFile journalDbFile;

    private readonly bool omitPosition;

    public SqliteOriginFactory(IDbFile dbFile, IDbFile journalDbFile = null, bool omitPosition = false)
    {
        this.dbFile = dbFile;
        this.journalDbFile = journalDbFile;
        this.omitPosition = omitPosition;
    }

    public ArtifactOrigin CreateOrigin(ArtifactSQLiteTable table, string tableName = "")
    {
        if (dbFile == null)
            return null;
        if (table == null)
            return null;
        IDbFile file = table.IsJournalOrigin() ? journalDbFile : dbFile;
        // A non-empty tableName overrides the row's own table name. With omitPosition set, offset
        // and length both become -1, so an offset of 4096 is stored as -1.
        return new ArtifactOrigin(file, table.RowId, table.IndexInTable, table.SQLiteItemOrigin, string.IsNullOrEmpty(tableName) ? table.TableName : tableName, omitPosition ? (-1L) : table.Offset, omitPosition ? (-1L) : table.Length, table.IsActual);
    }
}
