/*
 * Builds in-memory registry artifact items (ItemBase) through static factory methods, and defines
 * RegistryArtifact subclasses that differ only in the fixed sub-kind their Descriptor returns.
 * Every Create method goes through CreateRegistryItem, which constructs the item with
 * ArtifactKind.Kind2 and fills the value-name and value-type columns. The caller then overwrites
 * ArtifactType and adds its own columns, so the last assignment decides the kind. CreateTypedItem
 * instantiates a TypedItemFactoryBase subclass only to pick, through virtual calls, the artifact
 * kind and how the timestamp is decoded from the metadata object.
 */
using System;
using System.Data;
using EvidenceCenter.Base.Registry;
using EvidenceCenter.DataModel.Registry;

public sealed class ShellBagEntry : DescribedItemBase
{
    /// <summary>
    /// Overrides the Sub3 default from DescribedItemBase; the reader initialization stays the
    /// inherited sealed no-op.
    /// </summary>
    public override ArtifactSubKind Descriptor()
    {
        return ArtifactSubKind.Sub26;
    }

    public ShellBagEntry()
    {
    }
}

/// <summary>
/// Base for entries that need nothing from the database row: subclasses override only Descriptor,
/// because reader initialization is sealed here.
/// </summary>
public abstract class DescribedItemBase : RegistryArtifact
{
    public override ArtifactSubKind Descriptor()
    {
        return ArtifactSubKind.Sub3;
    }

    /// <summary>
    /// Sealed so no subclass can read columns; the reader and additional argument are ignored and
    /// the same instance is returned.
    /// </summary>
    protected sealed override RegistryArtifact InitializeSpecificByReader(EvidenceCenter.Database.DbEngine dbEngine,
        IDataReader reader, object additionalArg)
    {
        return this;
    }

    protected DescribedItemBase()
    {
    }
}

public sealed class RecentDocumentItemFactory : RegistryItemFactoryBase
{
    /// <summary>
    /// The access time goes into the creation-time slot of CreateRegistryItem, and the kind is then
    /// changed from Kind2 to Kind12.
    /// </summary>
    public static ItemBase CreateRecentDocumentItem(
        string sFileName,
        string sEntity,
        string sPath,
        DateTime dAccessedDateTimeUtc,
        string sValue,
        long iItemId,
        long iItemDocId)
    {
        ItemBase item = CreateRegistryItem(sFileName, sEntity, sPath, dAccessedDateTimeUtc, iItemId, iItemDocId);
        item.ArtifactType = ArtifactKind.Kind12;
        item.SetColumnValue(RegistryColumnId.RecentDocName, sValue);
        return item;
    }

    public RecentDocumentItemFactory()
    {
    }
}

/// <summary>
/// Обертка для реестрового объекта.<br/>
/// </summary>
public abstract class RegistryItemFactoryBase
{
    /// <summary>
    /// Shared first step for every factory: the item starts as Kind2, sEntity becomes the value
    /// name and sPath the value type. Callers that need another kind must reassign ArtifactType
    /// after this returns.
    /// </summary>
    protected static ItemBase CreateRegistryItem(
        string sFileName,
        string sEntity,
        string sPath,
        DateTime dCreatedDateTimeUtc,
        long iItemId,
        long iItemDocId)
    {
        ItemBase item = new ItemBase(sFileName, dCreatedDateTimeUtc, ArtifactKind.Kind2, iItemId, iItemDocId);
        item.SetColumnValue(RegistryColumnId.RegValueName, sEntity);
        item.SetColumnValue(RegistryColumnId.RegValueType, sPath);
        return item;
    }

    /// <summary>
    /// Thin wrapper so callers decode timestamps at any offset in raw value data; startPos is
    /// handed to DateParser unchanged, together with a fixed false flag.
    /// </summary>
    public static DateTime DecodeFileTime(byte[] data, int startPos)
    {
        return DateParser.FromByteArray(data, startPos, false);
    }

    protected RegistryItemFactoryBase()
    {
    }
}

public sealed class JumpListEntry : DescribedItemBase
{
    public override ArtifactSubKind Descriptor()
    {
        return ArtifactSubKind.Sub49;
    }

    public JumpListEntry()
    {
    }
}

public class ServiceEntry : DescribedItemBase
{
    public override ArtifactSubKind Descriptor()
    {
        return ArtifactSubKind.Sub54;
    }

    public ServiceEntry()
    {
    }
}

public class ApplicationItemFactory : RegistryItemFactoryBase
{
    public static ItemBase CreateApplicationItem(INamedItem regValues)
    {
        // Size and Length fill the item id and document id arguments, and Title goes to
        // ApplicationName after the kind becomes Kind57.
        ItemBase item = CreateRegistryItem(regValues.Name, regValues.Description, regValues.Path,
            regValues.Created, regValues.Size, regValues.Length);
        item.ArtifactType = ArtifactKind.Kind57;
        item.SetColumnValue(RegistryColumnId.ApplicationName, regValues.Title);
        return item;
    }

    public ApplicationItemFactory()
    {
    }
}

public sealed class ApplicationStartupFactory : RegistryItemFactoryBase
{
    public static ItemBase CreateApplicationStartupItem(INamedItem regValues)
    {
        // Description is used twice, as the value name and as ApplicationName, while Title is
        // stored as the startup data.
        ItemBase item = CreateRegistryItem(regValues.Name, regValues.Description, regValues.Path,
            regValues.Created, regValues.Size, regValues.Length);
        item.ArtifactType = ArtifactKind.Kind13;
        item.SetColumnValue(RegistryColumnId.ApplicationName, regValues.Description);
        item.SetColumnValue(RegistryColumnId.ApplicationStartupData, regValues.Title);
        return item;
    }

    public ApplicationStartupFactory()
    {
    }
}

public sealed class CommandEntry : DescribedItemBase
{
    public override ArtifactSubKind Descriptor()
    {
        return ArtifactSubKind.Sub23;
    }

    public CommandEntry()
    {
    }
}

public sealed class ProgramFolderEntry : DescribedItemBase
{
    public override ArtifactSubKind Descriptor()
    {
        return ArtifactSubKind.Sub52;
    }

    public ProgramFolderEntry()
    {
    }
}

public class ModifiedItemFactory : RegistryItemFactoryBase
{
    public static ItemBase CreateModifiedItem(
        IFileMetadata attributes,
        string sEntity,
        DateTime LastModificationTimeUtc)
    {
        // The last modification time goes to its own date column; the creation time passed to the
        // constructor still comes from attributes.Created.
        ItemBase item = CreateRegistryItem(attributes.Name, attributes.Description, attributes.Path,
            attributes.Created, attributes.Size, attributes.Length);
        item.ArtifactType = ArtifactKind.Kind55;
        item.SetColumnValue(RegistryColumnId.ApplicationName, sEntity);
        item.SetDateTimeValue(RegistryColumnId.ModificationTimeUtc, LastModificationTimeUtc);
        return item;
    }

    public ModifiedItemFactory()
    {
    }
}

public sealed class FileTimeItem : TypedItemFactoryBase
{
    protected override DateTime GetTimestamp(IFileMetadata dboValue, bool isLastModificationTimeUtc)
    {
        // Only metadata that also exposes file content can be decoded; any other object yields the
        // parser's default date.
        IFileContentSource source = dboValue as IFileContentSource;
        if (source == null)
        {
            return DateParser.DefaultValue();
        }

        // Reads the first eight bytes of the content as a little-endian Int64, so content shorter
        // than eight bytes cannot be decoded here.
        long llVal = EndianBitConverter.ForLittleEndian().ToInt64(source.GetContent(), 0L);
        DateTime time;
        // The flag chooses the decoding: true splits the value into halves, false treats it as
        // Windows ticks. The Boolean parse result is not checked; whatever the parser writes to
        // time is returned.
        if (isLastModificationTimeUtc)
        {
            DateParser.TryParseLongHalves(llVal, out time);
        }
        else
        {
            DateParser.TryParseWindowsTicks(llVal, out time);
        }
        return time;
    }

    /// <summary>
    /// Тип артефакта
    /// </summary>
    internal override ArtifactKind GetArtifactType()
    {
        return ArtifactKind.Kind9;
    }

    public FileTimeItem()
    {
    }
}

public abstract class TypedItemFactoryBase : RegistryItemFactoryBase
{
    public TypedItemFactoryBase()
    {
    }

    /// <summary>
    /// T must have a parameterless constructor because a throwaway instance is created only to
    /// dispatch GetArtifactType and GetTimestamp. Example: a sub-type whose integer value is 5 with
    /// the flag true stores "5" and "1", plus the timestamp T decodes.
    /// </summary>
    public static ItemBase CreateTypedItem<T>(IFileMetadata attributes, ArtifactKind4 itemSubType, bool isLastModificationTimeUtc) where T : TypedItemFactoryBase, new()
    {
        T tobj = new T();
        ItemBase item = CreateRegistryItem(attributes.Name, attributes.Description, attributes.Path,
            attributes.Created, attributes.Size, attributes.Length);
        item.ArtifactType = tobj.GetArtifactType();
        item.SetColumnValue(RegistryColumnId.ShellLinkItemAppId,
            ((int)itemSubType).ToString());
        item.SetColumnValue(RegistryColumnId.ShellLinkItemIsLmt, (isLastModificationTimeUtc) ? "1" : "0");
        item.SetDateTimeValue(RegistryColumnId.TimeArtifactValue,
            tobj.GetTimestamp(attributes, isLastModificationTimeUtc));
        return item;
    }

    /// <summary>
    /// Default for subclasses that cannot decode a time: the column gets the parser's default date.
    /// </summary>
    protected virtual DateTime GetTimestamp(IFileMetadata dboValue, bool isLastModificationTimeUtc)
    {
        return DateParser.DefaultValue();
    }

    /// <summary>
    /// Kind7 applies only when a subclass does not override this; both subclasses shown override
    /// it.
    /// </summary>
    internal virtual ArtifactKind GetArtifactType()
    {
        return ArtifactKind.Kind7;
    }
}

public sealed class MruListEntry : DescribedItemBase
{
    public override ArtifactSubKind Descriptor()
    {
        return ArtifactSubKind.Sub48;
    }

    public MruListEntry()
    {
    }
}

public sealed class NumberedItemFactory : OptionalItemFactoryBase
{
    public static ItemBase CreateNumberedItem(
        int iProcessId,
        string sApplicationName,
        string sLastPath,
        string sFileName,
        string sEntity,
        string sPath,
        DateTime dCreatedDateTimeUtc,
        long iItemId,
        long iItemDocId)
    {
        // The int process id converts implicitly to int?, so this path always writes ProcessId;
        // for example 1234 is stored as "1234".
        ItemBase item = CreateOptionalItem(iProcessId, sFileName, sEntity, sPath, dCreatedDateTimeUtc, iItemId,
            iItemDocId);
        // Replaces the Kind20 that CreateOptionalItem assigned.
        item.ArtifactType = ArtifactKind.Kind28;
        item.SetColumnValue(RegistryColumnId.ApplicationName, sApplicationName);
        item.SetColumnValue(RegistryColumnId.LastPath, sLastPath);
        return item;
    }

    public NumberedItemFactory()
    {
    }
}

public abstract class OptionalItemFactoryBase : RegistryItemFactoryBase
{
    protected static ItemBase CreateOptionalItem(
        int? iProcessId,
        string sFileName,
        string sEntity,
        string sPath,
        DateTime dCreatedDateTimeUtc,
        long iItemId,
        long iItemDocId)
    {
        ItemBase result = CreateRegistryItem(sFileName, sEntity, sPath, dCreatedDateTimeUtc, iItemId, iItemDocId);
        result.ArtifactType = ArtifactKind.Kind20;
        // A null process id leaves the ProcessId column unset rather than writing an empty value.
        if (iProcessId.HasValue)
        {
            result.SetColumnValue(RegistryColumnId.ProcessId, iProcessId.Value.ToString());
        }
        return result;
    }

    protected OptionalItemFactoryBase()
    {
    }
}

public sealed class UserAssistEntry : DescribedItemBase
{
    public override ArtifactSubKind Descriptor()
    {
        return ArtifactSubKind.Sub16;
    }

    public UserAssistEntry()
    {
    }
}

public sealed class TypedPathItem : TypedItemFactoryBase
{
    protected override DateTime GetTimestamp(IFileMetadata dboValue, bool isLastModificationTimeUtc)
    {
        // Requires metadata that carries an offset; without it the default date is returned.
        IItemOffset offset = dboValue as IItemOffset;
        if (offset == null)
        {
            return DateParser.DefaultValue();
        }

        // The offset is cast to int and read as a 32-bit time, in UTC when the flag is true and
        // local time otherwise.
        if (isLastModificationTimeUtc)
        {
            return DateParser.FromInt32Utc((int)offset.Offset);
        }
        return DateParser.FromInt32Local((int)offset.Offset);
    }

    /// <summary>
    /// Тип артефакта
    /// </summary>
    internal override ArtifactKind GetArtifactType()
    {
        return ArtifactKind.Kind8;
    }

    public TypedPathItem()
    {
    }
}

/// <summary>
/// Repeats the DescribedItemBase pattern but derives directly from RegistryArtifact, so its sealed
/// no-op reader override is declared here.
/// </summary>
public class ServiceDisplayEntry : RegistryArtifact
{
    public override ArtifactSubKind Descriptor()
    {
        return ArtifactSubKind.Sub18;
    }

    protected sealed override RegistryArtifact InitializeSpecificByReader(EvidenceCenter.Database.DbEngine dbEngine,
        IDataReader reader, object additionalArg)
    {
        return this;
    }

    public ServiceDisplayEntry()
    {
    }
}
