using System.IO;
using EvidenceCenter.Base.Analyzers;

internal sealed class ThumbnailAnalyzer : FileProfileScanner<ThumbnailProfile>
{
  /// <summary>
  /// Determines whether <paramref name="File" /> is a name of a known profile
  /// without running full profile detection logic.
  /// </summary>
  /// <param name="File">File to check.</param>
  /// <param name="Container">The container being scanned.</param>
  /// <returns>
  /// <b>true</b> if <paramref name="File" /> is a name of a known profile.
  /// </returns>
  protected override bool MatchesFile(Fennetor.IO.FileInfo File, ITaskLogger Container)
  {
    return ThumbFileMatcher.IsThumbFile(File) || ThumbnailFiles.IsThumbnailFile(File) || CacheFileMatcher.IsCacheFile(File);
  }

  protected override IProfile CreateProfile(string Id) => (IProfile) new ThumbnailProfile(Id);

  protected override int ProcessFile(ThumbnailProfile Profile, Fennetor.IO.FileInfo File, ITaskLogger Container)
  {
    if (ThumbFileMatcher.IsThumbFile(File))
    {
      ((ImageProfile) Profile).ContainsItem(FileTypeResolver.CreatePictureForFile(File, (IProfile) Profile));
      return 1;
    }
    if (ThumbnailFiles.IsThumbnailFile(File) || CacheFileMatcher.IsCacheFile(File))
    {
      Profile.ContainsItem(new EvidenceCenter.DataModel.Interfaces.DbFile(ArtifactCategory.Option11, Profile, File));
      return 1;
    }
    return 0;
  }
}
