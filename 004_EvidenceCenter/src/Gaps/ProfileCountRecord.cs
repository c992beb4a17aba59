using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Database;

/// <summary>
/// Item counts per profile: a row for each batch of items a profile's writers store. Rows added
/// with AddRecordWithCount are the ones that count towards the profile's file count; rows added
/// with AddRecord count only towards its total of artifacts.
/// </summary>
public sealed class ProfileCountRecord : AggregateCountRecord<ProfileCountRecord>
{
    private const string TableNameText = "MS_ITEMS_BY_PROFILE";
    private const string ItemsCountColumn = "ItemsCount";
    private const string CountedColumn = "Counted";

    private int _counted;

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
        return base.GetSpecificFieldsToStore(dbEngine).Concat(new[] {CountedColumn});
    }

    protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
    {
        return base.GetSpecificValuesToStore(dbEngine).Concat(new object[] {_counted});
    }

    [Obsolete("Used only by ORM")]
    public ProfileCountRecord()
    {
    }

    private ProfileCountRecord(int diskId, int profileId, int count, bool counted)
        : base(diskId, profileId, count)
    {
        _counted = counted ? 1 : 0;
    }

    protected override ProfileCountRecord InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader,
        object additionalArg)
    {
        _counted = DataReaderExtensions2.GetInt(reader, CountedColumn);
        return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
    }

    /// <summary>The number of counted items (files) stored for the profile.</summary>
    public static int SetCount(int profileId)
    {
        return ExecuteCount(ItemsCountColumn,
            GetParameterBinder().And(AggregateCountRecord<ProfileCountRecord>.GetProfileKey(profileId), GetParameterBinder().Equal(CountedColumn, 1, null)),
            TableNameText, null);
    }

    /// <summary>Whether any item is stored for the profile.</summary>
    public static new bool SetDiskId(int profileId)
    {
        return ExecuteCount(ItemsCountColumn, AggregateCountRecord<ProfileCountRecord>.GetProfileKey(profileId),
            TableNameText, null) > 0;
    }

    /// <summary>Removes the profile's rows.</summary>
    public static void SaveRecord(IDbTransaction transaction, IProfile profile)
    {
        ExecuteInTransaction(transaction, TableNameText, GetProfileKey(profile));
    }

    public static void AddRecord(IDbTransaction transaction, int diskId, int profileId, int count)
    {
        AggregateCountRecord<ProfileCountRecord>.SaveRecord(transaction,
            new ProfileCountRecord(diskId, profileId, count, false));
    }

    public static void AddRecordWithCount(IDbTransaction transaction, int diskId, int profileId, int count)
    {
        AggregateCountRecord<ProfileCountRecord>.SaveRecord(transaction,
            new ProfileCountRecord(diskId, profileId, count, true));
    }
}
