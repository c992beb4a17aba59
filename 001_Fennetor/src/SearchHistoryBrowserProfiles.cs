/*
 * Finds search-history browser profiles. A directory counts as a profile when two things hold: it
 * contains the browser's profile file, and a history file can be found by going up two directories
 * and into a matching subfolder. MatchesProfile and the heuristic both take the profile file name
 * from GetBrowserDetails, and MatchesProfile uses GetParentPath only to check that the file
 * exists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel;
using EvidenceCenter.DataModel.Browser;
using Fennetor.IO;

internal sealed class SearchHistoryBrowserProfiles : BrowserProfileFinder2
{
    internal const string UserInputHistoryName = "user_input_history";

    private const string SearchDbName = "search_db";

    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get
        {
            BrowserProfileFinder2.BrowserFileNames names = GetBrowserDetails();
            // The heuristic pairs the profile file name with an SQLite check that lists search_db.
            return new ProfileSearchHeuristic(names.GetProfileFile(), new SQLiteFileHeuristic((IEnumerable<string>)new string[1]
            {
                "search_db"
            }));
        }
    }

    protected override string GetProfileName(FileInfo file, DirectoryInfo directory)
    {
        return TypedProfileBase<BrowserProfile>.GetParentPath(directory);
    }

    protected override bool MatchesProfile(FileInfo file, DirectoryInfo directory, ITaskLogger options)
    {
        BrowserProfileFinder2.BrowserFileNames names = GetBrowserDetails();
        // A wrong file name returns false before any parent lookups run.
        if (!NameMatcher.AreEqual(names.GetProfileFile(), file.Name))
        {
            return false;
        }
        using (FileInfo fileInfo = GetParentPath(directory))
        {
            return fileInfo != null;
        }
    }

    internal static FileInfo GetParentPath(DirectoryInfo directory)
    {
        // Each level is null when the level above it is missing, so a shallow directory gives null
        // instead of throwing. Only the first matching folder and the first matching file are
        // used.
        using (DirectoryInfo parent = directory.Parent)
        using (DirectoryInfo grandParent = parent != null ? parent.Parent : null)
        using (DirectoryInfo historyFolder = grandParent != null ? grandParent.GetDirectories(ProfileHelper.TransformText("", 18)).FirstOrDefault() : null)
        {
            return historyFolder != null ? historyFolder.GetFiles(ProfileHelper.TransformText("", 18)).FirstOrDefault() : null;
        }
    }

    [SpecialName]
    public override BrowserType GetBrowserType()
    {
        return BrowserType.SearchHistory;
    }
}
