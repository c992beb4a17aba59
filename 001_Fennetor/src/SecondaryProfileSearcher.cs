/*
 * Tells the directory analyzer base that QIP is the messenger type and gives it a transformed
 * folder suffix and search pattern.
 */
using EvidenceCenter.Base.Analyzers.Messenger;
using Fennetor.IO;
using Fennetor.Core;

internal sealed class SecondaryProfileSearcher : DirectoryAnalyzerBase
{
    public override MessengerType GetMessengerType()
    {
        return MessengerType.QIP;
    }

    internal override string GetFolderSuffix()
    {
        return ProfileHelper.TransformText("󠐇󠒶󠑉󠑱󠓋󠐇\ub80f\ud80b\ufe2b󠓚󠐓󠐇󠒳⁢󠐘", 10);
    }

    protected override string GetSearchPattern()
    {
        return ProfileHelper.TransformText("⁣⁢󠐙󠐢󠑉󠏩󠏻󠏊", 9);
    }

    /// <summary>
    /// Only the directory's own name is tested against the suffix, not its full path.
    /// </summary>
    protected override bool IsMatchingDirectory(DirectoryInfo directory)
    {
        return NameMatcher.EndsWith(directory.Name, GetFolderSuffix());
    }
}
