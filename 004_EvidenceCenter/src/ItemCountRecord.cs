/*
 * Persists per-artifact registry and item counts in the MS_REGISTRIES_ITEMS_BY_ARTIFACT table on
 * top of the base aggregate count fields. Its own columns are added to the base field and value
 * lists for writes, and read back before the base reader runs. Static helpers query recursive
 * counts, build per-id count maps and save records inside a caller's transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Database;

public sealed class ItemCountRecord : AggregateCountRecord<ItemCountRecord>
{
    private const string RegistryCount = @"RegistryCount";
    private const string ItemsCount = @"ItemsCount";
    private const string ItemsCountRecursive = @"ItemsCountRecursive";
    private const string RegistryArtifactId = @"RegistryArtifactId";
    private const string TableNameText = @"MS_REGISTRIES_ITEMS_BY_ARTIFACT";

    private int _registryCount;
    private int _itemsCount;

    public override string TableName
    {
        get { return TableNameText; }
    }

    protected override string GetCountColumnName()
    {
        return TableNameText;
    }

    /// <summary>
    /// The names appended here must stay in the same order as the values appended in
    /// GetSpecificValuesToStore, so that RegistryCount pairs with _registryCount and ItemsCount
    /// pairs with _itemsCount.
    /// </summary>
    protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
    {
        return base.GetSpecificFieldsToStore(dbEngine)
            .Concat(new[] {RegistryCount, ItemsCount});
    }

    protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
    {
        return base.GetSpecificValuesToStore(dbEngine)
            .Concat(new object[] {_registryCount, _itemsCount});
    }

    /// <summary>
    /// Both counts stay 0 until InitializeSpecificByReader fills them.
    /// </summary>
    [Obsolete("Used only by ORM")] public ItemCountRecord()
    {
    }

    /// <summary>
    /// The parameter order differs from InsertRecord, where registryCount comes before
    /// virtualArtifactOrder. For example, InsertRecord(tx, 5, 1, 3, 0, 10) builds artifact 5,
    /// profile 1, order 0, registry count 3 and item count 10.
    /// </summary>
    private ItemCountRecord(int artifactId, int profileId, int virtualArtifactOrder, int registryCount,
        int itemCount)
        : base(artifactId, profileId, virtualArtifactOrder)
    {
        _registryCount = registryCount;
        _itemsCount = itemCount;
    }

    protected override ItemCountRecord InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader,
        object additionalArg)
    {
        // The counts are read from their own columns first, and the base initializer then fills
        // the shared fields and supplies the returned record.
        _registryCount = DataReaderExtensions2.GetInt(reader, RegistryCount);
        _itemsCount = DataReaderExtensions2.GetInt(reader, ItemsCount);

        return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
    }

    public static int GetRecursiveItemCount(int artifactId)
    {
        // Filters on RegistryArtifactId equal to artifactId and counts using the
        // ItemsCountRecursive column.
        return ExecuteCount(ItemsCountRecursive,
            GetParameterBinder().Equal(RegistryArtifactId, artifactId, null), TableNameText, null);
    }

    public static IReadOnlyDictionary<int, int> ToDictionaryWhere(IEnumerable<int> ids, Func<int, bool> isRegistry)
    {
        // The item count depends on isRegistry. If isRegistry(Id) is true, _itemsCount is used;
        // otherwise the base GetCount() is used. For example, a record with items 7 and base count
        // 2 yields 7 for a registry and 2 otherwise.
        return BuildCountMap(ids, x => x._registryCount, x => isRegistry(x.Id) ? x._itemsCount : x.GetCount());
    }

    public static void SaveRecord(IDbTransaction dbTransaction, IProfile profile)
    {
        ExecuteInTransaction(dbTransaction, TableNameText, GetProfileKey(profile));
    }

    public static void InsertRecord(IDbTransaction dbTransaction, int artifactId, int profileId, int registryCount,
        int virtualArtifactOrder, int itemCount)
    {
        AggregateCountRecord<ItemCountRecord>.SaveRecord(dbTransaction,
            new ItemCountRecord(artifactId, profileId, virtualArtifactOrder, registryCount,
                itemCount));
    }
}
