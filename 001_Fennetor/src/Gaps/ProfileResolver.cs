using System.Collections.Generic;
using System.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.ArtifactPathes;
using EvidenceCenter.Base.Helpers;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.Helpers;
using Fennetor.Core.DataModel;
using OpenMcdf;
using FileInfo = Fennetor.IO.FileInfo;

/// <summary>
/// Container files for the media scanners: a file in the OLE compound format (whatever its name)
/// holds its media in streams. <see cref="IsContainer"/> tells such a file by its header;
/// <see cref="ReadItems"/> gives one item of the wanted kind for each stream whose leading bytes
/// carry the signature of a format of that kind, its bytes stored with it and its origin the
/// stream in the container.
/// </summary>
internal static class ProfileResolver
{
    public static bool IsContainer(FileInfo file)
    {
        return CompoundFileDetector.IsCompoundFile(file);
    }

    public static IEnumerable<DbFile> ReadItems(MediaFileType kind, IProfile profile, FileInfo file)
    {
        List<DbFile> items = new List<DbFile>();
        IDbFile container = ((Profile)profile).GetOrAddOriginFile(file);
        using (Stream stream = file.CreateByteStream())
        using (RootStorage root = RootStorage.Open(stream, StorageModeFlags.LeaveOpen))
        {
            ReadStorage(root, string.Empty, kind, profile, container, items);
        }
        return items;
    }

    private static void ReadStorage(Storage storage, string path, MediaFileType kind, IProfile profile, IDbFile container, List<DbFile> items)
    {
        foreach (EntryInfo entry in storage.EnumerateEntries())
        {
            string entryPath = path + "/" + entry.Name;
            if (entry.Type == EntryType.Storage)
            {
                ReadStorage(storage.OpenStorage(entry.Name), entryPath, kind, profile, container, items);
                continue;
            }
            byte[] data;
            using (CfbStream content = storage.OpenStream(entry.Name))
            using (MemoryStream copy = new MemoryStream())
            {
                content.CopyTo(copy);
                data = copy.ToArray();
            }
            MediaFileInfo format = data.Length > 0 ? FormatRegistry.GetFormatFromBytes(data) : null;
            if (format == null || format.MediaFileType != kind)
            {
                continue;
            }
            DbFile item = CreateItem(kind, profile);
            item.ArtifactFileMode = ArtifactFileMode.Embedded;
            item.FileName = entry.Name;
            item.FileSizeInBytes = data.Length;
            item.FileType = format.ExtensionWithDot;
            CarvedArtifacts.ExtractArtifact(item, new ArtifactOrigin(container, entryPath));
            CaseStorage.SaveBytes(item, data);
            items.Add(item);
        }
    }

    private static DbFile CreateItem(MediaFileType kind, IProfile profile)
    {
        switch (kind)
        {
            case MediaFileType.Image:
                return new Picture(profile);
            case MediaFileType.Video:
                return new EvidenceCenter.DataModel.Video.Video(profile);
            default:
                return new EvidenceCenter.DataModel.Audio.Audio(profile);
        }
    }
}
