/*
 * Extension methods on IProfileHolder that turn a Fennetor.IO.FileInfo into an artifact origin or
 * into one of several origin factories. Every origin comes from DbFile.CreateArtifactOrigin with
 * the holder's Profile. The whole-file variants pass -1 for both sizes, while ResolveSpanOrigin
 * forwards the caller's sizes. The factory methods wrap either the DbFile of such an origin or,
 * for ArtifactPathResolver and PathOriginFactory, the result of Profile.GetOrAddOriginFile.
 */
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using Fennetor.IO;
using Fennetor.Core.Tasks;
using EvidenceCenter.Base;

public static class ArtifactExtensions
{
    /// <summary>
    /// Both sizes default to -1, so a call that omits them reaches CreateArtifactOrigin with the
    /// same arguments as ResolveFileOrigin.
    /// </summary>
    public static EvidenceCenter.Base.ArtifactPathes.ArtifactOrigin ResolveOrigin(this IProfileHolder fennetorProfile, Fennetor.IO.FileInfo sourceFile, long actualDeletedFileSize = -1, long realPhysicalFileSize = -1)
    {
        return fennetorProfile.ResolveSpanOrigin(sourceFile, actualDeletedFileSize, realPhysicalFileSize);
    }
    public static EvidenceCenter.Base.ArtifactPathes.ArtifactOrigin ResolveFileOrigin(this IProfileHolder fennetorProfile, Fennetor.IO.FileInfo sourceFile)
    {
        return EvidenceCenter.DataModel.Interfaces.DbFile.CreateArtifactOrigin(fennetorProfile.Profile, sourceFile, -1, -1);
    }

    public static EvidenceCenter.Base.ArtifactPathes.ArtifactOrigin ResolveSpanOrigin(this IProfileHolder fennetorProfile, Fennetor.IO.FileInfo sourceFile, long actualDeletedFileSize, long realPhysicalFileSize)
    {
        return EvidenceCenter.DataModel.Interfaces.DbFile.CreateArtifactOrigin(fennetorProfile.Profile, sourceFile, actualDeletedFileSize, realPhysicalFileSize);
    }
    public static ArtifactPathResolver GetOriginFileEntry(this IProfileHolder fennetorProfile, Fennetor.IO.FileInfo dbFile)
    {
        return new ArtifactPathResolver(fennetorProfile.Profile.GetOrAddOriginFile(dbFile));
    }
    public static PathOriginFactory GetOriginHandle(this IProfileHolder fennetorProfile, Fennetor.IO.FileInfo thumbFile)
    {
        return new PathOriginFactory(fennetorProfile.Profile.GetOrAddOriginFile(thumbFile));
    }

    /// <summary>
    /// A null originFile gives a null second entry. The destination result is not null-checked
    /// before its DbFile is read.
    /// </summary>
    public static SqliteOriginFactory ResolveOriginPair(this IProfileHolder fennetorProfile, Fennetor.IO.FileInfo destinationFile, Fennetor.IO.FileInfo originFile)
    {
        // Passes false as the last argument, where ResolveSingleOrigin passes true and no second
        // entry.
        return new SqliteOriginFactory(fennetorProfile.ResolveFileOrigin(destinationFile).DbFile, originFile != null ? fennetorProfile.ResolveFileOrigin(originFile)?.DbFile : null, false);
    }

    public static SqliteOriginFactory ResolveSingleOrigin(this IProfileHolder fennetorProfile, Fennetor.IO.FileInfo originFile)
    {
        // Unlike ResolveOriginPair, this gives the factory a null second entry and true as the
        // flag.
        return new SqliteOriginFactory(fennetorProfile.ResolveFileOrigin(originFile).DbFile, null, true);
    }

    public static FileOriginResolver WrapOrigin(this IProfileHolder fennetorProfile, Fennetor.IO.FileInfo containerFile)
    {
        // Only the DbFile of the resolved origin reaches FileOriginResolver; the origin object
        // itself is not kept.
        return new FileOriginResolver(fennetorProfile.ResolveFileOrigin(containerFile).DbFile);
    }

    public static RegistryOriginFactory WrapOriginStub(this IProfileHolder fennetorProfile, Fennetor.IO.FileInfo sourceFile)
    {
        return new RegistryOriginFactory(fennetorProfile.ResolveFileOrigin(sourceFile).DbFile);
    }
 
}
