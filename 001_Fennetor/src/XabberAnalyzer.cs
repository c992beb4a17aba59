/*
 * Recognizes a Xabber profile file. LoadProfiles yields one profile built from the given file when
 * its name matches ProfileHelper.Format("", 8), and an empty sequence otherwise.
 */
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;
using System;
using System.Collections;
using System.Collections.Generic;

internal sealed class XabberAnalyzer : MessengerSearcherAltBase
{
    internal const string XabberDatabaseName = "xabber.db";
    [NonSerialized]
    private string dbName;

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo dir, FileInfo file, IList<string> mask, int levels, IList<IProfile> profilesInContext, ITaskLogger progress)
    {
        if (!NameMatcher.AreEqual(((System.IO.FileSystemInfo)file).Name, ProfileHelper.Format("", 8)))
            yield break;
        // The four trailing arguments are empty strings.
        yield return ImProfileFactory.CreateFromFile((IMessengerProfile)this, file, context, "", "", "", "");
    }

    public override MessengerType GetMessengerType()
    {
        return MessengerType.Xabber;
    }
}
