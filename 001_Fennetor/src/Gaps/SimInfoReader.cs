using Fennetor.IO;
using System;
using System.Collections.Generic;

/// <summary>
/// Reads the SIM cards an Android telephony database lists in its siminfo table. A missing or
/// unreadable file (or none) gives no SIM cards.
/// </summary>
public sealed class SimInfoReader : IDisposable
{
    const string SimInfoTable = "siminfo";
    readonly SqliteDatabase2 database;
    readonly IEnumerable<tblSiminfo> simInfos;

    public SimInfoReader(FileInfo file)
    {
        database = SqliteDatabase2.OpenFile(file, null);
        simInfos = database?.QueryAll<tblSiminfo>();
    }

    public IEnumerable<tblSiminfo> GetSimInfos() => CollectionHelper.OrEmpty(simInfos);

    public void Dispose() => database?.Dispose();

    [TableName(SimInfoTable)]
    public class tblSiminfo : EvidenceCenter.Base.ArtifactPathes.ArtifactSQLiteTable
    {
        string iccId;
        string phoneNumber;
        string subscriberId;

        [BackingFieldColumn("icc_id")]
        public string icc_id
        {
            get => iccId;
            set => iccId = value;
        }

        [BackingFieldColumn("number")]
        public string number
        {
            get => phoneNumber;
            set => phoneNumber = value;
        }

        [BackingFieldColumn("imsi")]
        public string imsi
        {
            get => subscriberId;
            set => subscriberId = value;
        }

        public override string TableName => SimInfoTable;
    }
}
