/*
 * Builds database-backed file artifacts in the offline cloud sync category, either from a profile
 * alone or from a profile plus file info. The factory takes the profile-only path and then assigns
 * path, name, timestamps and size. Reader initialization adds nothing of its own. Explicit
 * IOrderedItem members forward to the class's own profile and disk id methods.
 */
using System;
using System.Data;
using Fennetor.Core.DataModel;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.Database;

namespace EvidenceCenter.DataModel.SystemFiles
{
  public sealed class CloudFile : DbFile, 
    ICloudFile,
    IDbFile,
    IProfileItemKeyAbstraction,
    IOrderedItem,
    IArtifactRecord2,
    IRebuildable,
    IKeyAbstraction
  {
    //Constructors

    public CloudFile() { }
    public CloudFile(IProfile profile) 
      : base(profile, ArtifactCategory.SystemFileForOfflineCloudSync)
    {
      // The combined flags let one artifact match deleted, active and unallocated files. The
      // file-info constructor leaves this mode unset.
      this.ArtifactFileMode = ArtifactFileMode.Deleted | ArtifactFileMode.Active | ArtifactFileMode.Unallocated;
    }
    public CloudFile(IProfile profile, Fennetor.IO.FileInfo fileInfo)
      : base(ArtifactCategory.SystemFileForOfflineCloudSync, profile, fileInfo)
    {
    }

    protected override DbFile InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
    {
      // No extra columns are read from the reader, so the same instance comes back unchanged.
      return this;
    }

    //Factory
    public static CloudFile Create(
      IProfile profile,
      string filePath,
      string fileName,
      DateTime fileCreationTime,
      DateTime fileModificationTime,
      DateTime fileAccessTime,
      long fileSize)
    {
      // The object initializer runs after the profile constructor, so ArtifactFileMode is already
      // set before the file fields are assigned.
      return new CloudFile(profile) {FilePath = filePath, FileName = fileName, FileCreationTime = fileCreationTime, FileModificationTime = fileModificationTime, FileAccessTime = fileAccessTime, FileSizeInBytes = fileSize};
    }
    
    public override KeyAbstractionType KeyAbstractionType => KeyAbstractionType.AppsCloudFileAbstraction;

    int IOrderedItem.GetProfileId()
    {
      // Same split as in DbFile: GetProfileId and SetProfileId use the ProfileRecord2 view, GetDiskId and SetDiskId the
      // DiskBackedEntity view.
      return this.GetProfileId();
    }

    void IOrderedItem.SetProfileId(int value)
    {
      this.SetProfileId(value);
    }

    int IOrderedItem.GetDiskId()
    {
      return this.GetDiskId();
    }

    void IOrderedItem.SetDiskId(int value)
    {
      this.SetDiskId(value);
    }
  }
}
