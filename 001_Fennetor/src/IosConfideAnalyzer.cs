/*
 * Detects the Confide messenger for each candidate file passed to LoadProfiles. A file whose name
 * matches the value produced by ProfileHelper.TransformText yields exactly one profile labelled
 * with DisplayName; any other file yields nothing.
 */
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;
using System;
using System.Collections.Generic;

internal sealed class IosConfideAnalyzer : MessengerSearcherAltBase
{
    private const string ConfidePlistName = "cm.confide.ios.plist";

    [NonSerialized]
    private string cachedText;

    public override MessengerType GetMessengerType() => MessengerType.Confide;

    public override AnalyzerVersion Version
    {
        get
        {
            return new AnalyzerVersion
            {
                Major = 9,
                Minor = 2,
                Build = 6,
                Version = 0
            };
        }
    }

    public IosConfideAnalyzer()
    {
    }

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo sourceFile, IList<string> paths, int depth, IList<IProfile> foundProfiles, ITaskLogger options)
    {
        // NameMatcher does the comparison, not plain string equality. The expected name is
        // produced at run time by TransformText from the literal with argument 1.
        if (!NameMatcher.AreEqual(sourceFile.Name, ProfileHelper.TransformText("Y5ý\ue009óת\ue22b投\ue34a\ue7a0", 1)))
        {
            yield break;
        }
        // Only the first three arguments and DisplayName carry data; the last three are passed as
        // empty strings.
        yield return ImProfileFactory.CreateFromFile(this, sourceFile, context, DisplayName, "", "", "");
    }
}
