/*
 * Yields at most one messenger profile, for a directory whose file name matches a fixed name and
 * which holds a subdirectory of that same name. It also reports a fixed analyzer version and the
 * Jami messenger type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;

internal sealed class PurpleAccountAnalyzer : MessengerSearcherAltBase
{
    /// <summary>
    /// Computed once when the type loads, and used both as the file name to match and as the
    /// subdirectory name to look for.
    /// </summary>
    private static readonly string li2 = ProfileHelper.TransformText("", 0);

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> paths, int level, IList<IProfile> existingProfiles, ITaskLogger options)
    {
        // Both tests must pass; the cheap name comparison runs first, and Any stops at the first
        // matching subdirectory.
        if (NameMatcher.AreEqual(li2, file.Name) && directory.GetDirectoryNames(li2).Any())
        {
            yield return ImProfileFactory.CreateFromDirectory(this, directory, context, "", "");
        }
    }
    public override EvidenceCenter.Base.AnalyzerVersion Version
    {
        get
        {
            return new EvidenceCenter.Base.AnalyzerVersion()
            {
                Major = 0,
                Minor = 15,
                Version = 1
            };
        }
    }
    public override EvidenceCenter.Base.Analyzers.Messenger.MessengerType GetMessengerType()
    {
        return EvidenceCenter.Base.Analyzers.Messenger.MessengerType.Jami;
    }
}
