/*
 * Recognizes Firefox profiles by their places.sqlite history database. A file qualifies when its
 * name matches places.sqlite case-insensitively and the SQLite file holds both the moz_places and
 * moz_historyvisits tables. The search heuristic advertises that same file name and table pair. A
 * qualifying database is still rejected when its directory sits two levels below a folder named by
 * Config.DATA_PROFILE_FILES_FOLDER whose third ancestor has files recognized by
 * AvantProfileSearcher.HasProfileFiles.
 */
using System;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using Config = Fennetor.Meta.Config;
using DirectoryInfo = Fennetor.IO.DirectoryInfo;
using FileInfo = Fennetor.IO.FileInfo;

internal sealed class PlacesProfileSearcher : BrowserProfileSearcherBase
{
	internal const string PlacesFileName = "places.sqlite";
    #region Table names in places.sqlite

    private static class FirefoxTableNames
    {
		public const string BookmarksTable = "moz_bookmarks";
		public const string CookiesTable = "moz_cookies";
		public const string FormHistoryTable = "moz_formhistory";
		public const string HistoryVisitsTable = "moz_historyvisits";
		public const string LoginsTable = "moz_logins";
		public const string PlacesTable = "moz_places";
		public const string DownloadsTable = "moz_downloads";
		public const string AnnosTable = "moz_annos";
		public const string InputHistoryTable = "moz_inputhistory";
    }
    #endregion


    #region BrowserProfileSearcherBase Members

    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get
        {
            return ProfileSearchHeuristic.CreateSqliteFilenameBased( PlacesFileName,
                                                                     new SQLiteFileHeuristic(new[]{FirefoxTableNames.PlacesTable, FirefoxTableNames.HistoryVisitsTable}) );
        }
    }

    protected override bool MatchesProfile(FileInfo fileToScan, DirectoryInfo parentDirectory, ITaskLogger options)
    {
        // The directory ancestry is examined only after the file has proven to be a places
        // database.
        if (!IsPlacesDatabase(fileToScan, options))
            return false;
        
        return !IsPartOfRoot(parentDirectory);
    }

    /// <summary>Returns true if the file is named as the places database and contains the urls and history tables</summary>
    internal static bool IsPlacesDatabase(FileInfo file, ITaskLogger options)
    {
        // The name test runs before either table lookup, so files with other names are rejected
        // without being read as SQLite.
        if (!PlacesFileName.Equals(file.Name, StringComparison.InvariantCultureIgnoreCase))
            return false;

        if (!SqliteDatabase.FileContainsTable(file, FirefoxTableNames.PlacesTable, options))
            return false;

        return SqliteDatabase.FileContainsTable(file, FirefoxTableNames.HistoryVisitsTable, options);
    }

    /// <summary>Returns true if the directory belongs to a profile handled by another searcher</summary>
    private static bool IsPartOfRoot(DirectoryInfo dir)
    {
        // Walks up from dir: filesFolder is its grandparent, and any missing ancestor ends the
        // check with false. Each ancestor object is disposed when its using block ends. For dir
        // R/a/b/F/x/y, filesFolder is F and profileRoot is R.
        using (var parent = dir.Parent)
        using (var filesFolder = parent != null ? parent.Parent : null)
        {
            if (filesFolder == null)
                return false;

            if (!NameMatcher.AreEqual(filesFolder.Name, Config.DATA_PROFILE_FILES_FOLDER))
                return false;

            using (var level1 = filesFolder.Parent)
            using (var level2 = level1 != null ? level1.Parent : null)
            using (var profileRoot = level2 != null ? level2.Parent : null)
            {
                return profileRoot != null && AvantProfileSearcher.HasProfileFiles(profileRoot);
            }
        }
    }

    public override AnalyzerVersion Version
    {
        get { return new AnalyzerVersion() { Major = 34, Minor = 0, Build = 1 }; }
    }

    public override BrowserType GetBrowserType()
    {
        return BrowserType.Firefox;
    }
    #endregion


    public PlacesProfileSearcher() { }
}
