using System.IO;
using Fennetor.IO;

internal static class ThumbFileMatcher
{
  private const string ThumbExtension = ".thumb";

  /// <summary>Determines whether the file is a thumbnail.</summary>
  /// <param name="File"></param>
  /// <returns></returns>
  public static bool IsThumbFile(Fennetor.IO.FileInfo File) => File != null && IsThumbFileName(((System.IO.FileSystemInfo) File).Name);

  /// <summary>Determines whether the file is a thumbnail.</summary>
  /// <param name="Filename"></param>
  /// <returns></returns>
  public static bool IsThumbFileName(string Filename) => NameMatcher.EndsWith(Filename, ProfileHelper.TransformText("慢慥慰永", 2));
}
