/*
 * Recognizes a messenger database by its file name alone and yields one profile built from that
 * file, which GetMessengerType tags with a fixed type.
 */
using System.Collections.Generic;
using EvidenceCenter.Base.Analyzers.Messenger;
using Fennetor.IO;

internal sealed class ChatonDatabaseAnalyzer : MessengerSearcherAltBase
{
    private const string ChatonFileName = "chaton.db";

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        // The expected name is computed at run time by ProfileHelper.TransformText; no content
        // check follows, so any file whose name matches yields a profile.
        if (NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 15)))
        {
            yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
        }
    }

    public override MessengerType GetMessengerType()
    {
        return MessengerType.Line;
    }

    public ChatonDatabaseAnalyzer()
    {
    }
}
