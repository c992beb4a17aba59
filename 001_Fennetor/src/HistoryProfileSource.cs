/*
 * Reports a Kadu profile for each visited directory that IsAppFolder accepts: one whose name
 * matches kadu through NameMatcher and that contains a history subdirectory.
 */
using EvidenceCenter.Base.Analyzers.Messenger;
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;

internal sealed class HistoryProfileSource : MessengerSearcherBase
{
    internal const string AppFolderName = "Kadu";

    internal const string HistoryFolderName = "history";

    public override MessengerType GetMessengerType()
    {
        return MessengerType.Kadu;
    }

    protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> paths, int depth, IList<IProfile> foundProfiles, ITaskLogger options)
    {
        if (HistoryProfileSource.IsAppFolder(directory))
        {
            yield return ImProfileFactory.CreateFromDirectory(this, directory, context, "", "");
        }
        yield break;
    }

    private static bool IsAppFolder(DirectoryInfo directory)
    {
        // The name test runs first, so the subdirectory listing is read only for a directory whose
        // name matches.
        return NameMatcher.AreEqual("kadu", directory.Name) && directory.GetDirectoryNames("history").Any();
    }
}
