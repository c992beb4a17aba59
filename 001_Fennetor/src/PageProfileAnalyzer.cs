/*
 * Yields a single profile for a database file whose name matches MeetMeChat.sqlite, reported under
 * the Meetme messenger type, with no profile name.
 */
using System;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;
using EvidenceCenter.Base;

sealed class PageProfileAnalyzer : MessengerSearcherAltBase
{
    private const string MeetMeDBName = "MeetMeChat.sqlite";

    public override MessengerType GetMessengerType() => MessengerType.Meetme;

    public override AnalyzerVersion Version => new AnalyzerVersion { Major = 1, Minor = 0, Revision = 1, Version = 2 };

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume task, DirectoryInfo profileFolder, FileInfo databaseFile,
        IList<string> objects, int keyPart, IList<IProfile> found, ITaskLogger options)
    {
        // Any other file yields an empty sequence; as an iterator, the check runs only when the
        // result is enumerated.
        if (NameMatcher.IsMatch(databaseFile.Name, MeetMeDBName))
            yield return ImProfileFactory.CreateFromFile(this, databaseFile, task, "", "", "", "");
    }
}
