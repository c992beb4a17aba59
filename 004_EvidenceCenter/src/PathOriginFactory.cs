/*
 * Wraps a path string in an artifact origin bound to one database file, returning null when there
 * is no file.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.ArtifactPathes;

public sealed class PathOriginFactory
{
    private readonly IDbFile dbFile;

    public PathOriginFactory(IDbFile dbFile)
    {
        this.dbFile = dbFile;
    }

    public ArtifactOrigin CreateOrigin(string path)
    {
        if (dbFile == null)
            return null;
        return new ArtifactOrigin(dbFile, path);
    }
}
