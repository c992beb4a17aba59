/*
 * Checks whether a candidate application profile file belongs to this messenger by comparing its
 * name with the text that ProfileHelper.TransformText returns, and yields at most one ImProfile,
 * built from that file by ImProfileFactory.CreateFromFile. A file whose name doesn't match yields
 * an empty sequence.
 */
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;
using System;
using System.Collections.Generic;

[Serializable]
internal sealed class BadooAnalyzer : MessengerSearcherAltBase
{
    [NonSerialized] private const string BadooDb = "badoo.db";
    [NonSerialized] private const string BadooDir = "ChatComDatabase";

    /// <summary>
    /// Because this is an iterator, the name check runs only when the caller enumerates the result,
    /// and a rejected file ends the sequence through yield break.
    /// </summary>
    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context,
        DirectoryInfo systemProfile,
        FileInfo appProfile, IList<string> diskPaths, int id, IList<IProfile> allOwners,
        ITaskLogger filesPreamblesProvider)
    {
        var name = appProfile.Name;
        if (!NameMatcher.AreEqual(name, ProfileHelper.TransformText("", 7)) &&
            !NameMatcher.AreEqual(name, ProfileHelper.TransformText("", 7)))
            yield break;

        yield return ImProfileFactory.CreateFromFile(this, appProfile, context, "", "", "", "");
    }

    public override AnalyzerVersion Version => new AnalyzerVersion() { Major = 4, Minor = 0, Build = 4, Version = 1 };
    public override MessengerType GetMessengerType() => MessengerType.Badoo;
}
