/*
 * Finds messenger profiles by accepting a file named core.db only when it also holds a table
 * called moment, and yields one profile built from that file. LoadProfiles is an iterator, so the
 * name and table checks run only when its result is enumerated.
 */
using Fennetor.IO;
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class CoreProfileAnalyzer : MessengerSearcherAltBase {
    private const string core_db = "core.db";

    internal const string MomentTag = "moment";

    [NonSerialized]
    private string core_date;

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume fileGroup, DirectoryInfo imDirectory, FileInfo core, IList<string> historyDir, int snapshot, IList<IProfile> allProfile, ITaskLogger identityProfiles) {
        if (NameMatcher.AreEqual(core.Name, "core.db")) {
            // The name alone is not enough: the file must also contain a moment table, or nothing
            // is yielded.
            if (SqliteDatabase.FileContainsTable(core, "moment", identityProfiles)) {
                // At most one profile comes from each file, with all four string arguments left
                // empty.
                yield return ImProfileFactory.CreateFromFile((IMessengerProfile)this, core, fileGroup, "", "", "", "");
            }
        }
    }

    public override AnalyzerVersion Version => new AnalyzerVersion
    {
        Major = 2,
        Minor = 0,
        Build = 0,
        Version = 1
    };

    public override MessengerType GetMessengerType() => MessengerType.Path;
}
