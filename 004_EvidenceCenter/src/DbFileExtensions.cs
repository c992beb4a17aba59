/*
 * Gives a DbFile a new profile built from its origin profile's disk and the secondary store, then
 * records the disk id, that profile and the origin's id.
 */
using Fennetor.Core.DataModel;
using EvidenceCenter.DataModel;
using EvidenceCenter.DataModel.Interfaces;

public static class DbFileExtensions
{
    public static void AttachToProfile(this DbFile file, IProfile originProfile)
    {
        var disk = originProfile.Disk;
        // Without a disk, no profile is built and the file stays unchanged.
        if (disk is null) return;

        var destinationProfile = new ProfileLoader(disk, AppServices.SecondaryStore).CreateProfileFromExisting(file.DbFileType, originProfile);

        file.SetProfileId(disk.Id);
        file.Profile = destinationProfile;
        file.OriginProfileId = originProfile.Id;
    }
}
