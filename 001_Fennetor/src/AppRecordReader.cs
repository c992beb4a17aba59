/*
 * Loads every row of the application identifier table from a SQLite file into tblApp records when
 * constructed and returns them from GetApps. The database stays open until Dispose, and SourceFile
 * reports the file it was read from.
 */
using Fennetor.IO;
using System;
using System.Collections.Generic;

internal sealed class AppRecordReader : IDisposable
{
    const string AppTable = "application_identifier_tab";
    readonly SqliteDatabase2 database;
    readonly IEnumerable<tblApp> apps;

    public AppRecordReader(FileInfo file)
    {
        // OpenFile may yield null, so every later use of database goes through a null-conditional
        // and apps stays null in that case.
        database = SqliteDatabase2.OpenFile(file, null);
        apps = database?.QueryAll<tblApp>();
    }

    public FileInfo SourceFile() => database?.GetDatabaseFile();

    public IEnumerable<tblApp> GetApps() => CollectionHelper.OrEmpty(apps);

    public void Dispose() => database?.Dispose();

    [TableName(AppTable)]
    public class tblApp : EvidenceCenter.Base.ArtifactPathes.ArtifactSQLiteTable
    {
        string applicationIdentifier;

        [BackingFieldColumn("application_identifier")]
        public string application_identifier
        {
            get => applicationIdentifier;
            set => applicationIdentifier = value;
        }

        public override string TableName => ProfileHelper.TransformText(AppTable, 14);
    }
}
