/*
 * Defines a browser profile finder whose file names are set once in the static constructor and
 * returned by GetBrowserDetails. MatchesProfile tests one candidate file and accepts it only if
 * four checks pass in turn. The file's name must equal the configured profile file name, and the
 * file must be a SQLite database that contains the required table. That table must pass the
 * matching check against the given name list. The containing directory must also hold at least one
 * file matching a pattern.
 */
using Fennetor.Core;
using Fennetor.IO;
using System.Linq;

sealed class DefaultProfileSearcher : BrowserProfileFinder2 {

  static DefaultProfileSearcher() {
    // Starts from the default value and sets every entry before the result is stored in the static
    // field, so GetBrowserDetails never returns a partly filled set.
    var names = default(BrowserProfileFinder2.BrowserFileNames);
    names.SetBrowserName(ProfileHelper.TransformText("lqQQ6Lu6FA/9YFBWTh4KEtQF4KlX1p0j9cMoMyo1jFs=", 13));
    names.SetProfileFile(ProfileHelper.TransformText("lqQQ6Lu6FA/9YFBWTh4KEtQF4KlX1p0j9cMoMyo1jFs=", 13));
    names.SetDatabaseFile(ProfileHelper.TransformText("lqQQ6Lu6FA/9YFBWTh4KEtQF4KlX1p0j9cMoMyo1jFs=", 13));
    names.SetDataFolder(ProfileHelper.TransformText("lqQQ6Lu6FA/9YFBWTh4KEtQF4KlX1p0j9cMoMyo1jFs=", 13));
    names.SetExcludedFile(ProfileHelper.TransformText("lqQQ6Lu6FA/9YFBWTh4KEtQF4KlX1p0j9cMoMyo1jFs=", 13));
    names.SetDatabaseFolder(ProfileHelper.TransformText("lqQQ6Lu6FA/9YFBWTh4KEtQF4KlX1p0j9cMoMyo1jFs=", 13));
    names.SetWebDataFile(ProfileHelper.TransformText("lqQQ6Lu6FA/9YFBWTh4KEtQF4KlX1p0j9cMoMyo1jFs=", 13));
    names.SetLoginDataFile(ProfileHelper.TransformText("lqQQ6Lu6FA/9YFBWTh4KEtQF4KlX1p0j9cMoMyo1jFs=", 13));
    names.SetBookmarksFile(ProfileHelper.TransformText("lqQQ6Lu6FA/9YFBWTh4KEtQF4KlX1p0j9cMoMyo1jFs=", 13));
    names.SetPreferencesFile(ProfileHelper.TransformText("lqQQ6Lu6FA/9YFBWTh4KEtQF4KlX1p0j9cMoMyo1jFs=", 13));
    names.SetFaviconsFile(ProfileHelper.TransformText("lqQQ6Lu6FA/9YFBWTh4KEtQF4KlX1p0j9cMoMyo1jFs=", 13));
    browserFileNames = names;
  }

  protected override bool MatchesProfile(FileInfo file, DirectoryInfo directory, ITaskLogger options) {
    // The name comparison needs no file access, so it runs before any check that opens the
    // database.
    if (!NameMatcher.AreEqual(browserFileNames.GetProfileFile(), file.Name)) {
      return false;
    }
    if (!SqliteDatabase.FileContainsTable(file, ProfileHelper.TransformText("hLSyyHdTJEComigKrLk=", 11), options)) {
      return false;
    }
    if (!SqliteDatabase.FileContainsTableMatching(file, ProfileHelper.TransformText("hLSyyHdTJEComigKrLk=", 11), new[] { ProfileHelper.TransformText("hLSyyHdTJEComigKrLk=", 11) }, options)) {
      return false;
    }
    // Any stops at the first match, so one matching file in the directory is enough.
    return directory.GetFileNames(ProfileHelper.TransformText("hLSyyHdTJEComigKrLk=", 11)).Any();
  }

  public override BrowserProfileFinder2.BrowserFileNames GetBrowserDetails() {
    return browserFileNames;
  }

  static readonly BrowserProfileFinder2.BrowserFileNames browserFileNames;
}
