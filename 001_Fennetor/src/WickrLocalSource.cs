/*
 * Recognizes a messenger profile from file name alone. LoadProfiles derives the expected name from
 * a stored string with ProfileHelper.TransformText and key 11, and yields one profile when the
 * scanned file's name matches it. No database content is inspected.
 */
using System;
using System.Collections.Generic;

using Fennetor.Core.Analyzers;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class WickrLocalSource : MessengerSearcherAltBase
{
    private const string DatabaseFileName = "wickrLocal.sqlite";

    [NonSerialized]
    private string tag;

    public override MessengerType GetMessengerType()
    {
        return MessengerType.Wickr;
    }

    public override AnalyzerVersion Version
    {
        get
        {
            return new AnalyzerVersion
            {
                Major = 6,
                Minor = 4,
                Build = 2,
                Version = 0
            };
        }
    }

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume scope, DirectoryInfo directory, FileInfo file, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        string b = "Ylhtkd'hmlhr,z";
        string text = ProfileHelper.TransformText(b, 11);
        // Any file whose name does not match ends the iteration with no profiles.
        if (!NameMatcher.AreEqual(file.Name, text))
        {
            yield break;
        }
        // The derived name, not file.Name, becomes the profile label, and the three trailing
        // fields are passed empty.
        yield return ImProfileFactory.CreateFromFile(this, file, scope, text, "", "", "");
    }

    public WickrLocalSource()
        : base()
    {
    }
}
