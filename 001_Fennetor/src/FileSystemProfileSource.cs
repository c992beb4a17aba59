using System.Collections.Generic;
using Fennetor.Core;
using Fennetor.IO;

/// <summary>
/// An analyzer that makes one profile of each file its search heuristic matches.
/// </summary>
internal abstract class FileSystemProfileSource<TProfile> : ProfileSearchBase2<TProfile> where TProfile : IProfile
{
    /// <summary>
    /// The profile of a matched file, or null when the file holds none.
    /// </summary>
    protected abstract TProfile LoadProfile(IVolume context, FileInfo file, DirectoryInfo directory);

    protected sealed override IEnumerable<TProfile> CollectProfiles(IVolume context, FileInfo file, DirectoryInfo directory)
    {
        TProfile profile = LoadProfile(context, file, directory);
        if (profile != null)
        {
            yield return profile;
        }
    }
}
