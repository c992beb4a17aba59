/*
 * Turns a candidate file into at most one LinuxGroups registry profile. LoadProfiles asks
 * IsGroupFile, which first checks that the containing directory's name ends with a transformed
 * suffix. It then compares the file name and may also look for another file in that directory.
 */
using EvidenceCenter.DataModel.Registry;
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;


internal sealed class UnixGroupAnalyzer : TypedProfileBase<RegistryProfile>
{
  internal const string GroupFileName = @"group";

  internal const string ShadowFileName = @"gshadow";

  private const string EtcFolderName = @"etc";

  /// <summary>
  /// Only browseDirectory and fileInfo are used; the other parameters are ignored. As an iterator,
  /// it yields either one profile or nothing.
  /// </summary>
  protected override IEnumerable<RegistryProfile> LoadProfiles(IVolume context, DirectoryInfo browseDirectory, FileInfo fileInfo, IList<string> prefetchedFileList, int profilesCount, IList<IProfile> previousProfiles, ITaskLogger options)
  {
    if (IsGroupFile(browseDirectory, fileInfo))
    {
      yield return new RegistryProfile(this, fileInfo, ProfileKind3.LinuxGroups);
    }
  }

  /// <summary>
  /// Returns false early when the directory name lacks the expected ending, so files in any other
  /// directory are never compared by name.
  /// </summary>
  private bool IsGroupFile(DirectoryInfo directoryInfo, FileInfo activeFile)
  {
    if (!NameMatcher.EndsWith(directoryInfo.Name, ProfileHelper.TransformText("", 7)))
    {
      return false;
    }

    string fileName = activeFile.Name;
    if (NameMatcher.AreEqual(fileName, ProfileHelper.TransformText("", 7)))
    {
      return true;
    }

    if (!NameMatcher.AreEqual(fileName, ProfileHelper.TransformText("", 7)))
    {
      return false;
    }

    // The using block disposes the lookup result. If no file matches, FirstOrDefault gives null
    // and the method returns true, as it also does for a file that no longer exists.
    using (FileInfo otherFile = directoryInfo.GetFiles(ProfileHelper.TransformText("", 7)).FirstOrDefault<FileInfo>())
    {
      return otherFile == null || !otherFile.Exists;
    }
  }


  public UnixGroupAnalyzer()
  {
  }
}
