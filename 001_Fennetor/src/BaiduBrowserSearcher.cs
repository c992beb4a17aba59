/*
 * Recognizes a browser profile by its database file. A file whose name matches the database name
 * is accepted at once if its folder path contains the package name. Otherwise it is accepted only
 * if it holds all the listed tables. Matched folders are walked by the shared profile iterator.
 */
using Fennetor.IO;
using System.Collections.Generic;
using EvidenceCenter.Base;

internal sealed class BaiduBrowserSearcher : BrowserProfileFinder2
{
    internal const string DbFileName = "dbbrowser.db";
    internal const string HistoryTable = "history", BookmarkTable = "bookmark";

    private const string BaiduFilter = "com.baidu.browser.inter";

    protected override bool MatchesProfile(FileInfo file, DirectoryInfo dir, ITaskLogger options)
    {
        if (!NameMatcher.Matches(DbFileName, file.Name))
            return false;

        // This path check comes first so that files under the package folder are accepted without
        // opening the database.
        if (dir.FullName.Contains(BaiduFilter))
            return true;

        return SqliteDatabase.FileContainsAllTables(file, new[] { DbFileName, HistoryTable, BookmarkTable }, options);
    }

    public override IEnumerable<ProfileEntry> EnumerateFolderProfiles(IVolume context, DirectoryInfo root, int depth)
    {
        return ProfileSearchBase.CreateProfileIterator(context, root, depth);
    }

    public override BrowserType GetBrowserType()
    {
        return BrowserType.Baidu;
    }
}
