using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Database;

/// <summary>
/// Overview counts per profile: how many items of each overview kind (type code, with an
/// optional sub-type such as a registry key's software, -1 for none) a profile's writers stored,
/// and how many lie below it (registry keys count their children's items; 0 where not kept).
/// </summary>
public sealed class OverviewRecord : AggregateCountRecord<OverviewRecord>
{
    private const string TableNameText = "MS_OVERVIEW_BY_PROFILE";
    private const string OverviewTypeColumn = "OverviewType";
    private const string SubTypeColumn = "SubType";
    private const string ItemsCountColumn = "ItemsCount";
    private const string ItemsCountRecursiveColumn = "ItemsCountRecursive";

    private int _overviewType;
    private int _subType;
    private int _recursiveCount;

    public override string TableName
    {
        get { return TableNameText; }
    }

    protected override string GetCountColumnName()
    {
        return ItemsCountColumn;
    }

    protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
    {
        return base.GetSpecificFieldsToStore(dbEngine)
            .Concat(new[] {OverviewTypeColumn, SubTypeColumn, ItemsCountRecursiveColumn});
    }

    protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
    {
        return base.GetSpecificValuesToStore(dbEngine)
            .Concat(new object[] {_overviewType, _subType, _recursiveCount});
    }

    [Obsolete("Used only by ORM")]
    public OverviewRecord()
    {
    }

    private OverviewRecord(int diskId, int profileId, int overviewType, int count, int subType, int recursiveCount)
        : base(diskId, profileId, count)
    {
        _overviewType = overviewType;
        _subType = subType;
        _recursiveCount = recursiveCount;
    }

    protected override OverviewRecord InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader,
        object additionalArg)
    {
        _overviewType = DataReaderExtensions2.GetInt(reader, OverviewTypeColumn);
        _subType = DataReaderExtensions2.GetInt(reader, SubTypeColumn);
        _recursiveCount = DataReaderExtensions2.GetInt(reader, ItemsCountRecursiveColumn);
        return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
    }

    /// <summary>Removes the profile's rows.</summary>
    public static void SaveRecord(IDbTransaction transaction, IProfile profile)
    {
        ExecuteInTransaction(transaction, TableNameText, GetProfileKey(profile));
    }

    public static void StoreOverview(IDbTransaction transaction, int diskId, int profileId, OverviewType overviewType,
        int count)
    {
        SaveOverview(transaction, diskId, profileId, (int)overviewType, count, -1, 0);
    }

    public static void SaveOverview(IDbTransaction transaction, int diskId, int profileId, int overviewType,
        int count, int subType, int recursiveCount)
    {
        AggregateCountRecord<OverviewRecord>.SaveRecord(transaction,
            new OverviewRecord(diskId, profileId, overviewType, count, subType, recursiveCount));
    }
}
