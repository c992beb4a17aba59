namespace EvidenceCenter.Base.ArtifactPathes;

/// <summary>
/// Where an artifact was found: a plain file, a carved area of a device, a SQLite database, an OLE
/// compound-file item, a plist key or a registry hive.
/// </summary>
public enum OriginType
{
    General,
    File,
    CarverDevice,
    SQLite,
    OleItem,
    Plist,
    Registry
}
