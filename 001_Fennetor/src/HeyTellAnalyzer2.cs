/*
 * Identifies HeyTell messenger data by reporting the HeyTell messenger type and a fixed version,
 * and by turning each matching file into a single profile.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class HeyTellAnalyzer2 : MessengerSearcherAltBase
{
    private const string AppName = "HeyTell";

    [NonSerialized]
    private string cachedName;

    [SpecialName]
    public override MessengerType GetMessengerType()
    {
        return MessengerType.HeyTell;
    }

    /// <summary>
    /// Unlike the Babel version, Build is not set in this initializer.
    /// </summary>
    public override AnalyzerVersion Version => new AnalyzerVersion
    {
        Major = 3,
        Minor = 2,
        Version = 1
    };

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        // The whole file name must match the transformed text, not just its start and end, and a
        // match yields exactly one profile.
        if (NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 3)))
        {
            yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
        }
    }
}
