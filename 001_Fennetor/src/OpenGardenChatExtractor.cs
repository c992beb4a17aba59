/*
 * Recognizes an OpenGardenChat messenger profile by directory rather than by file: a directory
 * whose name matches the transformed text yields one profile built from that directory.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class OpenGardenChatExtractor : MessengerSearcherBase
{
    private const string AppDomainName = "AppDomain-com.opengarden.chat";

    public override AnalyzerVersion Version
    {
        get
        {
            return new AnalyzerVersion { Major = 5, Minor = 6, Build = 1, Version = 1 };
        }
    }

    [SpecialName]
    public override MessengerType GetMessengerType()
    {
        return MessengerType.OpenGardenChat;
    }

    protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        if (NameMatcher.AreEqual(directory.Name, ProfileHelper.TransformText("", 5)))
        {
            yield return ImProfileFactory.CreateFromDirectory(this, directory, context, "", "");
        }
    }
}
