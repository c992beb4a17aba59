/*
 * Turns a database file whose name partially matches the .coredatacache marker into one profile,
 * reported under the MeetmeICloud messenger type.
 */
using System;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;
using EvidenceCenter.Base;

sealed class CoreDataProfileAnalyzer : MessengerSearcherAltBase
{
    private const string appName = ".coredatacache";

    public override MessengerType GetMessengerType() => MessengerType.MeetmeICloud;

    public override AnalyzerVersion Version => new AnalyzerVersion { Major = 2, Minor = 19, Build = 3, Version = 1 };

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume task, DirectoryInfo profileFolder, FileInfo databaseFile,
        IList<string> objects, int keyPart, IList<IProfile> found, ITaskLogger options)
    {
        if (NameMatcher.IsPartialMatch(databaseFile.Name, appName))
        {
            // The profile name is the file name with its last extension removed, e.g. a file
            // Store.coredatacache gives Store; the three trailing empty strings are passed
            // unfilled.
            var profile = Path.GetFileNameWithoutExtension(databaseFile.FullName);
            yield return ImProfileFactory.CreateFromFile(this, databaseFile, task, profile, "", "", "");
        }
    }
}
