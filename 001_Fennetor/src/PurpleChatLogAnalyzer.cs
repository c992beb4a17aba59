/*
 * Detects chat logs kept in a directory two levels below a ".purple/logs" folder, and yields one
 * profile for each such directory. HasChatLogs checks the folder names by walking up the parent
 * paths. It then searches the directory recursively for files matching a fixed pattern. The
 * analyzer reports a fixed version and the AdiumLogs messenger type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;

//	purple
internal sealed class PurpleChatLogAnalyzer : MessengerSearcherBase
{
    private const string PurpleFolderName = ".purple";
    private const string LogsFolderName = "logs";
    internal const string HtmlPattern = "*.html";
    internal const string TextPattern = "*.txt";
    /// <summary>
    /// Computed once when the type loads; used as the recursive file-search pattern in HasChatLogs.
    /// </summary>
    private static readonly string li2 = ProfileHelper.TransformText("", 0);
    public override EvidenceCenter.Base.AnalyzerVersion Version
    {
        get
        {
            return new EvidenceCenter.Base.AnalyzerVersion()
            {
                Major = 2,
                Minor = 10,
                Build = 11,
                Version = 1
            };
        }
    }
    public override EvidenceCenter.Base.Analyzers.Messenger.MessengerType GetMessengerType()
    {
        return EvidenceCenter.Base.Analyzers.Messenger.MessengerType.AdiumLogs;
    }
    protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> paths, int level, IList<IProfile> existingProfiles, ITaskLogger options)
    {
        if (HasChatLogs(directory))
        {
            yield return ImProfileFactory.CreateFromDirectory(this, directory, context, "", "");
        }
    }
    public bool HasChatLogs(DirectoryInfo directory)
    {
        // For /home/u/.purple/logs/a/b, parentPath is .../logs/a, logsPath is .../logs and
        // purplePath is .../.purple, so b qualifies but .../logs/a does not.
        var parentPath = Path.GetDirectoryName(directory.FullName);
        if (!string.IsNullOrEmpty(parentPath))
        {
            var logsPath = Path.GetDirectoryName(parentPath);
            if (!string.IsNullOrEmpty(logsPath) && NameMatcher.AreEqual(Path.GetFileName(logsPath), LogsFolderName))
            {
                var purplePath = Path.GetDirectoryName(logsPath);
                if (!string.IsNullOrEmpty(purplePath) && NameMatcher.AreEqual(Path.GetFileName(purplePath), PurpleFolderName))
                {
                    // Runs only after both folder names match, because the recursive search is the
                    // costly step; Any returns on the first file found.
                    return directory.GetFileNames(li2, SearchOption.AllDirectories).Any();
                }
                return false;
            }
            return false;
        }
        // A root path has no parent, so a directory that is too close to the root is rejected at
        // one of these early returns.
        return false;
    }
}
