/*
 * Turns a file into one messenger profile only when its whole name equals text from
 * ProfileHelper.TransformText.
 */
using System.Collections.Generic;
using Fennetor.A;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class TextPlusAnalyzer : MessengerSearcherAltBase
{
    private const string DatabaseFileName = "textPlus.db";

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        // Any file with a matching name yields a profile, since its contents are never checked.
        if (!NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 0)))
        {
            yield break;
        }
        yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
    }

    public override MessengerType GetMessengerType()
    {
        return MessengerType.TextPlus;
    }
}
