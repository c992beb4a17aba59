/*
 * Reports a Fetion profile for a directory when a visited file there is clist.plist and the
 * directory also holds recent.plist.
 */
using EvidenceCenter.Base.Analyzers.Messenger;
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;

internal sealed class ClistProfileSource : MessengerSearcherAltBase
{
    private const string ClistFileName = "clist.plist";

    private const string RecentFileName = "recent.plist";

    public override MessengerType GetMessengerType()
    {
        return MessengerType.Fetion;
    }

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> paths, int depth, IList<IProfile> foundProfiles, ITaskLogger options)
    {
        // All three checks must pass; the middle one rejects any directory that has a subdirectory
        // matching the name returned by ProfileHelper.TransformText.
        if (NameMatcher.AreEqual(file.Name, ClistFileName) && !directory.GetDirectoryNames(ProfileHelper.TransformText("", 11)).Any() && directory.GetFileNames(RecentFileName).Any())
        {
            yield return new ImProfile(MessengerType.Fetion, this, directory.FullName, directory.Name, context.Id);
        }
        yield break;
    }
}
