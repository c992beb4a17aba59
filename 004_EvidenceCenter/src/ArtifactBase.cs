/// <summary>
/// Assigns a classification to each artifact class in one of two ways. Classes derived from
/// DescribedItemBase, directly or through RecordBase, override Descriptor to return a fixed
/// ArtifactSubKind. A subclass override replaces its parent's value. Classes derived from
/// RegistryItemFactoryBase or OptionalItemFactoryBase instead expose a static factory: it gets an
/// ItemBase from the base class's creator, sets ArtifactType to a fixed ArtifactKind, fills one or
/// two type-specific columns from its arguments, and returns that item. The factory classes declare
/// no fields.
/// </summary>
public class ArtifactBase : RecordBase {
    public override ArtifactSubKind Descriptor() {
        return ArtifactSubKind.Sub9;
    }
}
/// <summary>
/// Declares no members, so it supplies no Descriptor of its own. ArtifactBase, DriverArtifact,
/// ModuleArtifact, ConfigArtifact and FileArtifactBase derive through it and each override
/// Descriptor themselves.
/// </summary>
public class RecordBase : DescribedItemBase {
}
public sealed class SealedArtifactBase : ArtifactBase {
    /// <summary>
    /// Replaces ArtifactBase's Sub9. An instance referenced as ArtifactBase still reports Sub11,
    /// because the override is virtual dispatch.
    /// </summary>
    public override ArtifactSubKind Descriptor() {
        return ArtifactSubKind.Sub11;
    }
}
public sealed class SealedDeviceArtifact : DescribedItemBase {
    public override ArtifactSubKind Descriptor() {
        return ArtifactSubKind.Sub4;
    }
}
public sealed class ReferenceArtifact : DescribedItemBase {
    public override ArtifactSubKind Descriptor() {
        return ArtifactSubKind.Sub30;
    }
}
public sealed class MountedDeviceArtifact : RegistryItemFactoryBase {
    /// <summary>
    /// The device argument comes first, ahead of the shared fields. Callers passing arguments
    /// positionally must keep that order, since every parameter before created is a string and a
    /// swap would not be caught by the compiler.
    /// </summary>
    public static EvidenceCenter.DataModel.Registry.ItemBase CreateMountedDeviceItem(string device, string name, string description, string path, System.DateTime created, long size, long length) {
        // The shared fields are set by the base creator first. The artifact kind and column below
        // are then applied to the item it returned.
        EvidenceCenter.DataModel.Registry.ItemBase item = RegistryItemFactoryBase.CreateRegistryItem(name, description, path, created, size, length);
        item.ArtifactType = ArtifactKind.Kind14;
        item.SetColumnValue(EvidenceCenter.Base.Registry.RegistryColumnId.MountedHardwareDevice, device);
        return item;
    }
}
public sealed class DriverArtifact : RecordBase {
    public override ArtifactSubKind Descriptor() {
        return ArtifactSubKind.Sub6;
    }
}
public sealed class ModuleArtifact : RecordBase {
    public override ArtifactSubKind Descriptor() {
        return ArtifactSubKind.Sub7;
    }
}
public sealed class ServiceArtifact : DescribedItemBase {
    public override ArtifactSubKind Descriptor() {
        return ArtifactSubKind.Sub29;
    }
}
public sealed class UserArtifact : DescribedItemBase {
    public override ArtifactSubKind Descriptor() {
        return ArtifactSubKind.Sub27;
    }
}
public sealed class SharedFolderArtifact : DescribedItemBase {
    public override ArtifactSubKind Descriptor() {
        return ArtifactSubKind.Sub31;
    }
}
public sealed class FileArtifact : RegistryItemFactoryBase {
    /// <summary>
    /// Has the same parameter order as CreateFilepathItem and CreateDocumentItem, with filepath
    /// between created and size. The three differ only in the ArtifactKind they stamp: Kind15 here,
    /// Kind18 and Kind16 there.
    /// </summary>
    public static EvidenceCenter.DataModel.Registry.ItemBase CreateFileItem(string name, string description, string path, System.DateTime created, string filepath, long size, long length) {
        EvidenceCenter.DataModel.Registry.ItemBase item = RegistryItemFactoryBase.CreateRegistryItem(name, description, path, created, size, length);
        item.ArtifactType = ArtifactKind.Kind15;
        item.SetColumnValue(EvidenceCenter.Base.Registry.RegistryColumnId.Filepath, filepath);
        return item;
    }
}
public sealed class ProcessArtifact : DescribedItemBase {
    public override ArtifactSubKind Descriptor() {
        return ArtifactSubKind.Sub28;
    }
}
public sealed class FilepathArtifact : RegistryItemFactoryBase {
    public static EvidenceCenter.DataModel.Registry.ItemBase CreateFilepathItem(string name, string description, string path, System.DateTime created, string filepath, long size, long length) {
        EvidenceCenter.DataModel.Registry.ItemBase item = RegistryItemFactoryBase.CreateRegistryItem(name, description, path, created, size, length);
        item.ArtifactType = ArtifactKind.Kind18;
        item.SetColumnValue(EvidenceCenter.Base.Registry.RegistryColumnId.Filepath, filepath);
        return item;
    }
}
public sealed class ShortcutArtifact : DescribedItemBase {
    public override ArtifactSubKind Descriptor() {
        return ArtifactSubKind.Sub41;
    }
}
public sealed class RegistryRecordArtifact : RegistryItemFactoryBase {
    /// <summary>
    /// Every value is read from record. A null record therefore fails on the first member access,
    /// before any item is created.
    /// </summary>
    public static EvidenceCenter.DataModel.Registry.ItemBase CreateFromRegistryRecord(INamedItem record) {
        EvidenceCenter.DataModel.Registry.ItemBase item = RegistryItemFactoryBase.CreateRegistryItem(record.Name, record.Description, record.Path, record.Created, record.Size, record.Length);
        item.ArtifactType = ArtifactKind.Kind33;
        // The Filepath column receives the same record.Path already passed as the path argument,
        // so the item carries that value in both places.
        item.SetColumnValue(EvidenceCenter.Base.Registry.RegistryColumnId.Filepath, record.Path);
        // The record's Title, which is not otherwise passed to the base creator, is stored in the
        // ApplicationName column.
        item.SetColumnValue(EvidenceCenter.Base.Registry.RegistryColumnId.ApplicationName, record.Title);
        return item;
    }
}
public sealed class HostArtifact : DescribedItemBase {
    public override ArtifactSubKind Descriptor() {
        return ArtifactSubKind.Sub24;
    }
}
public sealed class NetworkCardArtifact : RegistryItemFactoryBase {
    /// <summary>
    /// Takes two trailing strings: cardDescription, then serviceName. Swapping them compiles and
    /// silently puts each value in the other's column.
    /// </summary>
    public static EvidenceCenter.DataModel.Registry.ItemBase CreateNetworkCardItem(string name, string description, string path, System.DateTime created, string cardDescription, string serviceName, long size, long length) {
        EvidenceCenter.DataModel.Registry.ItemBase item = RegistryItemFactoryBase.CreateRegistryItem(name, description, path, created, size, length);
        item.ArtifactType = ArtifactKind.Kind17;
        // Both columns are set after ArtifactType, on the item returned by the base creator.
        item.SetColumnValue(EvidenceCenter.Base.Registry.RegistryColumnId.NetworkCardDescription, cardDescription);
        item.SetColumnValue(EvidenceCenter.Base.Registry.RegistryColumnId.NetworkCardServiceName, serviceName);
        return item;
    }
}
public sealed class LeadingPathArtifact : RegistryItemFactoryBase {
    /// <summary>
    /// Here filepath is the first parameter, unlike CreateFileItem where it follows created. Code
    /// switching between these factories must reorder its arguments.
    /// </summary>
    public static EvidenceCenter.DataModel.Registry.ItemBase CreateLeadingPathItem(string filepath, string name, string description, string path, System.DateTime created, long size, long length) {
        EvidenceCenter.DataModel.Registry.ItemBase item = RegistryItemFactoryBase.CreateRegistryItem(name, description, path, created, size, length);
        item.ArtifactType = ArtifactKind.Kind27;
        item.SetColumnValue(EvidenceCenter.Base.Registry.RegistryColumnId.Filepath, filepath);
        return item;
    }
}
public sealed class ConfigArtifact : RecordBase {
    public override ArtifactSubKind Descriptor() {
        return ArtifactSubKind.Sub13;
    }
}
public sealed class ScheduledTaskArtifact : DescribedItemBase {
    public override ArtifactSubKind Descriptor() {
        return ArtifactSubKind.Sub37;
    }
}
public sealed class DocumentArtifact : RegistryItemFactoryBase {
    public static EvidenceCenter.DataModel.Registry.ItemBase CreateDocumentItem(string name, string description, string path, System.DateTime created, string filepath, long size, long length) {
        EvidenceCenter.DataModel.Registry.ItemBase item = RegistryItemFactoryBase.CreateRegistryItem(name, description, path, created, size, length);
        item.ArtifactType = ArtifactKind.Kind16;
        item.SetColumnValue(EvidenceCenter.Base.Registry.RegistryColumnId.Filepath, filepath);
        return item;
    }
}
public class FileArtifactBase : RecordBase {
    public override ArtifactSubKind Descriptor() {
        return ArtifactSubKind.Sub10;
    }
}
public sealed class SealedFileArtifact : FileArtifactBase {
    /// <summary>
    /// Replaces FileArtifactBase's Sub10, so sealed file artifacts are told apart from the unsealed
    /// base by Descriptor alone.
    /// </summary>
    public override ArtifactSubKind Descriptor() {
        return ArtifactSubKind.Sub12;
    }
}
/// <summary>
/// Unlike the other factory classes here, it is not sealed. It builds on OptionalItemFactoryBase
/// instead of RegistryItemFactoryBase.
/// </summary>
public class IndexedFileArtifact : OptionalItemFactoryBase {
    public static EvidenceCenter.DataModel.Registry.ItemBase CreateIndexedFileItem(System.Nullable<int> index, string filepath, string name, string description, string path, System.DateTime created, long size, long length) {
        // The nullable index goes straight to CreateOptionalItem without a check, so null and a
        // value are both handled there, not here.
        EvidenceCenter.DataModel.Registry.ItemBase item = OptionalItemFactoryBase.CreateOptionalItem(index, name, description, path, created, size, length);
        item.ArtifactType = ArtifactKind.Kind29;
        item.SetColumnValue(EvidenceCenter.Base.Registry.RegistryColumnId.Filepath, filepath);
        return item;
    }
}
