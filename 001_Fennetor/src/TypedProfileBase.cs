/*
 * Base for file-based searchers that load profiles of type T from a file and expose each one
 * wrapped in a ProfileWrapper. Static helpers read full paths from the directory and file objects.
 */
using System.Collections.Generic;
using System.Linq;

using Fennetor.Core;
using Fennetor.IO;

internal abstract class TypedProfileBase<T> : NonFolderProfileBase, IProfileEnumerable<T>, IProfileSearchStrategy, IProgressHolder, ITaskHolder, IProfileSearcher, IProfileTypeInfo where T : IProfile
{
    protected abstract IEnumerable<T> LoadProfiles(IVolume scanContext, DirectoryInfo folder, FileInfo file, IList<string> paths, int depth, IList<IProfile> foundProfiles, ITaskLogger options);

    public sealed override IEnumerable<ProfileEntry> EnumerateFileProfiles(IVolume scanContext, DirectoryInfo folder, FileInfo file, IList<string> paths, int depth, IList<IProfile> foundProfiles, ITaskLogger options)
    {
        // Select is deferred, so each wrapper is created only as the result is enumerated.
        return LoadProfiles(scanContext, folder, file, paths, depth, foundProfiles, options)
            .Select<T, ProfileWrapper>(profile => new ProfileWrapper(profile));
    }

    protected static string GetDirectoryPath(DirectoryInfo directory)
    {
        return ((System.IO.FileSystemInfo)directory).FullName;
    }

    protected static string GetFilePath(FileInfo file)
    {
        return ((System.IO.FileSystemInfo)file).FullName;
    }

    protected static string GetParentPath(DirectoryInfo directory)
    {
        // The parent object is disposed after its path is read; when there is no parent or its
        // path is null, the directory's own path is returned.
        using (DirectoryInfo parent = directory.Parent)
        {
            string path = parent != null ? ((System.IO.FileSystemInfo)parent).FullName : null;
            return path ?? ((System.IO.FileSystemInfo)directory).FullName;
        }
    }

    protected TypedProfileBase()
    {
    }
}
