/*
 * Picks out Agent messenger account folders: a directory qualifies when its name contains the
 * folder suffix and an '@'. The search pattern and the suffix both come from
 * ProfileHelper.TransformText with fixed indices.
 */
using System;
using System.Linq;

using Fennetor.Core;
using Fennetor.IO;

using EvidenceCenter.Base.Analyzers.Messenger;

using Path = Fennetor.IO.Path;

internal sealed class AccountDirectoryFilter : DirectoryAnalyzerBase
{
    private const char p = '@';

    public override MessengerType GetMessengerType()
    {
        return MessengerType.Agent;
    }

    protected override string GetSearchPattern()
    {
        return ProfileHelper.TransformText("", 16);
    }

    internal override string GetFolderSuffix()
    {
        return ProfileHelper.TransformText("", 2);
    }

    protected override bool IsMatchingDirectory(DirectoryInfo directory)
    {
        DirectoryInfo dirInfo = directory;
        string name = dirInfo.@Name;
        // Both tests must pass, so a suffix-matching name without '@' is rejected.
        return NameMatcher.Contains(name, GetFolderSuffix()) && name.Contains("@");
    }
}
