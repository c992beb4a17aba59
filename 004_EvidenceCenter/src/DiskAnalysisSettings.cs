/*
 * Stores each disk's analysis options as XML text in a database table, one row per disk under
 * setting kind Disk. Saving runs inside a transaction that deletes the disk's existing Disk row
 * and inserts a new entity holding the serialized options. The batch save pairs options with disks
 * by id and writes them all in one transaction. Loading looks up that row and deserializes it
 * inside a logging handler, and OptionsCache keeps one loaded result per disk id.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Fennetor.Core.Logging;
using EvidenceCenter.Base.DataModel.Options;
using EvidenceCenter.Database;

public class DiskAnalysisSettings : DiskBackedEntity<DiskAnalysisSettings>
{
    public const string TableNameText = "DiskAnalysisSettings";
    public const string SettingIdColumn = "SettingId";
    public const string SettingValueColumn = "SettingValue";

    private SettingKind settingId;
    private string settingValue;

    /// <summary>
    /// Resolved again on each access rather than stored in a field.
    /// </summary>
    private static IDatabaseSession Session => AppServices.GetPrimaryFilter();

    private static SqlRepository Storage => Session.ModelHelper;

    public enum SettingKind
    {
        Unset = 0
        , Primary = 1
        , Secondary = 2
        , Tertiary = 3
        , Disk = 4
    }

    /// <summary>
    /// Nothing here removes entries, so options saved after a disk's first load are not seen
    /// through an existing cache.
    /// </summary>
    public class OptionsCache
    {
        #region setting cache
        public DiskAnalysisOptions GetCachedOptions(int diskId)
        {
            // A null load result is cached too. Under concurrent first access,
            // ConcurrentDictionary may run LoadOptions more than once for the same id.
            return cache.GetOrAdd(diskId, LoadOptions);
        }

        private readonly ConcurrentDictionary<int, DiskAnalysisOptions> cache = new ConcurrentDictionary<int, DiskAnalysisOptions>();
        #endregion
    }

    public static void SaveOptionsBatch(IReadOnlyCollection<IVolume> allDisks, IReadOnlyList<DiskAnalysisOptions> deserializedOptions)
    {
        if (deserializedOptions == null)
            return;
        if (allDisks == null)
            return;

        // Keeps one options object per DiskId using default int equality, giving a lookup keyed by
        // disk id.
        var deserializedSettings = EnumerableExtensions.DistinctByWithComparer<int, DiskAnalysisOptions>(deserializedOptions, o => o.DiskId, null);

        // All disks share one transaction, so the whole batch is committed or rolled back
        // together.
        Session.RunWithTransaction(transaction =>
        {
            foreach (var disk in allDisks)
            {
                // Disks with no matching options are skipped, and options whose DiskId matches no
                // disk are never saved.
                if (!deserializedSettings.TryGetValue(disk.Id, out var settings))
                    continue;
                SaveOptions(transaction, disk.Id, settings);
            }
        });
    }

    public static void SaveOptions(int diskId, DiskAnalysisOptions options)
    {
        Session.RunWithTransaction(transaction => SaveOptions(transaction, diskId, options));
    }

    private static string Serialize(DiskAnalysisOptions settings)
    {
        try
        {
            var serializer = new XmlSerializer(typeof(DiskAnalysisOptions));
            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, settings);
                return writer.ToString();
            }
        }
        catch
        {
            ((IBasicLogger)AppServices.SecondaryStore).LogMessage("Cannot serialize analysis options for disk ID {0}", settings.DiskId);
            // The empty string is still stored by SaveOptions, and Deserialize later reads it back
            // as null.
            return string.Empty;
        }  
    }

    private static DiskAnalysisOptions Deserialize(int diskId, string serializedSettings)
    {
        // Covers both a missing row, where the caller passes null, and an empty stored value.
        if (string.IsNullOrEmpty(serializedSettings))
            return null;
        try
        {
            var serializer = new XmlSerializer(typeof(DiskAnalysisOptions));
            // The XML reader forbids DTDs and has no resolver for external entities.
            using (var reader = new StringReader(serializedSettings))
            using (var xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                return serializer.Deserialize(xmlReader) as DiskAnalysisOptions;
        }
        catch
        {
            ((IBasicLogger)AppServices.SecondaryStore).LogMessage("Cannot deserialize analysis options for disk ID {0}, serialized value: '{1}'", diskId, serializedSettings);
            // Rethrown after logging, so the failure reaches the handler around LoadOptions.
            throw;
        }
    }

    public static void DeleteOptions(int diskId)
    {
        // Removes every row for the disk, whatever its SettingId, not only the Disk row.
        Storage.DeleteWhere(TableNameText, ResourceLookup.Equal("DiskId", diskId));
    }

    /// <summary>
    /// Each call replaces any earlier SettingKind.Disk row for the same disk with a new row.
    /// </summary>
    private static void SaveOptions(IDbTransaction tran, int diskId, DiskAnalysisOptions settings)
    {
        var storage = Storage;
        // The delete and the following insert share the transaction, so a failed insert does not
        // leave the disk with its old row removed once the transaction is rolled back.
        using (var command = Session.CreateCommand("DELETE FROM " + TableNameText + " WHERE DiskId = @diskId AND SettingId = @settingId", tran))
        {
            var diskParameter = command.CreateParameter();
            diskParameter.ParameterName = "@diskId";
            diskParameter.Value = diskId;
            command.Parameters.Add(diskParameter);
            var settingParameter = command.CreateParameter();
            settingParameter.ParameterName = "@settingId";
            // Stored as an int to match how GetSpecificValuesToStore writes the SettingId column.
            settingParameter.Value = (int)SettingKind.Disk;
            command.Parameters.Add(settingParameter);
            command.ExecuteNonQuery();
        }
        var setting = new DiskAnalysisSettings();
        ((DiskBackedEntity<DiskAnalysisSettings>)setting).SetDiskId(diskId);
        setting.SetId(SettingKind.Disk);
        setting.SetValue(Serialize(settings));
        storage.InsertEnumerableInTransaction(tran, new[] { setting });
    }

    public static DiskAnalysisOptions LoadOptions(int diskId)
    {
        return ExceptionHelper.SafeLoggedHandler((IBasicLogger)AppServices.SecondaryStore,
            () =>
            {
                var condition = ResourceLookup.And(ResourceLookup.Equal("DiskId", diskId), ResourceLookup.Equal("SettingId", (int)SettingKind.Disk));
                // If several rows match, only the first one returned is used.
                var setting = Storage.FindFirst<DiskAnalysisSettings>(condition, null);
                // With no matching row, setting is null, so null reaches Deserialize and the
                // result is null.
                return Deserialize(diskId, setting?.GetValue());
            }, null);
    }

    public override string TableName => TableNameText;
    public override DbGroup DbGroup => DbGroup.Main;

    public SettingKind GetId()
    {
        return settingId;
    }

    public void SetId(SettingKind value)
    {
        settingId = value;
    }

    public string GetValue()
    {
        return settingValue;
    }

    public void SetValue(string value)
    {
        settingValue = value;
    }

    protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
    {
        // These names must stay in the same order as the values in GetSpecificValuesToStore.
        return base.GetSpecificFieldsToStore(dbEngine).Concat(new[] { "SettingId", "SettingValue" });
    }

    protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
    {
        return base.GetSpecificValuesToStore(dbEngine).Concat(new object[] { GetId(), GetValue() });
    }

    protected override DiskAnalysisSettings InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
        // The int is cast without a range check, so an unknown stored number becomes an unnamed
        // SettingKind value.
        SetId((SettingKind)DataReaderExtensions2.GetInt(reader, "SettingId"));
        SetValue(DataReaderExtensions2.GetString(reader, "SettingValue"));
        return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
    }
}
