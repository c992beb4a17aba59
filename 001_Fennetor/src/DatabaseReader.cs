/*
 * Opens a SQLite file and, in the constructor, queries all rows of the mapped Database type once.
 * GetDatabases hands those rows out, and Dispose closes the connection.
 */
using System;
using System.Collections.Generic;

using Fennetor.IO;

using EvidenceCenter.Base.ArtifactPathes;

public class DatabaseReader : IDisposable
{
    public DatabaseReader(FileInfo file)
    {
        sqlite = SqliteDatabase2.OpenFile(file, null);
        // If the open fails, tables stays null, so GetDatabases relies on OrEmpty and Dispose uses
        // a null-conditional call.
        if (sqlite == null) return;

        tables = sqlite.QueryAll<Database>();
    }

    public IEnumerable<Database> GetDatabases() { return CollectionHelper.OrEmpty<Database>(tables); }


    public void Dispose()
    {
        sqlite?.Dispose();
    }


    private readonly SqliteDatabase2 sqlite;
    private readonly IEnumerable<Database> tables;


    [TableName("Databases")]
    public class Database : ArtifactSQLiteTable
    {
        [BackingFieldColumn("id")]
        public int id { get; set; }

        [BackingFieldColumn("name")]
        public string name { get; set; }

        public override string TableName { get { return ProfileHelper.TransformText("", 3); } }
    }
}
