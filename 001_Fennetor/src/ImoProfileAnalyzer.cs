/*
 * Finds Imo messenger profiles: each LoadProfiles call checks only the given file's name against a
 * pattern that ProfileHelper.TransformText computes at run time. It yields at most one profile per
 * call.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

sealed class ImoProfileAnalyzer : MessengerSearcherAltBase
{
    internal const string DatabaseFileName = "IMODb2.sqlite";
    private const string StateFileName = "imo_state.dat";

    public override MessengerType GetMessengerType()
    {
        return MessengerType.Imo;
    }

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        // The pattern is computed again from the literal and key 32 on every call. When the name
        // does not match, the iterator finishes without yielding anything.
        if (NameMatcher.IsMatch(file.Name, ProfileHelper.TransformText("ڨٶچܸ۹۶܈܌ځ܀ۂخځۀ٨ڃڇܿۻای܅ۉړ٭ۿ۵ٲڼܴڻٿڤڅ١ٻܼ۰ځۍכڮڽ٨ܭٻڳܵ٢", 32)))
            yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
    }
}
