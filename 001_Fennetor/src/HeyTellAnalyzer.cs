/*
 * Recognizes a messenger database by file name and wraps it as a profile. LoadProfiles yields one
 * profile via ImProfileFactory.CreateFromFile only when the name matches the text from
 * ProfileHelper.TransformText.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class HeyTellAnalyzer : MessengerSearcherAltBase
{
    private const string p = "HeyTell.sqlite";

    [SpecialName]
    public override MessengerType GetMessengerType()
    {
        return (MessengerType)138;
    }

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        // A non-matching name ends the iterator with no profiles.
        if (!NameMatcher.AreEqual(ProfileHelper.TransformText("", 13), file.Name))
        {
            yield break;
        }

        yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
    }
}
