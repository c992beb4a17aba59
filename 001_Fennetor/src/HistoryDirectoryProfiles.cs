/*
 * Detects Lync conversation-history folders while directories are walked. A folder qualifies when
 * its name fits the pattern g:sip:user@..._conversations_db, it exists on the volume and it holds
 * at least one subdirectory. Each such folder yields one profile, named from the regex match, and
 * the pattern is compiled once and shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

[Serializable]
internal sealed class HistoryDirectoryProfiles : MessengerSearcherBase
{
	private const string SimFolder = "sim";

	internal const string HistoryFolder = "history";

	private static readonly Regex ConversationsDbPattern;

	[NonSerialized]
	private string currentName;
    
    protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> names, int depth, IList<IProfile> knownProfiles, ITaskLogger options)
    {
        string accountName;
        // At most one profile is yielded per directory; a failed check yields nothing.
        if (TryGetAccountName(directory, out accountName))
        {
            yield return ImProfileFactory.CreateFromDirectory(this, directory, context, accountName, "");
        }
    }
    
    private bool TryGetAccountName(DirectoryInfo directory, out string accountName)
    {
        if (directory != null)
        {
            // The name is tested before Exists, so folders with non-matching names never cause a
            // file-system lookup.
            Match match = HistoryDirectoryProfiles.ConversationsDbPattern.Match(directory.Name);
            if (match.Success)
            {
                if (directory.Exists)
                {
                    IEnumerable<string> directoryNames = directory.GetDirectoryNames("");
                    accountName = match.Result("");
                    // accountName is set even when the folder is empty, but the false result tells
                    // the caller to ignore it.
                    return directoryNames.Any<string>();
                }
            }
        }
        accountName = null;
        return false;
    }
    
    public override MessengerType GetMessengerType()
    {
        return MessengerType.Lync;
    }
    
    static HistoryDirectoryProfiles()
    {
        // For example, g:sip:user1@host_conversations_db matches, since [\w\W] after @ accepts any
        // characters up to the required suffix.
        HistoryDirectoryProfiles.ConversationsDbPattern = new Regex("g:sip:(?<user>[0-9a-zA-Z_-]+)@[0-9\\w\\W]+_conversations_db$", RegexOptions.Compiled | RegexOptions.CultureInvariant);
    }
}
