/*
 * Builds source-catalog chains that locate evidence items. A database file, profile or volume is
 * resolved by first resolving its parent: a parent volume, the owning disk, or a parent record's
 * artifact entry. A named locator, built from the entity and a relative path, is then appended to
 * that parent. Each public resolver runs its work through ArtifactFactory.CreateArtifact, and
 * ResolveDisk recurses up volume parents until one has none. ExtractArtifact copies an origin's
 * path and deleted flag onto an item through SafeInvoker with the default services logger.
 */
using System;
using Fennetor.Core;
using Fennetor.Core.Logging;
using Fennetor.IO;
using Fennetor.IO.Handles;
using EvidenceCenter.Base;
using EvidenceCenter.Base.ArtifactPathes;
using CoreProfile = Fennetor.Core.DataModel.Profile.IProfile;

public static partial class CarvedArtifacts
{
    internal const string CarvedLabel = "Carved";

    public static void ExtractArtifact<T>(T item, ArtifactOrigin origin) where T : IArtifactRecord2, IKeyAbstraction
    {
        var context = new ExtractionContext<T>();
        context.Origin = origin;
        context.Key = item;

        // A null origin leaves the item untouched, since Apply reads the origin's members.
        if (context.Origin == null)
            return;

        SafeInvoker.RunWithLogger((IBasicLogger)EvidenceSource.DefaultServices(), context.Apply, () => { }, null);
    }

    public static ISourceCatalog ResolveDbFile(IDbFile file)
    {
        return ArtifactFactory.CreateArtifact(() =>
        {
            var parentEntry = ResolveParent(file);

            // When a parent resolved but the file has no file info or does not exist, the parent
            // entry stands in for the file; otherwise the file is appended under the parent, even
            // a null one.
            if (parentEntry != null)
            {
                using (var fileInfo = file.FileInfo)
                {
                    if (fileInfo == null || !fileInfo.Exists)
                        return parentEntry;
                }
            }

            var path = ArtifactPathFactory.GetRelativePath(file);
            return AppendEntry(parentEntry, file, path);
        });
    }

    public static ISourceCatalog ResolveProfile(IProfile profile)
    {
        return ArtifactFactory.CreateArtifact(() =>
        {
            var diskEntry = ResolveProfileDisk(profile);
            var path = GetProfilePath(profile);
            return AppendEntry(diskEntry, profile, path);
        });
    }

    private static ISourceCatalog ResolveProfileDisk(IProfile profile)
    {
        return ResolveDisk(profile.Disk);
    }

    public static ISourceCatalog ResolveDisk(IVolume disk)
    {
        return ArtifactFactory.CreateArtifact(() =>
        {
            var parentEntry = ResolveParentDisk(disk);
            var path = GetDiskPath(disk);
            return AppendEntry(parentEntry, disk, path);
        });
    }

    private static PropertyChain AppendEntry(ISourceCatalog parentEntry, IKeyAbstraction entity, string path)
    {
        var locator = ArtifactPathFactory.CreateNamed(entity, path);
        return ArtifactFactory.AppendItems(parentEntry, locator);
    }

    private static string GetDiskPath(IVolume disk)
    {
        var diskType = disk.DeviceType();
        var path = disk.DeviceName();

        // Folders and remote devices keep their full name, minus trailing separators.
        if (diskType == DeviceType.Folder || diskType == DeviceType.RemoteDevice)
            return path.TrimEnd(new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar });

        // Names no longer than a three-character drive root are treated as roots and only lose
        // trailing separators, so "D:\" becomes "D:".
        if (path.Length <= "C:\\".Length)
            return path.TrimEnd(new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar });

        var parent = disk.GetParent();

        // A volume without a parent is named by its final path component.
        if (parent == null)
            return Path.GetFileName(path);

        if (!ArtifactPathFactory.IsVirtualDisk(parent))
            return path;

        // Under a virtual-disk parent, the parent's name length is cut from the front, so parent
        // "X" and path "XY" yield "Y"; only lengths are compared before removing.
        if (parent.DeviceName().Length <= path.Length)
            return path.Remove(0, parent.DeviceName().Length);

        return disk.DeviceName();
    }

    private static string GetProfilePath(IProfile profile)
    {
        // Profiles with type id 7 get CarvedLabel instead of a path.
        if (profile.ProfileTypeId == 7)
            return CarvedLabel;

        if (!ArtifactPathFactory.IsVirtualDisk(profile.Disk))
            return ((CoreProfile)profile).Path;

        if (string.IsNullOrEmpty(((CoreProfile)profile).Path))
            return string.Empty;

        // Same prefix cut as for volumes, using the profile's disk name.
        if (profile.Disk.DeviceName().Length <= ((CoreProfile)profile).Path.Length)
            return ((CoreProfile)profile).Path.Remove(0, profile.Disk.DeviceName().Length);

        return ((CoreProfile)profile).Path;
    }

    private static ISourceCatalog ResolveParent(IDbFile file)
    {
        IKeyAbstraction parent = file.Parent;

        // A file with no parent hangs directly under its disk.
        if (parent == null)
            return ResolveDisk(file.Disk);

        var record = parent as IArtifactRecord2;
        IVolumeInfo volumeInfo = record != null ? record.ArtifactPath : null;

        var entry = volumeInfo as ArtifactEntry;
        // Only a parent whose artifact path is an ArtifactEntry yields a catalog; any other parent
        // gives null.
        if (entry != null)
            return entry.Metadata.ToView();

        return null;
    }

    private static ISourceCatalog ResolveParentDisk(IVolume disk)
    {
        var parent = disk.GetParent();

        // Recursion stops at a top-level volume, which ResolveDisk then appends with no parent.
        if (parent == null)
            return null;

        return ResolveDisk(parent);
    }

    private sealed partial class ExtractionContext<T> where T : IArtifactRecord2, IKeyAbstraction
    {
        public ArtifactOrigin Origin;
        public T Key;

        /// <summary>
        /// Gives the item the path of its origin inside the source (not stored with it) and adds the
        /// origin's deleted state to its own.
        /// </summary>
        public void Apply()
        {
            Key.NotStoredArtifactPath = Origin.ArtifactPath;
            Key.IsDeleted |= Origin.IsDeleted;
        }
    }
}
