/*
 * Reads every row of the call record table from a SQLite file into tblCall records when
 * constructed and returns them from GetCalls, keeping the database open until Dispose. Each
 * tblCall property maps one column onto a private field through a BackingFieldColumn attribute.
 * The class-level attribute and the TableName override both start from the same table constant.
 */
using Fennetor.IO;
using System;
using System.Collections.Generic;

internal sealed class CallRecordReader : IDisposable
{
    const string CallTable = "ZCALLRECORD";
    readonly SqliteDatabase2 database;
    readonly IEnumerable<tblCall> calls;

    public FileInfo SourceFile() => database?.GetDatabaseFile();

    public CallRecordReader(FileInfo file)
    {
        // When OpenFile yields null, calls stays null, and the null-conditionals in SourceFile and
        // Dispose keep them from dereferencing the missing database.
        database = SqliteDatabase2.OpenFile(file, null);
        calls = database?.QueryAll<tblCall>();
    }

    public IEnumerable<tblCall> GetCalls() => CollectionHelper.OrEmpty(calls);

    public void Dispose() => database?.Dispose();

    [TableName(CallTable)]
    public class tblCall : EvidenceCenter.Base.ArtifactPathes.ArtifactSQLiteTable
    {
        int pk;
        int answered;
        int originated;
        int read;
        int callType;
        /// <summary>
        /// Date is kept as a raw double and duration as a float, with no conversion done in this
        /// reader.
        /// </summary>
        double date;
        float duration;
        /// <summary>
        /// Address is typed object, so the column value is held without being fixed to a single
        /// type.
        /// </summary>
        object address;
        string name;
        string serviceProvider;

        [BackingFieldColumn("Z_PK")]
        public int Z_PK
        {
            get => pk;
            set => pk = value;
        }

        [BackingFieldColumn("ZANSWERED")]
        public int ZANSWERED
        {
            get => answered;
            set => answered = value;
        }

        [BackingFieldColumn("ZORIGINATED")]
        public int ZORIGINATED
        {
            get => originated;
            set => originated = value;
        }

        [BackingFieldColumn("ZREAD")]
        public int ZREAD
        {
            get => read;
            set => read = value;
        }

        [BackingFieldColumn("ZCALLTYPE")]
        public int ZCALLTYPE
        {
            get => callType;
            set => callType = value;
        }

        [BackingFieldColumn("ZDATE")]
        public double ZDATE
        {
            get => date;
            set => date = value;
        }

        [BackingFieldColumn("ZDURATION")]
        public float ZDURATION
        {
            get => duration;
            set => duration = value;
        }

        [BackingFieldColumn("ZADDRESS")]
        public object ZADDRESS
        {
            get => address;
            set => address = value;
        }

        [BackingFieldColumn("ZNAME")]
        public string ZNAME
        {
            get => name;
            set => name = value;
        }

        [BackingFieldColumn("ZSERVICE_PROVIDER")]
        public string ZSERVICE_PROVIDER
        {
            get => serviceProvider;
            set => serviceProvider = value;
        }

        /// <summary>
        /// TableName returns the constant after passing it through ProfileHelper.TransformText, not
        /// the raw string given to the attribute.
        /// </summary>
        public override string TableName => ProfileHelper.TransformText(CallTable, 13);
    }
}
