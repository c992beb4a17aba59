using EvidenceCenter.DataModel.Cloud.Interface;
using Fennetor.IO;
using EvidenceCenter.DataModel.Cloud;
using System.Collections.Generic;

/// <summary>
/// Contains the implementation of an analyzer which searches for cloud storage records.
/// </summary>
internal sealed class DropboxAnalyzer : CloudProfileBase
{
    // Name of the root folder of the profile
    private const string CloudRootFolder = "Dropbox";
    private const string UserFolderName = "Users"; // Default value of that folder

    protected override IEnumerable<CloudFileProfile> EnumerateProfiles2(IVolume context,
                                                                       DirectoryInfo profileFolderInfo,
                                                                       IList<string> images,
                                                                       int imageId,
                                                                       IList<IProfile> workingStorage,
                                                                       ITaskLogger options)
    {
        // Searching for the "Users" folder, two levels below the "Dropbox" folder.
        if (profileFolderInfo.Name.Equals(UserFolderName))
        {
            using (var parent = profileFolderInfo.Parent)
            using (var rootCandidate = parent?.Parent)
            {
                if (CloudRootFolder.Equals(rootCandidate?.Name))
                {
                    yield return new CloudFileProfile(CloudFileType.Service,
                                                      this,
                                                      profileFolderInfo.FullName,
                                                      this.DisplayName);
                }
            }
        }
    }
}
