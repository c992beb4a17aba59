using System.IO;
using Fennetor.IO;

internal static class CacheFileMatcher
{
  private const string InternalDatabaseName = "internal.db";
  private const string ExternalPrefix = "external";
  private const string DatabaseExtension = ".db";
  private const string ThumbDataExtension = ".thumbdata";
  private const string ImageCacheName = "imgCache";

  /// <summary>Determines whether the file is a cache file.</summary>
  /// <param name="File"></param>
  /// <returns></returns>
  public static bool IsCacheFile(Fennetor.IO.FileInfo File) => File != null && IsCacheFileName(((System.IO.FileSystemInfo) File).Name);

  /// <summary>Determines whether the file name is a cache file name.</summary>
  /// <param name="Filename"></param>
  /// <returns></returns>
  public static bool IsCacheFileName(string Filename)
  {
    if (NameMatcher.AreEqual(ProfileHelper.TransformText("", 3), Filename))
      return true;
    if (NameMatcher.StartsWith(Filename, ProfileHelper.TransformText("", 3)) && NameMatcher.EndsWith(Filename, ProfileHelper.TransformText("", 3)))
      return true;
    if (NameMatcher.StartsWith(Filename, ProfileHelper.TransformText("", 3)))
      return true;
    return NameMatcher.StartsWith(Filename, ProfileHelper.TransformText("", 3));
  }
}
