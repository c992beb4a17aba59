/*
 * Detects Miliao databases for each candidate file passed to LoadProfiles. A file passes only if
 * its name matches a value from ProfileHelper.TransformText and SqliteDatabase.FileContainsTable
 * finds a table named by that same value. A passing file yields one profile; any failed check ends
 * the iterator with no result.
 */
using System;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class MiliaoAnalyzer : MessengerSearcherAltBase
{
    private const string DatabaseFileName = "miliao.db";

    internal const string MessageTable = "message";

    [NonSerialized]
    private string cachedText;

    public override MessengerType GetMessengerType() => MessengerType.Miliao;

    public override AnalyzerVersion Version
    {
        get
        {
            return new AnalyzerVersion
            {
                Major = 3,
                Minor = 4,
                Build = 2,
                Version = 1
            };
        }
    }

    public MiliaoAnalyzer()
    {
    }

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo sourceFile, IList<string> paths, int depth, IList<IProfile> foundProfiles, ITaskLogger options)
    {
        // The name check runs first, so the database is opened only for files whose name matches.
        if (!NameMatcher.AreEqual(sourceFile.Name, ProfileHelper.TransformText("¤#÷v'aompz\ue329\ue3ca礂ô", 10)))
        {
            yield break;
        }
        if (!SqliteDatabase.FileContainsTable(sourceFile, ProfileHelper.TransformText("¤#÷v'aompz\ue329\ue3ca礂ô", 10), options))
        {
            yield break;
        }
        // All four label arguments are empty here, including the slot where the Confide analyzer
        // passes DisplayName.
        yield return ImProfileFactory.CreateFromFile(this, sourceFile, context, "", "", "", "");
    }
}
