using System.Linq;
using EvidenceCenter.Base;
using Fennetor.IO;

/// <summary>
/// Base of the finders for Chromium-family browsers: a profile is a history file that
/// <see cref="BrowserProfileSearcherBase.MatchesProfile"/> accepts; the file names a browser keeps
/// in its profile folder are given by <see cref="GetBrowserDetails"/> (Chrome's by default).
/// </summary>
internal abstract class BrowserProfileFinder2 : BrowserProfileSearcherBase, IBrowserProfileArtifacts
{
    /// <summary>
    /// The names of one browser's profile files: the browser's name; the history (profile) file;
    /// the database file beside it; the browser's data folder; the excluded file, whose presence marks a
    /// folder as not a profile; the database folder; and the other files of a profile
    /// (web data, login data, bookmarks, preferences, favicons).
    /// </summary>
    public struct BrowserFileNames
    {
        private string browserName;
        private string profileFile;
        private string databaseFile;
        private string dataFolder;
        private string excludedFile;
        private string databaseFolder;
        private string webDataFile;
        private string loginDataFile;
        private string bookmarksFile;
        private string preferencesFile;
        private string faviconsFile;

        public string GetBrowserName() => browserName;
        public void SetBrowserName(string value) => browserName = value;
        public string GetProfileFile() => profileFile;
        public void SetProfileFile(string value) => profileFile = value;
        public string GetDatabaseFile() => databaseFile;
        public void SetDatabaseFile(string value) => databaseFile = value;
        public string GetDataFolder() => dataFolder;
        public void SetDataFolder(string value) => dataFolder = value;
        public string GetExcludedFile() => excludedFile;
        public void SetExcludedFile(string value) => excludedFile = value;
        public string GetDatabaseFolder() => databaseFolder;
        public void SetDatabaseFolder(string value) => databaseFolder = value;
        public string GetWebDataFile() => webDataFile;
        public void SetWebDataFile(string value) => webDataFile = value;
        public string GetLoginDataFile() => loginDataFile;
        public void SetLoginDataFile(string value) => loginDataFile = value;
        public string GetBookmarksFile() => bookmarksFile;
        public void SetBookmarksFile(string value) => bookmarksFile = value;
        public string GetPreferencesFile() => preferencesFile;
        public void SetPreferencesFile(string value) => preferencesFile = value;
        public string GetFaviconsFile() => faviconsFile;
        public void SetFaviconsFile(string value) => faviconsFile = value;
    }

    internal static readonly BrowserFileNames DefaultFileNames;

    static BrowserProfileFinder2()
    {
        BrowserFileNames names = default(BrowserFileNames);
        names.SetBrowserName("Chrome");
        names.SetProfileFile("History");
        names.SetDatabaseFile("Cookies");
        names.SetDataFolder("User Data");
        names.SetExcludedFile("Local State");
        names.SetDatabaseFolder("databases");
        names.SetWebDataFile("Web Data");
        names.SetLoginDataFile("Login Data");
        names.SetBookmarksFile("Bookmarks");
        names.SetPreferencesFile("Preferences");
        names.SetFaviconsFile("Favicons");
        DefaultFileNames = names;
    }

    public virtual BrowserFileNames GetBrowserDetails()
    {
        return DefaultFileNames;
    }

    public override BrowserType GetBrowserType()
    {
        return BrowserType.Chrome;
    }

    /// <summary>The file is the history file of this browser's profiles.</summary>
    protected bool IsProfileFile(FileInfo file, ITaskLogger options)
    {
        return NameMatcher.AreEqual(GetBrowserDetails().GetProfileFile(), file.Name);
    }

    /// <summary>The folder holds the profile database and is not marked as a non-profile folder.</summary>
    internal static bool HasValidDatabase(DirectoryInfo directory)
    {
        return directory.GetFileNames(DefaultFileNames.GetDatabaseFile()).Any() && !directory.GetFileNames(DefaultFileNames.GetExcludedFile()).Any();
    }

    /// <summary>The folder holds the profile database file or the database folder.</summary>
    internal static bool HasAnyFile(DirectoryInfo directory)
    {
        return directory.GetFileNames(DefaultFileNames.GetDatabaseFile()).Any() || directory.GetDirectoryNames(DefaultFileNames.GetDatabaseFolder()).Any();
    }
}
