/*
 * Defines a browser profile finder that combines its own file names with entries copied from the
 * shared BrowserProfileFinder2.DefaultFileNames. The static constructor builds this set once and
 * GetBrowserDetails returns it. MatchesProfile accepts a candidate file only if its name equals
 * the configured profile file name and a SQLite table passes the matching check against the given
 * name list. The containing directory must also yield at least one file for the pattern lookups.
 * Each failed check returns false at once, so later checks are skipped.
 */
using Fennetor.Core;
using Fennetor.IO;

sealed class FavoritesSearcher : BrowserProfileFinder2 {

  static FavoritesSearcher() {
    var names = default(BrowserProfileFinder2.BrowserFileNames);
    names.SetBrowserName(ProfileHelper.TransformText("D+w9Pc2pJAAYHTBiRju8s6uSF68RPBa2ZSRbThNE09U=", 14));
    names.SetProfileFile(ProfileHelper.TransformText("D+w9Pc2pJAAYHTBiRju8s6uSF68RPBa2ZSRbThNE09U=", 14));
    names.SetDatabaseFile(ProfileHelper.TransformText("D+w9Pc2pJAAYHTBiRju8s6uSF68RPBa2ZSRbThNE09U=", 14));
    names.SetDataFolder(ProfileHelper.TransformText("D+w9Pc2pJAAYHTBiRju8s6uSF68RPBa2ZSRbThNE09U=", 14));
    // The excluded file, database folder, bookmarks, preferences and favicons entries are copied
    // from the shared defaults when this constructor runs, not set to values of their own.
    names.SetExcludedFile(BrowserProfileFinder2.DefaultFileNames.GetExcludedFile());
    names.SetDatabaseFolder(BrowserProfileFinder2.DefaultFileNames.GetDatabaseFolder());
    names.SetWebDataFile(ProfileHelper.TransformText("D+w9Pc2pJAAYHTBiRju8s6uSF68RPBa2ZSRbThNE09U=", 14));
    names.SetLoginDataFile(ProfileHelper.TransformText("D+w9Pc2pJAAYHTBiRju8s6uSF68RPBa2ZSRbThNE09U=", 14));
    names.SetBookmarksFile(BrowserProfileFinder2.DefaultFileNames.GetBookmarksFile());
    names.SetPreferencesFile(BrowserProfileFinder2.DefaultFileNames.GetPreferencesFile());
    names.SetFaviconsFile(BrowserProfileFinder2.DefaultFileNames.GetFaviconsFile());
    browserFileNames = names;
  }

  protected override bool MatchesProfile(FileInfo file, DirectoryInfo directory, ITaskLogger options) {
    // The name check runs first because it needs no file access.
    if (!NameMatcher.AreEqual(browserFileNames.GetProfileFile(), file.Name)) {
      return false;
    }
    if (!SqliteDatabase.FileContainsTableMatching(file, ProfileHelper.TransformText("hLSyyHdTJEComigKrLk=", 1), new[] { ProfileHelper.TransformText("hLSyyHdTJEComigKrLk=", 1) }, options)) {
      return false;
    }
    if (!CollectionHelper.Any<string>(directory.GetFileNames(ProfileHelper.TransformText("hLSyyHdTJEComigKrLk=", 1)))) {
      return false;
    }
    // The match result is the outcome of this last directory lookup, reached only after every
    // earlier check has passed.
    return CollectionHelper.Any<string>(directory.GetFileNames(ProfileHelper.TransformText("hLSyyHdTJEComigKrLk=", 1)));
  }

  public override BrowserProfileFinder2.BrowserFileNames GetBrowserDetails() {
    return browserFileNames;
  }

  static readonly BrowserProfileFinder2.BrowserFileNames browserFileNames;

  const string FavoritesDatabaseName = "favorites.db";

  const string BookmarksFileName = "Bookmarks";
}
