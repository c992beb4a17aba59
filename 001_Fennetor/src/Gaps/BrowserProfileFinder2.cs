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
    /// The names of one browser's profile files. u: the browser's name; f: the history (profile) file;
    /// q: the database file beside it; b: the browser's data folder; m: the file whose presence marks a
    /// folder as not a profile; x: the database folder; i, t, e, p, a: the other files of a profile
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

        public string u() => browserName;
        public void u(string value) => browserName = value;
        public string f() => profileFile;
        public void f(string value) => profileFile = value;
        public string q() => databaseFile;
        public void q(string value) => databaseFile = value;
        public string b() => dataFolder;
        public void b(string value) => dataFolder = value;
        public string m() => excludedFile;
        public void m(string value) => excludedFile = value;
        public string x() => databaseFolder;
        public void x(string value) => databaseFolder = value;
        public string i() => webDataFile;
        public void i(string value) => webDataFile = value;
        public string t() => loginDataFile;
        public void t(string value) => loginDataFile = value;
        public string e() => bookmarksFile;
        public void e(string value) => bookmarksFile = value;
        public string p() => preferencesFile;
        public void p(string value) => preferencesFile = value;
        public string a() => faviconsFile;
        public void a(string value) => faviconsFile = value;
    }

    internal static readonly BrowserFileNames DefaultFileNames;

    static BrowserProfileFinder2()
    {
        BrowserFileNames names = default(BrowserFileNames);
        names.u("Chrome");
        names.f("History");
        names.q("Cookies");
        names.b("User Data");
        names.m("Local State");
        names.x("databases");
        names.i("Web Data");
        names.t("Login Data");
        names.e("Bookmarks");
        names.p("Preferences");
        names.a("Favicons");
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
        return NameMatcher.AreEqual(GetBrowserDetails().f(), file.Name);
    }

    /// <summary>The folder holds the profile database and is not marked as a non-profile folder.</summary>
    internal static bool HasValidDatabase(DirectoryInfo directory)
    {
        return directory.GetFileNames(DefaultFileNames.q()).Any() && !directory.GetFileNames(DefaultFileNames.m()).Any();
    }

    /// <summary>The folder holds the profile database file or the database folder.</summary>
    internal static bool HasAnyFile(DirectoryInfo directory)
    {
        return directory.GetFileNames(DefaultFileNames.q()).Any() || directory.GetDirectoryNames(DefaultFileNames.x()).Any();
    }
}
