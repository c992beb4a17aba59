/*
 * Turns registry items, or a key path, offset, length and value name, into artifact origins bound
 * to one database file.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.ArtifactPathes;
using EvidenceCenter.Base.Registry;

public sealed class RegistryOriginFactory
{
    private readonly IDbFile dbFile;

    public RegistryOriginFactory(IDbFile dbFile)
    {
        this.dbFile = dbFile;
    }

    public ArtifactOrigin CreateOrigin(IItemBase item)
    {
        if (dbFile == null)
            return null;
        if (item == null)
            return null;
        // Reads the value name from the item's registry column and defers to the overload below,
        // which also rejects an empty key path.
        return CreateOrigin(item.KeyPath, item.Offset, item.Length, item.GetString(RegistryColumnId.RegValueName));
    }

    public ArtifactOrigin CreateOrigin(string keyPath, long offset, long length, string valueName)
    {
        if (dbFile == null)
            return null;
        if (string.IsNullOrEmpty(keyPath))
            return null;
        return new ArtifactOrigin(dbFile, keyPath, offset, length, valueName);
    }
}
