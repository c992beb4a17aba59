/*
 * Recognizes a messenger database by file name alone and wraps it as a profile. LoadProfiles
 * yields nothing unless the name matches the text from ProfileHelper.TransformText, and otherwise
 * yields one profile via ImProfileFactory.CreateFromFile, with no table check. GetMessengerType
 * and Version report fixed values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class GbmChatAnalyzer : MessengerSearcherAltBase
{
    private const string p = "GBMChatDataStore.sqllite";

    [SpecialName]
    public override MessengerType GetMessengerType()
    {
        return (MessengerType)216;
    }

    public override AnalyzerVersion Version
    {
        // Each read builds a new AnalyzerVersion, so changing a returned object does not affect
        // later reads.
        get
        {
            return new AnalyzerVersion
            {
                Major = 26,
                Minor = 0,
                Build = 1
            };
        }
    }

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        if (!NameMatcher.AreEqual(ProfileHelper.TransformText("", 19), file.Name))
        {
            yield break;
        }

        yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
    }
}
