/*
 * Accepts a file named paltalk-db, matched ignoring case under the invariant culture, as a single
 * messenger profile; its contents are not opened or checked.
 */
using Fennetor.IO;
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class PaltalkProfileAnalyzer : MessengerSearcherAltBase {
    private const string paltalk_db = "paltalk-db";

    [NonSerialized]
    private string core_date;

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume fileGroup, DirectoryInfo imDirectory, FileInfo dataFile, IList<string> historyDir, int snapshot, IList<IProfile> allProfile, ITaskLogger identityProfiles) {
        // Any other file name gives an empty sequence, so the caller gets no profile rather than
        // an error.
        if (dataFile.Name.Equals("paltalk-db", StringComparison.InvariantCultureIgnoreCase)) {
            yield return ImProfileFactory.CreateFromFile((IMessengerProfile)this, dataFile, fileGroup, "", "", "", "");
        }
    }

    /// <summary>
    /// Build is not set here, so it keeps whatever default AnalyzerVersion gives it.
    /// </summary>
    public override AnalyzerVersion Version => new AnalyzerVersion
    {
        Major = 6,
        Minor = 13,
        Version = 1904
    };

    public override MessengerType GetMessengerType() => MessengerType.Paltalk;
}
