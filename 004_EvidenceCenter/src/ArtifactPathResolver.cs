/*
 * Builds ArtifactOrigin values for a database file, treating carved files as regions of their
 * carver device rather than as standalone files.
 */
using Fennetor.Core.DataModel;
using EvidenceCenter.Base;
using EvidenceCenter.Base.ArtifactPathes;

public sealed class ArtifactPathResolver
{
    private readonly IDbFile dbFile;

    private readonly OriginType originType;

    public ArtifactPathResolver(IDbFile file)
    {
        dbFile = file;
        OriginType type;
        // The file argument is dereferenced here, so a null file throws; carved files get
        // CarverDevice, all other modes File.
        if (dbFile.ArtifactFileMode != ArtifactFileMode.Carved)
        {
            type = OriginType.File;
        }
        else
        {
            type = OriginType.CarverDevice;
        }

        originType = type;
    }

    public string FilePath
    {
        get
        {
            return dbFile.GuiFriendlyFilePath;
        }
    }

    public ArtifactOrigin CreateOrigin(long offset, long length)
    {
        // Carved offsets are made device-relative: offset 100 in a file at device Offset 4096
        // becomes 4196.
        if (originType == OriginType.CarverDevice)
        {
            offset += dbFile.Offset;
        }

        return new ArtifactOrigin(dbFile, offset, length, originType);
    }

    public ArtifactOrigin CreateWholeOrigin()
    {
        return this.CreateOrigin(0L, dbFile.FileSizeInBytes);
    }

    public static ArtifactOrigin CreateForFile(IDbFile file)
    {
        // Returns at once for a non-null file; the loop never repeats.
        while (file != null)
        {
            return new ArtifactPathResolver(file).CreateWholeOrigin();
        }

        return null;
    }
}
