/*
 * Searches directories for an Uber application folder and yields at most one profile, rooted at
 * its cache subfolder. The method is an iterator, so its checks run only as the caller enumerates.
 */
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Interfaces;
using Fennetor.IO;
using System;
using System.Collections.Generic;
using System.Linq;
internal sealed class UberCacheAnalyzer : ProfileSearcherBase<ApplicationProfile>
{
    private const string ApplicationPackageName = "com.ubercab";

    private const string CacheFolderName = "cache";

    public override AnalyzerVersion Version => new AnalyzerVersion { Major = 3, Minor = 114, Build = 2, Version = 1 };

    protected override IEnumerable<ApplicationProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> paths, int depth, IList<IProfile> foundProfiles, ITaskLogger options)
    {
        // A directory whose name does not end with the package name is skipped without looking at
        // its children.
        if (!NameMatcher.EndsWith(directory.Name, ApplicationPackageName))
        {
            yield break;
        }

        // Only the first matching cache subdirectory is used, and it is disposed once the iterator
        // resumes after the yield or is itself disposed.
        using (var cache = directory.GetDirectories(CacheFolderName).FirstOrDefault())
        {
            if (cache == null)
            {
                yield break;
            }

            yield return new ApplicationProfile(ApplicationType.Uber, this, cache.FullName, DisplayName);
        }
    }
}
