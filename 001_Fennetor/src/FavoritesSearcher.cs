using Fennetor.Core;
using Fennetor.IO;

sealed class FavoritesSearcher : BrowserProfileFinder2 {

  static FavoritesSearcher() {
    var names = default(BrowserProfileFinder2.BrowserFileNames);
    names.u(ProfileHelper.TransformText("D+w9Pc2pJAAYHTBiRju8s6uSF68RPBa2ZSRbThNE09U=", 14));
    names.f(ProfileHelper.TransformText("D+w9Pc2pJAAYHTBiRju8s6uSF68RPBa2ZSRbThNE09U=", 14));
    names.q(ProfileHelper.TransformText("D+w9Pc2pJAAYHTBiRju8s6uSF68RPBa2ZSRbThNE09U=", 14));
    names.b(ProfileHelper.TransformText("D+w9Pc2pJAAYHTBiRju8s6uSF68RPBa2ZSRbThNE09U=", 14));
    names.m(BrowserProfileFinder2.DefaultFileNames.m());
    names.x(BrowserProfileFinder2.DefaultFileNames.x());
    names.i(ProfileHelper.TransformText("D+w9Pc2pJAAYHTBiRju8s6uSF68RPBa2ZSRbThNE09U=", 14));
    names.t(ProfileHelper.TransformText("D+w9Pc2pJAAYHTBiRju8s6uSF68RPBa2ZSRbThNE09U=", 14));
    names.e(BrowserProfileFinder2.DefaultFileNames.e());
    names.p(BrowserProfileFinder2.DefaultFileNames.p());
    names.a(BrowserProfileFinder2.DefaultFileNames.a());
    browserFileNames = names;
  }

  protected override bool MatchesProfile(FileInfo file, DirectoryInfo directory, ITaskLogger options) {
    if (!NameMatcher.AreEqual(browserFileNames.f(), file.Name)) {
      return false;
    }
    if (!SqliteDatabase.FileContainsTableMatching(file, ProfileHelper.TransformText("hLSyyHdTJEComigKrLk=", 1), new[] { ProfileHelper.TransformText("hLSyyHdTJEComigKrLk=", 1) }, options)) {
      return false;
    }
    if (!CollectionHelper.Any<string>(directory.GetFileNames(ProfileHelper.TransformText("hLSyyHdTJEComigKrLk=", 1)))) {
      return false;
    }
    return CollectionHelper.Any<string>(directory.GetFileNames(ProfileHelper.TransformText("hLSyyHdTJEComigKrLk=", 1)));
  }

  public override BrowserProfileFinder2.BrowserFileNames GetBrowserDetails() {
    return browserFileNames;
  }

  static readonly BrowserProfileFinder2.BrowserFileNames browserFileNames;

  const string FavoritesDatabaseName = "favorites.db";

  const string BookmarksFileName = "Bookmarks";
}
