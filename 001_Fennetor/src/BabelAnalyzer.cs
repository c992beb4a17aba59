/*
 * Identifies Babel messenger data by reporting the Babel messenger type and a fixed version, and
 * by turning each matching file into a single profile.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class BabelAnalyzer : MessengerSearcherAltBase
{
    private const string AppName = "babel";

    private const string DatabaseExtension = ".db";

    [NonSerialized]
    private string cachedName;

    [SpecialName]
    public override MessengerType GetMessengerType()
    {
        return MessengerType.Babel;
    }

    /// <summary>
    /// Builds a new version object on every read of the property.
    /// </summary>
    public override AnalyzerVersion Version => new AnalyzerVersion
    {
        Major = 6,
        Minor = 3,
        Build = 1,
        Version = 1
    };

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        // Both the prefix test and the suffix test on the file name must pass, so each file yields
        // at most one profile.
        if (NameMatcher.StartsWith(file.Name, ProfileHelper.TransformText("", 2)) && NameMatcher.EndsWith(file.Name, ProfileHelper.TransformText("", 2)))
        {
            yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
        }
    }
}
