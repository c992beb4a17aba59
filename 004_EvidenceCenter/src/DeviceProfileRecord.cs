/*
 * Defines a stored device profile record that holds a profile id, an artifact type id, a data
 * profile type and a list of column ids, with the list kept as one comma-joined string. Values
 * arrive through the constructor or through InitializeSpecificByReader and leave through
 * GetSpecificFieldsToStore and GetSpecificValuesToStore. GetColumnIds parses the stored string
 * again on each call. The other classes report a fixed subkind descriptor, or build a registry
 * item through the base factory and then set a fixed artifact type on it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

public class DeviceProfileRecord : EntityBase<DeviceProfileRecord>, IGroupDescriptor, IDbRecord
{
    /// <summary>
    /// Both joining in SetColumnIds and splitting in ArtifactColumnIdsFromString use this
    /// separator, so changing it makes strings that are already stored parse differently.
    /// </summary>
    const string Separator = ",";

    const string DeviceProfileIdColumnName = "DeviceProfileId";

    #region Required by ORM

    int deviceProfileId;

    int dataProfileType;

    protected int GetDeviceProfileId()
    {
        return this.deviceProfileId;
    }

    protected int GetDataProfileType()
    {
        return this.dataProfileType;
    }

    int ArtifactTypeId { get; set; }

    /// <summary>
    /// Holds the column ids in their stored form, for example ids 3, 7 and 12 become "3,7,12".
    /// </summary>
    string _artifactColumnIdsString;

    /// <summary>
    /// Returns a new list on each call, so changing that list does not change the record; call
    /// SetColumnIds to keep changes.
    /// </summary>
    public IList<int> GetColumnIds()
    {
        return ArtifactColumnIdsFromString();
    }

    /// <summary>
    /// An empty list is stored as an empty string, which reads back as an empty list, while a null
    /// list makes string.Join throw.
    /// </summary>
    public void SetColumnIds(IList<int> value)
    {
        this._artifactColumnIdsString = string.Join(Separator, value);
    }

    public override EvidenceCenter.Database.DbGroup DbGroup
    {
        get { return EvidenceCenter.Database.DbGroup.Main; }
    }

    public string GroupPath
    {
        get { return string.Empty; }
    }

    public string GroupName
    {
        get { return DeviceProfileIdColumnName; }
    }

    public override string TableName
    {
        // The table name is worked out again on each access from the database engine of the
        // primary filter.
        get { return ColumnNames.CarvedColumnsName(AppServices.GetPrimaryFilter().DbEngine); }
    }

    protected override IEnumerable<string> GetSpecificFieldsToStore(EvidenceCenter.Database.DbEngine dbEngine)
    {
        // These names must line up by position with the values in GetSpecificValuesToStore and
        // match the column names read in InitializeSpecificByReader.
        return new[] { "DeviceProfileId", "ArtifactTypeId", "ColumnIds", "DataProfileType" };
    }

    protected override IEnumerable<object> GetSpecificValuesToStore(EvidenceCenter.Database.DbEngine dbEngine)
    {
        return new object[] { this.deviceProfileId, ArtifactTypeId, this._artifactColumnIdsString, this.dataProfileType };
    }

    #endregion

    /// <summary>
    /// Leaves the ids at zero and the column string null until InitializeSpecificByReader fills
    /// them.
    /// </summary>
    [Obsolete("Used only by ORM")]
    public DeviceProfileRecord()
    {
    }

    public DeviceProfileRecord(int deviceProfileId, int artifactTypeId, ArtifactKind processingTypeId, IEnumerable<EvidenceCenter.Base.Registry.RegistryColumnId> columnIds)
    {
        this.deviceProfileId = deviceProfileId;
        this.dataProfileType = (int)processingTypeId;
        // The enum ids are cast to their integer values before joining, so the stored string holds
        // numbers, not names.
        this.SetColumnIds(columnIds.Select(columnId => (int)columnId).ToList());
        this.ArtifactTypeId = artifactTypeId;
    }

    protected override DeviceProfileRecord InitializeSpecificByReader(EvidenceCenter.Database.DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
        this.deviceProfileId = DataReaderExtensions2.GetInt(reader, "DeviceProfileId");
        this.ArtifactTypeId = DataReaderExtensions2.GetInt(reader, "ArtifactTypeId");
        this.dataProfileType = DataReaderExtensions2.GetInt(reader, "DataProfileType");
        // The string is kept as read, and parsing waits until GetColumnIds is called.
        this._artifactColumnIdsString = DataReaderExtensions2.GetString(reader, "ColumnIds");
        return this;
    }

    IList<int> ArtifactColumnIdsFromString()
    {
        // A null string, as in a record built by the parameterless constructor and never read,
        // gives an empty list, the same as an empty string.
        if (string.IsNullOrEmpty(this._artifactColumnIdsString))
        {
            return new List<int>();
        }
        // RemoveEmptyEntries drops the empty pieces left by doubled or trailing commas, so "3,,7,"
        // gives "3" and "7".
        var items = this._artifactColumnIdsString.Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries);
        var columnIds = new List<int>();
        for (var i = 0; i != items.Length; ++i)
        {
            var item = items[i];
            int columnId;
            // Pieces that are not integers are skipped instead of throwing, so "3,x,7" gives 3 and
            // 7.
            if (!int.TryParse(item, out columnId))
            {
                continue;
            }
            columnIds.Add(columnId);
        }
        return columnIds;
    }
}

public sealed class KeyRecord : DescribedItemBase
{
    public override ArtifactSubKind Descriptor() => ArtifactSubKind.Sub47;
}

public sealed class ValueRecord : DescribedItemBase
{
    public override ArtifactSubKind Descriptor() => ArtifactSubKind.Sub46;
}

public class ReaderBackedRecord : RegistryArtifact
{
    public override ArtifactSubKind Descriptor() => ArtifactSubKind.Sub25;

    /// <summary>
    /// Reads no columns of its own from the reader and returns the same instance.
    /// </summary>
    protected sealed override RegistryArtifact InitializeSpecificByReader(EvidenceCenter.Database.DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
        return this;
    }
}

public sealed class RegistryFileRecord : DescribedItemBase
{
    public override ArtifactSubKind Descriptor() => ArtifactSubKind.Sub38;
}

public sealed class RegistryItemFactory : RegistryItemFactoryBase
{
    /// <summary>
    /// Copies the source's name, description, path, creation time, size and length into a new item,
    /// then sets its ArtifactType to Kind19.
    /// </summary>
    public static EvidenceCenter.DataModel.Registry.ItemBase Create(IFileContentSource yn)
    {
        var result = RegistryItemFactoryBase.CreateRegistryItem(yn.Name, yn.Description, yn.Path, yn.Created, yn.Size, yn.Length);
        result.ArtifactType = ArtifactKind.Kind19;
        return result;
    }
}

public sealed class ServiceRecord : DescribedItemBase
{
    public override ArtifactSubKind Descriptor() => ArtifactSubKind.Sub51;
}

public sealed class ServiceItemFactory : RegistryItemFactoryBase
{
    public static EvidenceCenter.DataModel.Registry.ItemBase Create(IFileContentSource yn)
    {
        var result = RegistryItemFactoryBase.CreateRegistryItem(yn.Name, yn.Description, yn.Path, yn.Created, yn.Size, yn.Length);
        result.ArtifactType = ArtifactKind.Kind54;
        return result;
    }
}

public sealed class TaskRecord : DescribedItemBase
{
    public override ArtifactSubKind Descriptor() => ArtifactSubKind.Sub36;
}

public sealed class TimelineItemFactory : RegistryItemFactoryBase
{
    /// <summary>
    /// Because this method hides the base method with new, calls made through
    /// RegistryItemFactoryBase.CreateRegistryItem still get items without Kind22, and only calls
    /// through this class set it.
    /// </summary>
    public static new EvidenceCenter.DataModel.Registry.ItemBase CreateRegistryItem(string name, string description, string path, DateTime created, long size, long length)
    {
        var result = RegistryItemFactoryBase.CreateRegistryItem(name, description, path, created, size, length);
        result.ArtifactType = ArtifactKind.Kind22;
        return result;
    }
}

public sealed class ProcessRecord : DescribedItemBase
{
    public override ArtifactSubKind Descriptor() => ArtifactSubKind.Sub53;
}

public class SoftwareLinkRecord : RegistryArtifact
{
    public override ArtifactSubKind Descriptor() => ArtifactSubKind.Sub2;

    public SoftwareLinkRecord()
    {
    }

    /// <summary>
    /// The parameterless constructor leaves kind, software and items unset, and this one fills all
    /// three from its arguments.
    /// </summary>
    public SoftwareLinkRecord(EvidenceCenter.DataModel.Registry.ItemBase item, ArtifactCategory2 download, EvidenceCenter.Base.Software software)
    {
        this.SetKind(download);
        this.SetSoftware(software);
        this.AddItem(item);
    }

    protected sealed override RegistryArtifact InitializeSpecificByReader(EvidenceCenter.Database.DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
        return this;
    }
}

public class SoftwareRecord : RegistryArtifact
{
    public override ArtifactSubKind Descriptor() => ArtifactSubKind.Sub39;

    /// <summary>
    /// Like ReaderBackedRecord, reads nothing more from the reader.
    /// </summary>
    protected sealed override RegistryArtifact InitializeSpecificByReader(EvidenceCenter.Database.DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
        return this;
    }
}
