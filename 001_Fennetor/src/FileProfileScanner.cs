using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;

/// <summary>
/// A source that gathers matching files (pictures, videos, thumbnails, ...) into one profile of
/// its kind: the first matching file makes the profile at its folder, later ones are added to it.
/// </summary>
internal abstract class FileProfileScanner<TProfile> : NonFolderProfileBase where TProfile : class, IProfile
{
    protected abstract IProfile CreateProfile(string name);

    protected abstract bool MatchesFile(FileInfo file, ITaskLogger options);

    /// <summary>
    /// Adds what the file holds to the profile; the count of items added.
    /// </summary>
    protected abstract int ProcessFile(TProfile profile, FileInfo file, ITaskLogger options);

    /// <summary>
    /// Which of the profiles found so far take this source's files; any of its type by default.
    /// </summary>
    protected virtual Func<TProfile, bool> CreateFilter()
    {
        return profile => true;
    }

    public sealed override IEnumerable<ProfileEntry> EnumerateFileProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> paths, int depth, IList<IProfile> foundProfiles, ITaskLogger options)
    {
        if (!MatchesFile(file, options))
        {
            yield break;
        }
        TProfile profile = foundProfiles.OfType<TProfile>().FirstOrDefault(CreateFilter());
        if (profile != null)
        {
            ProcessFile(profile, file, options);
            yield break;
        }
        profile = (TProfile)CreateProfile(directory.FullName);
        // The new profile is reported only when the file added something to it.
        if (ProcessFile(profile, file, options) > 0)
        {
            foundProfiles.Add(profile);
            yield return new ProfileWrapper(profile);
        }
    }
}
