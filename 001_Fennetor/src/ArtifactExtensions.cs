using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using Fennetor.IO;
using Fennetor.Core.Tasks;
using Fennetor.IO.Info;
using WindowsGlobalShell = Fennetor.IO.Info.WindowsGlobalShell;
using EvidenceCenter.Base;

public static class ArtifactExtensions
{
    /// <summary>
    /// Both sizes default to -1, so a call without them matches ResolveFileOrigin.
    /// </summary>
    public static EvidenceCenter.Base.ArtifactPathes.ArtifactOrigin ResolveOrigin(this IProfileHolder fennetorProfile, Fennetor.IO.FileInfo sourceFile, long actualDeletedFileSize = -1, long realPhysicalFileSize = -1)
    {
        return fennetorProfile.ResolveSpanOrigin(sourceFile, actualDeletedFileSize, realPhysicalFileSize);
    }
    /// <summary>
    /// Passes -1 for both sizes, the same values ResolveOrigin uses by default.
    /// </summary>
    public static EvidenceCenter.Base.ArtifactPathes.ArtifactOrigin ResolveFileOrigin(this IProfileHolder fennetorProfile, Fennetor.IO.FileInfo sourceFile)
    {
        return EvidenceCenter.DataModel.Interfaces.DbFile.l(fennetorProfile.GetProfile(), sourceFile, -1, -1);
    }

    public static EvidenceCenter.Base.ArtifactPathes.ArtifactOrigin ResolveSpanOrigin(this IProfileHolder fennetorProfile, Fennetor.IO.FileInfo sourceFile, long actualDeletedFileSize, long realPhysicalFileSize)
    {
        return EvidenceCenter.DataModel.Interfaces.DbFile.l(fennetorProfile.GetProfile(), sourceFile, actualDeletedFileSize, realPhysicalFileSize);
    }
    /// <summary>
    /// This and GetOriginHandle make the same GetOrAddOriginFile call and differ only in the
    /// wrapper type returned.
    /// </summary>
    public static OriginFileEntry GetOriginFileEntry(this IProfileHolder fennetorProfile, Fennetor.IO.FileInfo dbFile)
    {
        return new OriginFileEntry(fennetorProfile.GetProfile().GetOrAddOriginFile(dbFile));
    }
    public static OriginHandle GetOriginHandle(this IProfileHolder fennetorProfile, Fennetor.IO.FileInfo thumbFile)
    {
        return new OriginHandle(fennetorProfile.GetProfile().GetOrAddOriginFile(thumbFile));
    }

    /// <summary>
    /// A null originFile gives a null second entry. The destination result is not null-checked
    /// before y() is called.
    /// </summary>
    public static ArtifactRecord2 ResolveOriginPair(this IProfileHolder fennetorProfile, Fennetor.IO.FileInfo destinationFile, Fennetor.IO.FileInfo originFile)
    {
        return new ArtifactRecord2(fennetorProfile.ResolveFileOrigin(destinationFile).y(), originFile != null ? fennetorProfile.ResolveFileOrigin(originFile)?.y() : null, false);
    }

    /// <summary>
    /// The flag is true here and false in ResolveOriginPair, whose second entry may be filled.
    /// </summary>
    public static ArtifactRecord2 ResolveSingleOrigin(this IProfileHolder fennetorProfile, Fennetor.IO.FileInfo originFile)
    {
        return new ArtifactRecord2(fennetorProfile.ResolveFileOrigin(originFile).y(), null, true);
    }

    public static OriginResolver WrapOrigin(this IProfileHolder fennetorProfile, Fennetor.IO.FileInfo containerFile)
    {
        return new OriginResolver(fennetorProfile.ResolveFileOrigin(containerFile).y());
    }

    public static OriginStub WrapOriginStub(this IProfileHolder fennetorProfile, Fennetor.IO.FileInfo sourceFile)
    {
        return new OriginStub(fennetorProfile.ResolveFileOrigin(sourceFile).y());
    }
 
}
