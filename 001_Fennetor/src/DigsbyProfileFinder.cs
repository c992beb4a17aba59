/*
 * Decides whether a directory is a Digsby log folder and yields one profile for it when it is.
 * EnumerateProfiles2 asks IsLogFolder, which first requires the parent directory's name to match
 * one of the protocol names. It then scans child folders matching "*_*" for at least one date-like
 * HTML log. The whole check runs under ExceptionHelper.SafeLoggedHandler with the task logger, and
 * the result defaults to false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.Core.Logging;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class DigsbyProfileFinder : MessengerSearcherBase
{
    private const string LogsFolderName = "Digsby Logs";
    private const string DigsbyName = "digsby";
    private const string IcqName = "icq";
    private const string AimName = "aim";
    private const string MsnName = "msn";
    private const string YahooName = "yahoo";
    private const string GtalkName = "gtalk";
    private const string FacebookChatName = "facebookChat";
    private const string ConversationMask = "*_*";
    private const string HtmlLogMask = "*-*-*.html";

    public override MessengerType GetMessengerType()
    {
        return MessengerType.Digsby;
    }

    protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        if (IsLogFolder(directory, options))
        {
            yield return ImProfileFactory.CreateFromDirectory(this, directory, context, "", "");
        }
    }

    private bool IsLogFolder(DirectoryInfo directory, ITaskLogger options)
    {
        bool found = false;
        // found is captured by the lambda and stays false unless a matching log is seen before the
        // lambda exits.
        ExceptionHelper.SafeLoggedHandler((IBasicLogger)options, () =>
        {
            // The using disposes the parent as soon as the name check is done, before any children
            // are opened.
            using (DirectoryInfo parent = directory.Parent)
            {
                if (parent == null)
                {
                    // A directory with no parent cannot be a log folder.
                    return;
                }
                if (!NameMatcher.MatchesAny(new List<string> { DigsbyName, IcqName, AimName, MsnName, YahooName, GtalkName, FacebookChatName }, parent.Name))
                {
                    return;
                }
            }
            foreach (DirectoryInfo child in directory.GetDirectories("*_*"))
            {
                using (child)
                {
                    IEnumerable<string> fileNames = child.GetFileNames(HtmlLogMask);
                    // The file name without extension must be all digits once dashes are removed:
                    // "2009-05-14.html" becomes "20090514" and matches, while "chat-a-b.html"
                    // becomes "chatab" and does not.
                    if (fileNames.Any(name => Path.GetFileNameWithoutExtension(name).Replace("-", string.Empty).All(char.IsDigit)))
                    {
                        found = true;
                        // Returning here leaves the lambda at the first match and skips the
                        // remaining children; the using still disposes this child.
                        return;
                    }
                }
            }
        }, null, null, false);
        return found;
    }

    private static string GetDefaultDataPath()
    {
        // Builds a "Digsby" folder path under the current user's Documents folder.
        return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Digsby");
    }
}
