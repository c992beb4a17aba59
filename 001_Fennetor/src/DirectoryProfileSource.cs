/*
 * Reports an OpenPhone profile for each searched directory that the base class's IsChatFolder
 * check accepts, built from that directory.
 */
using EvidenceCenter.Base.Analyzers.Messenger;
using System.Collections.Generic;
using Fennetor.IO;

internal sealed class DirectoryProfileSource : ChatFolderBase
{
    public override MessengerType GetMessengerType()
    {
        return MessengerType.OpenPhone;
    }

    protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> paths, int depth, IList<IProfile> foundProfiles, ITaskLogger options)
    {
        if (this.IsChatFolder(directory))
        {
            // Yields at most one profile for the visited directory, passing empty strings for the
            // factory's last two arguments.
            yield return ImProfileFactory.CreateFromDirectory(this, directory, context, "", "");
        }
        yield break;
    }
}
