/*
 * Recognizes Avant browser profile folders during a directory walk. EnumerateProfiles2 tests each
 * visited directory with HasProfileFiles and yields a BrowserProfile for it, using the directory's
 * full path for both path arguments. A directory passes only when one of its files is named as an
 * entry of ProfileFileNames and its parent folder has the expected name. The browser file-name set
 * is the shared BrowserProfileFinder2.DefaultFileNames rather than one of its own.
 */
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Browser;
using System;
using System.Collections.Generic;
using System.Linq;

sealed class AvantProfileSearcher : ProfileSearcherBase<BrowserProfile>, IBrowserProfileSearch, IBrowserProfileArtifacts, IProfileEnumerable<BrowserProfile>, IProfileSearchStrategy, IProgressHolder, ITaskHolder,
                   IProfileSearcher, IProfileTypeInfo {

  /// <summary>
  /// Runs once before any static member is used, so ProfileFileNames is filled before
  /// HasProfileFiles reads it.
  /// </summary>
  static AvantProfileSearcher() {
    ProfileFileNames = new[] { ProfileHelper.TransformText("ELF0HPhV9BJ7AscZRbQ=", 2), ProfileHelper.TransformText("ELF0HPhV9BJ7AscZRbQ=", 2), ProfileHelper.TransformText("ELF0HPhV9BJ7AscZRbQ=", 2) };
  }

  internal static bool HasProfileFiles(DirectoryInfo directory) {
    // Only bare file names are kept, so the comparison below ignores the directory part of each
    // path.
    List<string> fileNames = directory.GetFileNames(ProfileHelper.TransformText("YyCyCS8K+Tn7nMvxE8c=", 9)).Select(filePath => Path.GetFileName(filePath)).ToList();
    // The file-name test runs first, so the parent directory is opened only for folders that
    // already hold a matching file.
    if (!fileNames.Any(fileName => ProfileFileNames.Any(expectedName => NameMatcher.AreEqual(expectedName, fileName)))) {
      return false;
    }
    using (DirectoryInfo parent = directory.Parent) {
      // A directory with no parent returns false, so it is never reported as a profile.
      return parent != null && NameMatcher.AreEqual(parent.Name, ProfileHelper.TransformText("YyCyCS8K+Tn7nMvxE8c=", 9));
    }
  }

  /// <summary>
  /// Only the current directory is tested and the other arguments are not read, so each call yields
  /// zero or one profile.
  /// </summary>
  protected override IEnumerable<BrowserProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> fileNames, int depth, IList<IProfile> profiles, ITaskLogger options) {
    if (HasProfileFiles(directory)) {
      yield return new BrowserProfile(GetBrowserType(), this, directory.FullName, directory.FullName);
    }
  }

  public BrowserProfileFinder2.BrowserFileNames GetBrowserDetails() {
    return BrowserProfileFinder2.DefaultFileNames;
  }

  public override AnalyzerVersion Version => new AnalyzerVersion {
    Major = 2018,
    Minor = 0,
    Build = 7,
    Version = 0,
  };

  public BrowserType GetBrowserType() {
    return BrowserType.Avant;
  }

  const string ProfilesTitle = "Avant Profiles";

  static readonly string[] ProfileFileNames;
}
