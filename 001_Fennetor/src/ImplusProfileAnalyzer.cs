/*
 * Finds IM+ profiles: LoadProfiles yields a single profile for a file whose name matches a pattern
 * computed at run time by ProfileHelper.TransformText.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

sealed class ImplusProfileAnalyzer : MessengerSearcherAltBase
{
    private const string PlistFileName = "implus_dlgs.plist";

    public override MessengerType GetMessengerType()
    {
        return MessengerType.ImPlus;
    }

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        // The pattern comes from a different literal than the other analyzers and uses key 3. A
        // name that does not match yields an empty sequence.
        if (NameMatcher.IsMatch(file.Name, ProfileHelper.TransformText("ӰϿϰϷϨլЯϭОϺϰωϰлϪϵ՞бϢХϪулϹЭМϴу", 3)))
            yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
    }
}
