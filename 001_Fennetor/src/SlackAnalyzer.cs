/*
 * Finds Slack's LevelDB store and reports it as a Slack messenger profile. LoadProfiles passes the
 * file and folder to EnumerateProfiles. EnumerateProfiles yields exactly one profile when
 * LevelDbFiles judges the pair to be a LevelDB directory by its "CURRENT" file, and yields nothing
 * otherwise.
 */
using System;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class SlackAnalyzer : MessengerSearcherAltBase
{
    public override AnalyzerVersion Version
    {
        get
        {
            // A new AnalyzerVersion is built on every read, so a caller that changes the returned
            // object does not change later reads.
            return new AnalyzerVersion
            {
                Major = 4,
                Minor = 15,
                Revision = 0,
                Version = 1
            };
        }
    }

    private const string DatabaseName = ("https_app.slack.com_0.indexeddb.leveldb");

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo folder, FileInfo file, IList<string> names, Int32 depth, IList<IProfile> profiles, ITaskLogger options)
    {
        return EnumerateProfiles(context, file, folder);
    }

    public override MessengerType GetMessengerType()
    {
        return MessengerType.Slack;
    }

    private IEnumerable<ImProfile> EnumerateProfiles(IVolume context, FileInfo file, DirectoryInfo folder)
    {
        if (LevelDbFiles.IsLevelDbDirectory(file, folder, "CURRENT"))
        {
            // Unlike the Skype analyzer, no directory name is passed, so all four descriptive
            // strings are empty.
            yield return ImProfileFactory.CreateFromFile(this, file, context, string.Empty, string.Empty, string.Empty, string.Empty);
        }
    }
}
