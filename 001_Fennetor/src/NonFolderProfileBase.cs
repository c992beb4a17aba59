/*
 * Base for searchers whose profiles are single files: ProfileIsFolder is fixed to false and folder
 * enumeration is sealed to throw, so derived classes supply only file enumeration.
 */
using System;
using System.Collections.Generic;

using Fennetor.IO;

internal abstract class NonFolderProfileBase : ProfileSearchBase
{
    public sealed override bool ProfileIsFolder()
    {
        return false;
    }

    public sealed override IEnumerable<ProfileEntry> EnumerateProfiles(IVolume scanContext, DirectoryInfo folder, IList<string> paths, int depth, IList<IProfile> foundProfiles, ITaskLogger options)
    {
        throw new NotImplementedException(ProfileHelper.TransformText("", 1));
    }

    protected NonFolderProfileBase()
    {
    }
}
