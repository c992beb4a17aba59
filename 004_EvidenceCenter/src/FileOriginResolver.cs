/*
 * Builds plist artifact origins that pair a plist item's key path, and its source offset and
 * length when present, with one stored origin file.
 */
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.ArtifactPathes;

public class FileOriginResolver
{
    private readonly IDbFile originFile;

    /// <summary>
    /// Gets or adds the file's origin record in the profile, then hands it to the other
    /// constructor.
    /// </summary>
    public FileOriginResolver(FileInfo file, IProfile profile)
        : this(profile.GetOrAddOriginFile(file))
    {
    }

    public FileOriginResolver(IDbFile originFile)
    {
        this.originFile = originFile;
    }

    public ArtifactOrigin CreateOrigin(PlistObject item)
    {
        if (originFile == null)
            return null;
        if (item == null)
            return null;
        return ArtifactOrigin.CreatePlistOrigin(originFile, item.GetKeyPath(), item.Source?.GetOffset(), item.Source?.GetLength());
    }
}
