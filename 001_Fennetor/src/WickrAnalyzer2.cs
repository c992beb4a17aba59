/*
 * Decides whether one file is a Wickr messenger profile and, if so, builds it. LoadProfiles
 * compares the file's name with a string from ProfileHelper.Format and yields at most one profile
 * made from that file. The class also reports its messenger type and a fixed analyzer version.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class WickrAnalyzer2 : MessengerSearcherAltBase
{
    private const string WickrDatabaseName = "wickr_db";

    [NonSerialized] private string dbName;

    protected override IEnumerable<ImProfile> LoadProfiles(
        IVolume context,
        DirectoryInfo dir,
        FileInfo file,
        IList<string> mask,
        int levels,
        IList<IProfile> profilesInContext,
        ITaskLogger progress)
    {
        // When the names differ, the iterator ends with nothing, so the caller gets zero profiles
        // for this file.
        if (!NameMatcher.AreEqual(((System.IO.FileSystemInfo)file).Name, ProfileHelper.Format("", 8)))
            yield break;

        // The profile is built from this analyzer, the file and its volume, with empty strings for
        // the four trailing arguments.
        yield return ImProfileFactory.CreateFromFile(
            (IMessengerProfile) this,
            file,
            context,
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty);
    }

    public override MessengerType GetMessengerType() => MessengerType.Wickr;

    public override AnalyzerVersion Version
    {
        get
        {
            // Each read of the property creates a new AnalyzerVersion with Major 5, Minor 74,
            // Build 7 and Version 1.
            return new AnalyzerVersion()
            {
                Major = 5,
                Minor = 74,
                Build = 7,
                Version = 1
            };
        }
    }
}
