using System;
using System.Collections.Generic;

using Fennetor.IO;

internal abstract class NonFolderProfileBase : ProfileSearchBase
{
    public sealed override bool ProfileIsFolder()
    {
        return false;
    }

    public sealed override IEnumerable<ProfileItem> EnumerateProfiles(ScanContext scanContext, DirectoryInfo folder, IList<string> paths, int depth, IList<IProfile> foundProfiles, ScanOptions2 options)
    {
        throw new NotImplementedException(ProfileHelper.TransformText("", 1));
    }

    protected NonFolderProfileBase()
    {
    }
}
