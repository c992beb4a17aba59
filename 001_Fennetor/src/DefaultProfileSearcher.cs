using Fennetor.Core;
using Fennetor.IO;
using System.Linq;

sealed class DefaultProfileSearcher : BrowserProfileFinder2 {

  static DefaultProfileSearcher() {
    var names = default(BrowserProfileFinder2.BrowserFileNames);
    names.u(ProfileHelper.TransformText("lqQQ6Lu6FA/9YFBWTh4KEtQF4KlX1p0j9cMoMyo1jFs=", 13));
    names.f(ProfileHelper.TransformText("lqQQ6Lu6FA/9YFBWTh4KEtQF4KlX1p0j9cMoMyo1jFs=", 13));
    names.q(ProfileHelper.TransformText("lqQQ6Lu6FA/9YFBWTh4KEtQF4KlX1p0j9cMoMyo1jFs=", 13));
    names.b(ProfileHelper.TransformText("lqQQ6Lu6FA/9YFBWTh4KEtQF4KlX1p0j9cMoMyo1jFs=", 13));
    names.m(ProfileHelper.TransformText("lqQQ6Lu6FA/9YFBWTh4KEtQF4KlX1p0j9cMoMyo1jFs=", 13));
    names.x(ProfileHelper.TransformText("lqQQ6Lu6FA/9YFBWTh4KEtQF4KlX1p0j9cMoMyo1jFs=", 13));
    names.i(ProfileHelper.TransformText("lqQQ6Lu6FA/9YFBWTh4KEtQF4KlX1p0j9cMoMyo1jFs=", 13));
    names.t(ProfileHelper.TransformText("lqQQ6Lu6FA/9YFBWTh4KEtQF4KlX1p0j9cMoMyo1jFs=", 13));
    names.e(ProfileHelper.TransformText("lqQQ6Lu6FA/9YFBWTh4KEtQF4KlX1p0j9cMoMyo1jFs=", 13));
    names.p(ProfileHelper.TransformText("lqQQ6Lu6FA/9YFBWTh4KEtQF4KlX1p0j9cMoMyo1jFs=", 13));
    names.a(ProfileHelper.TransformText("lqQQ6Lu6FA/9YFBWTh4KEtQF4KlX1p0j9cMoMyo1jFs=", 13));
    browserFileNames = names;
  }

  protected override bool MatchesProfile(FileInfo file, DirectoryInfo directory, ITaskLogger options) {
    if (!NameMatcher.AreEqual(browserFileNames.f(), file.Name)) {
      return false;
    }
    if (!SqliteDatabase.FileContainsTable(file, ProfileHelper.TransformText("hLSyyHdTJEComigKrLk=", 11), options)) {
      return false;
    }
    if (!SqliteDatabase.FileContainsTableMatching(file, ProfileHelper.TransformText("hLSyyHdTJEComigKrLk=", 11), new[] { ProfileHelper.TransformText("hLSyyHdTJEComigKrLk=", 11) }, options)) {
      return false;
    }
    return directory.GetFileNames(ProfileHelper.TransformText("hLSyyHdTJEComigKrLk=", 11)).Any();
  }

  public override BrowserProfileFinder2.BrowserFileNames GetBrowserDetails() {
    return browserFileNames;
  }

  static readonly BrowserProfileFinder2.BrowserFileNames browserFileNames;
}
