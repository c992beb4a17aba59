/*
 * Recognizes a Xabber profile file by its name and reports a fixed analyzer version. LoadProfiles
 * yields one profile built from the file and its volume when the name matches
 * ProfileHelper.Format("", 3), and an empty sequence otherwise.
 */
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;
using System;
using System.Collections;
using System.Collections.Generic;

internal sealed class XabberRealmAnalyzer : MessengerSearcherAltBase
{
    internal const string XabberRealmName = "xabber.realm";
    [NonSerialized]
    private string dbName;

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo dir, FileInfo file, IList<string> mask, int levels, IList<IProfile> profilesInContext, ITaskLogger progress)
    {
        // The formatted name is the first argument to NameMatcher.AreEqual and the file name is
        // the second.
        if (!NameMatcher.AreEqual(ProfileHelper.Format("", 3), ((System.IO.FileSystemInfo)file).Name))
            yield break;
        yield return ImProfileFactory.CreateFromFile((IMessengerProfile)this, file, context, "", "", "", "");
    }

    /// <summary>
    /// Each read builds a new version object, and this one sets Revision as well.
    /// </summary>
    public override AnalyzerVersion Version => new AnalyzerVersion()
    {
        Major = 2,
        Minor = 6,
        Revision = 4,
        Build = 0,
        Version = 0
    };

    public override MessengerType GetMessengerType() => MessengerType.Xabber;
}
