/*
 * Finds or builds the artifact profiles of one disk image and of its partitions, snapshot file
 * systems and volumes. Lookup tables tie a history type to an artifact category, a category to a
 * match test, and a category to a factory. Rebuild uses the test to reuse a profile already
 * attached to the chosen container, and otherwise calls the factory with a path or label.
 * LoadAllProfiles builds unsaved candidates for every container and type, drops those whose ids
 * already appear in the database, and saves the rest in one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fennetor.Core.Logging;
using EvidenceCenter.Analyzers;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.DataModel.Profiles;
using EvidenceCenter.DataModel.SystemFiles;

/// <summary>
/// Each instance is bound to one disk. Its id, case id, display name and profile list are read
/// through properties on each use, so nothing is cached besides the disk and the logger.
/// </summary>
public sealed class ProfileLoader
{
    private readonly IVolume disk;
    private readonly IBasicLogger logger;

    /// <summary>
    /// Maps the history types that have a category-driven factory to their category, and
    /// CreateProfileOfType falls back on it after its own switch. SystemFile, Mail and
    /// InstalledApps have no entry here, so their categories can be reached only through
    /// CreateProfileOfGroup.
    /// </summary>
    private static readonly IReadOnlyDictionary<HistoryType, ArtifactCategory> HistoryTypesMap =
        new Dictionary<HistoryType, ArtifactCategory>
        {
            { HistoryType.ImageFile, ArtifactCategory.Option1 },
            { HistoryType.DocumentFile, ArtifactCategory.Option2 },
            { HistoryType.CommonFiles, ArtifactCategory.Option255 },
            { HistoryType.VideoFile, ArtifactCategory.Option5 },
            { HistoryType.SystemEvents, ArtifactCategory.Option6 },
            { HistoryType.Thumbnail, ArtifactCategory.Option11 },
            { HistoryType.AudioFile, ArtifactCategory.Option15 },
            { HistoryType.EncryptedFile, ArtifactCategory.Option3 },
        };

    /// <summary>
    /// Match tests that spot an existing profile of a category. Categories sharing a history type
    /// are told apart by client type id: a SystemFile profile with ClientTypeId 2 matches Option4,
    /// and one with 4 matches Option12. A category missing here makes CreateProfileOfGroup return
    /// null.
    /// </summary>
    private static readonly IReadOnlyDictionary<ArtifactCategory, Func<IProfile, bool>> ProfileChecks =
        new Dictionary<ArtifactCategory, Func<IProfile, bool>>()
        {
            { ArtifactCategory.Option1, profile => profile.HistoryType == HistoryType.ImageFile },
            { ArtifactCategory.Option2, profile => profile.HistoryType == HistoryType.DocumentFile },
            { ArtifactCategory.Option255, profile => profile.HistoryType == HistoryType.CommonFiles },
            { ArtifactCategory.Option5, profile => profile.HistoryType == HistoryType.VideoFile },
            { ArtifactCategory.Option6, profile => profile.HistoryType == HistoryType.SystemEvents },
            { ArtifactCategory.Option11, profile => profile.HistoryType == HistoryType.Thumbnail },
            { ArtifactCategory.Option15, profile => profile.HistoryType == HistoryType.AudioFile },
            { ArtifactCategory.Option3, profile => profile.HistoryType == HistoryType.EncryptedFile },
            { ArtifactCategory.Option4, profile => profile.HistoryType == HistoryType.SystemFile && profile.ClientTypeId == 2 },
            { ArtifactCategory.Option12, profile => profile.HistoryType == HistoryType.SystemFile && profile.ClientTypeId == 4 },
            { ArtifactCategory.Option8, profile => profile.HistoryType == HistoryType.Mail && profile.ClientTypeId == 16 },
            { ArtifactCategory.Option10, profile => profile.HistoryType == HistoryType.Mail && profile.ClientTypeId == 17 },
            { ArtifactCategory.Option16, profile => profile.HistoryType == HistoryType.InstalledApps && ApplicationProfile.IsSupportedTypeId(profile.ClientTypeId) },
        };

    /// <summary>
    /// Factories keyed by the same thirteen categories as ProfileChecks, so a category that passes
    /// the check lookup always finds a factory. Each receives the path or label chosen in Rebuild,
    /// except the two MailProfile entries, which ignore it and pass a fixed client type and number
    /// instead.
    /// </summary>
    private static readonly IReadOnlyDictionary<ArtifactCategory, Func<string, Profile>> ProfileConstructors =
        new Dictionary<ArtifactCategory, Func<string, Profile>>
        {
            { ArtifactCategory.Option1, volume => new ImageProfile(volume) },
            { ArtifactCategory.Option2, volume => new DocumentProfile(volume) },
            { ArtifactCategory.Option255, volume => new CommonFileProfile(volume) },
            { ArtifactCategory.Option5, volume => new VideoProfile(volume) },
            { ArtifactCategory.Option6, volume => new SystemEventLogProfile(volume) },
            { ArtifactCategory.Option11, volume => new ThumbnailProfile(volume) },
            { ArtifactCategory.Option15, volume => new AudioProfile(volume) },
            { ArtifactCategory.Option3, volume => new PasswordProfile(volume) },
            { ArtifactCategory.Option4, volume => new LinkFileProfile(volume) },
            { ArtifactCategory.Option12, volume => new PrefetchFileProfile(volume) },
            { ArtifactCategory.Option8, volume => new MailProfile(MailClientType.EML, 483) },
            { ArtifactCategory.Option10, volume => new MailProfile(MailClientType.MSG, 484) },
            { ArtifactCategory.Option16, volume => new IosInstalledAppsProfile(volume) },
        };

    /// <summary>
    /// Stores the disk and logger only; no profiles are read until a method runs.
    /// </summary>
    public ProfileLoader(IVolume disk, IBasicLogger logger)
    {
        this.disk = disk;
        this.logger = logger;
    }

    private int DiskId => this.disk.Id;

    private string TopLevelDir => this.disk.GetDisplayName();

    private int CaseId => this.disk.CaseId();

    private IEnumerable<IProfile> Profiles => this.disk.GetProfiles();

    /// <summary>
    /// Resolved from the application services on each access, and Repository and Expressions read
    /// through it as well.
    /// </summary>
    private static IDatabaseSession Sql => AppServices.GetPrimaryFilter();

    private static SqlRepository Repository => Sql.ModelHelper;

    private static SqlExpressionBuilder Expressions => Sql.SqlExpression;

    /// <summary>
    /// Finds or creates an empty profile.
    /// </summary>
    /// <param name="profileType">A profile type.</param>
    /// <param name="profile">A base profile.</param>
    /// <returns>An empty profile.</returns>
    public IProfile CreateProfileFromExisting(ArtifactCategory profileType, IProfile profile)
    {
        // Uses the base profile's partition and volume as the container, passes no label, and
        // always saves a newly built profile.
        return this.CreateProfileOfGroup(profileType, profile.Partition, profile.VolumePartition, null, true);
    }

    /// <summary>
    /// Finds or creates an empty profile.
    /// </summary>
    /// <param name="profileType">A profile type.</param>
    /// <param name="partition">A partition to which a created profile shall be linked.</param>
    /// <param name="volumePartition">A volume to which a created profile shall be linked.</param>
    /// <param name="save">A value indicating whether an empty profile should be saved.</param>
    /// <returns>An empty profile.</returns>
    public Profile CreateProfileOfGroup(ArtifactCategory profileType, IDisk partition, IPartition volumePartition, string typeId = null, bool save = true)
    {
        // An unknown category yields null before any container is read.
        if (!ProfileChecks.TryGetValue(profileType, out var check)) {
            return null;
        }

        // Never null here, since ProfileConstructors has a key for every ProfileChecks key.
        var constructor = GetConstructor(profileType);

        return this.Rebuild(check, constructor, partition, volumePartition, typeId, save);
    }

    /// <summary>
    /// Finds or creates an empty profile.
    /// </summary>
    /// <param name="historyType">History type of a base profile.</param>
    /// <param name="partition">A partition to which a created profile shall be linked.</param>
    /// <param name="volume">A volume to which a created profile shall be linked.</param>
    /// <param name="save">A value indicating whether an empty profile should be saved.</param>
    /// <returns>An empty profile.</returns>
    public Profile CreateProfileOfType(HistoryType historyType, IDisk partition = null, IPartition volume = null, string typeId = null, bool save = true)
    {
        // Seven history types have their own test and factory here. Every case returns, so only
        // the remaining types reach the category map below.
        switch (historyType) {
            case HistoryType.Password: {
                return this.Rebuild(
                    profile => profile.HistoryType == HistoryType.Password,
                    volumePath => new GeneralPasswordProfile(volumePath),
                    partition,
                    volume,
                    typeId,
                    save);
            }
            case HistoryType.YaraScanResult: {
                return this.Rebuild(
                    profile => profile.HistoryType == HistoryType.YaraScanResult,
                    volumePath => new YaraScanResultsProfile(volumePath),
                    partition,
                    volume,
                    typeId,
                    save);
            }
            case HistoryType.SigmaScanResult: {
                return this.Rebuild(
                    profile => profile.HistoryType == HistoryType.SigmaScanResult,
                    volumePath => new SigmaResultsProfile(volumePath),
                    partition,
                    volume,
                    typeId,
                    save);
            }
            case HistoryType.VolatilityDllInfo: {
                return this.Rebuild(
                    profile => profile.HistoryType == HistoryType.VolatilityDllInfo,
                    volumePath => new VolatilityDllInfoProfile(volumePath),
                    partition,
                    volume,
                    typeId,
                    save);
            }
            case HistoryType.VolatilityFileScan: {
                return this.Rebuild(
                    profile => profile.HistoryType == HistoryType.VolatilityFileScan,
                    volumePath => new VolatilityFileScanProfile(volumePath),
                    partition,
                    volume,
                    typeId,
                    save);
            }
            case HistoryType.VolatilityMalware: {
                return this.Rebuild(
                    profile => profile.HistoryType == HistoryType.VolatilityMalware,
                    volumePath => new VolatilityMalwareProfile(volumePath),
                    partition,
                    volume,
                    typeId,
                    save);
            }
            case HistoryType.VolatilityModules: {
                return this.Rebuild(
                    profile => profile.HistoryType == HistoryType.VolatilityModules,
                    volumePath => new VolatilityModulesProfile(volumePath),
                    partition,
                    volume,
                    typeId,
                    save);
            }
        }

        // Types found in neither the switch nor HistoryTypesMap, such as Mail or SystemFile, give
        // null.
        if (HistoryTypesMap.TryGetValue(historyType, out var profileType)) {
            return this.CreateProfileOfGroup(profileType, partition, volume, typeId, save);
        }

        return null;
    }

    /// <summary>
    /// Returns null for a category without a factory rather than throwing.
    /// </summary>
    private static Func<string, Profile> GetConstructor(ArtifactCategory profileType)
    {
        if (ProfileConstructors.TryGetValue(profileType, out var constructor)) {
            return constructor;
        }

        return null;
    }

    /// <summary>
    /// Looks up a matching profile in one container and builds a new one only when none matches.
    /// The container is the partition if one is given, else the volume, else the whole disk. A
    /// partition wins even when a volume is also passed, though the volume id is still stored on a
    /// newly built profile.
    /// </summary>
    private Profile Rebuild(
        Func<IProfile, bool> check, Func<string, Profile> constructor, IDisk partition = null,
        IPartition volume = null, string typeId = null, bool save = true)
    {
        List<IProfile> profiles;
        string volumePath;

        // A partition container is searched alone, and its location becomes the default factory
        // argument.
        if (partition != null) {
            profiles = partition.GetProfiles().ToList<IProfile>();
            volumePath = partition.GetLocation();
        } else if (volume != null) {
            profiles = volume.Profiles().ToList<IProfile>();
            // For example, a volume of capacity 1048576 ending at offset 2097152 gets the path
            // volume_1048576_2097152.
            volumePath = $"volume_{volume.Capacity()}_{volume.EndOffset()}";
            var fileSystem = volume.Filesystem();
            // Profiles of the volume's file system are searched too, so a match held there is
            // reused instead of duplicated.
            if (fileSystem != null) {
                profiles.AddRange(fileSystem.GetProfiles());
            }
        } else {
            profiles = this.Profiles.ToList();
            volumePath = this.TopLevelDir;
        }

        // The first match wins, in list order, with file-system profiles after the volume's own.
        var profile = profiles.FirstOrDefault(check);
        if (profile != null) {
            // An existing profile is returned as found, with no ids changed and nothing saved,
            // whatever save says.
            return profile as Profile;
        }

        // Without a factory no profile can be built, so null is returned.
        if (constructor == null) {
            return null;
        }

        // A non-empty label replaces the path as the factory argument; RebuildTermProfile, for
        // instance, passes Properties_Terms_Passwords instead of the volume path.
        if (!string.IsNullOrEmpty(typeId)) {
            volumePath = typeId;
        }

        var newProfile = constructor(volumePath);
        // Ids are set before saving so the profile links to its case, disk, partition and volume.
        // A 0 marks an absent partition or volume.
        newProfile.CaseId = this.CaseId;
        newProfile.SetDiskId(this.DiskId);
        newProfile.PartitionId = partition != null ? partition.Id : 0;
        newProfile.VolumePartitionId = volume != null ? volume.Id : 0;

        // Unsaved profiles are left for a caller such as LoadAllProfiles to filter and save in
        // bulk.
        if (save == false) {
            return newProfile;
        }

        // The profile row is saved first, then its history, with null passed.
        newProfile.Save();
        newProfile.SaveHistory(null);
        return newProfile;
    }

    /// <summary>
    /// Creates empty profiles that are missing.
    /// </summary>
    public void LoadAllProfiles()
    {
        // Per-type candidates come first, then the mail, prefetch and link, and iOS app groups.
        // Each batch already has its stored duplicates removed.
        var historyTypes = Profile.artifactHistoryTypes;
        var profilesOutdated = new List<Profile>();

        foreach (var phlType in historyTypes)
            profilesOutdated.AddRange(this.GetProfiles(phlType));

        profilesOutdated.AddRange(this.GetMailProfiles());
        profilesOutdated.AddRange(this.GetPrefetchAndLnkProfiles());
        profilesOutdated.AddRange(this.GetIosApplicationsProfile());

        // Everything is written in one call so that all new profiles share a single transaction.
        this.RebuildProfiles(profilesOutdated);
    }

    private void RebuildProfiles(IReadOnlyCollection<Profile> profiles)
    {
        // One writer serves every profile and is disposed once the transaction call returns or
        // throws.
        using (var context = new EvidenceWriter()) {
            Sql.RunWithTransaction(tx => {
                foreach (var profile in profiles) {
                    profile.SaveInTransaction(tx, context);
                }
            });
        }

        // The count covers the profiles handed in, so a run with nothing to add logs 0.
        this.logger.Trace("{0} profiles are created", profiles.Count);
    }

    private IReadOnlyCollection<Profile> GetProfiles(HistoryType historyType)
    {
        // Wraps one unsaved profile of the type per container pair, labelled by
        // RebuildTermProfile.
        Func<IDisk, IPartition, Profile[]> profileConstructor =
            (partition, volume) => new[] { this.RebuildTermProfile(historyType, partition, volume) };

        // Selects the stored profiles of this disk and history type, which are used to drop
        // candidates that already exist.
        var queryVolume = Expressions.And(
            Expressions.Equal("DiskId", this.DiskId, null),
            Expressions.Equal("HistoryType", historyType, null));

        return this.GetProfiles(profileConstructor, profiles => GetProfiles(queryVolume, profiles));
    }

    /// <summary>
    /// Keeps only the new profiles whose partition and volume ids pair, history type and client
    /// type id match no stored profile selected by path. For example, with stored pairs (3, 0) and
    /// (0, 7) of the same type, profiles for (3, 0) and (0, 7) are dropped and one for (5, 0) is kept.
    /// </summary>
    private static IReadOnlyCollection<Profile> GetProfiles(string path, IReadOnlyCollection<Profile> profiles)
    {
        // Stored profiles are fetched once and kept in memory; each candidate is then compared
        // against the whole list.
        var savedProfiles = Repository.EnumerateAll<Profile>(path, null).ToList();

        // The set compares by reference, so the same instance listed twice is kept once. Distinct
        // objects with equal ids both stay unless a stored match removes them.
        var result = new HashSet<Profile>(profiles, new ProfileReferenceComparer());
        foreach (var profile in profiles) {
            if (savedProfiles.Any(p => p.PartitionId == profile.PartitionId
                                       && p.VolumePartitionId == profile.VolumePartitionId
                                       && p.HistoryType == profile.HistoryType
                                       && p.ClientTypeId == profile.ClientTypeId)) {
                result.Remove(profile);
            }
        }

        return result;
    }

    private IReadOnlyCollection<Profile> GetProfiles(
        Func<IDisk, IPartition, IReadOnlyCollection<Profile>> profileConstructor,
        Func<IReadOnlyCollection<Profile>, IReadOnlyCollection<Profile>> processing)
    {
        // Produces one batch of candidates per partition, snapshot file system or bare volume,
        // flattened in that order.
        var profiles = this.GetVolumesAndPartitions()
            .SelectMany(tuple => profileConstructor(tuple.Item1, tuple.Item2)).ToList();

        // If there are no candidates, for instance on a disk with no partitions or volumes, the
        // disk itself is used as the container.
        if (!profiles.Any()) {
            profiles.AddRange(profileConstructor(null, null));
        }

        // The caller's filter decides which candidates survive; every caller in this class uses it
        // to remove ones already stored.
        return processing(profiles);
    }

    private IEnumerable<Tuple<IDisk, IPartition>> GetVolumesAndPartitions()
    {
        // Each partition is paired with its own volume, followed by one pair per snapshot built
        // from the snapshot's file system info and that file system's volume.
        foreach (var partition in this.disk.Disks()) {
            yield return Tuple.Create<IDisk, IPartition>(partition, partition.Volume);

            foreach (Snapshot diskSnapshot in partition.GetSnapshots()) {
                var fileSystem = diskSnapshot.GetFsInfo();
                yield return Tuple.Create<IDisk, IPartition>(fileSystem, fileSystem.Volume);
            }
        }

        // Bare volumes are paired with no partition, so Rebuild treats them as volume containers.
        foreach (var volumeInfo in this.disk.Partitions()) {
            foreach (var volume in volumeInfo.Volumes) {
                // Only volumes with index zero or below yield a pair; index 0 is kept and index 1
                // is skipped.
                if (volume.Index() > 0) {
                    continue;
                }

                yield return Tuple.Create<IDisk, IPartition>(null, volume);
            }
        }
    }

    /// <summary>
    /// Chooses a label for the history type and builds an unsaved profile with it. The label serves
    /// as the factory argument in place of a path.
    /// </summary>
    private Profile RebuildTermProfile(HistoryType historyType, IDisk partition, IPartition volume)
    {
        string typeId;

        switch (historyType) {
            case HistoryType.DocumentFile:
                typeId = "Properties_Terms_Documents";
                break;
            case HistoryType.SystemEvents:
                typeId = "Properties_Terms_SystemEventLogs";
                break;
            case HistoryType.VideoFile:
                typeId = "Properties_Terms_Videos";
                break;
            case HistoryType.ImageFile:
                typeId = "Properties_Terms_Pictures";
                break;
            case HistoryType.EncryptedFile:
                typeId = "Properties_Terms_EncryptedFiles";
                break;
            case HistoryType.SigmaScanResult:
                typeId = "Properties_Terms_Sigma";
                break;
            case HistoryType.Thumbnail:
                typeId = "Properties_Terms_Thumbnails";
                break;
            case HistoryType.VolatilityMalware:
                typeId = "Properties_Terms_VolatilityMalware";
                break;
            case HistoryType.YaraScanResult:
                typeId = "Properties_Terms_Yara";
                break;
            case HistoryType.VolatilityModules:
                typeId = "Properties_Terms_VolatilityModules";
                break;
            case HistoryType.CommonFiles:
                typeId = "Properties_Terms_CommonFiles";
                break;
            case HistoryType.VolatilityFileScan:
                typeId = "Properties_Terms_VolatilityFileScan";
                break;
            case HistoryType.AudioFile:
                typeId = "Properties_Terms_Audios";
                break;
            case HistoryType.VolatilityDllInfo:
                typeId = "Properties_Terms_VolatilityDllInfo";
                break;
            case HistoryType.Password:
                typeId = "Properties_Terms_Passwords";
                break;
            default:
                // Types without a label give null and build nothing.
                return null;
        }

        // Passes save as false, leaving storage to RebuildProfiles.
        return this.CreateProfileOfType(historyType, partition, volume, typeId, false);
    }

    private IReadOnlyCollection<Profile> GetMailProfiles()
    {
        // Matches stored mail profiles of this disk whose client type is EML or MSG, the two kinds
        // CreateMailProfiles builds.
        var queryVolume = Expressions.And(
            Expressions.And(
                Expressions.Equal("DiskId", this.DiskId, null),
                Expressions.Equal("HistoryType", HistoryType.Mail, null)),
            Expressions.Or(
                Expressions.Equal("ClientTypeId", MailClientType.EML, null),
                Expressions.Equal("ClientTypeId", MailClientType.MSG, null)));
        return this.GetProfiles(this.CreateMailProfiles, profiles => GetProfiles(queryVolume, profiles));
    }

    /// <summary>
    /// Builds the password profiles of each container of the disk that are not yet stored, and
    /// returns them without saving.
    /// </summary>
    public static IReadOnlyCollection<Profile> Load(IVolume disk, IBasicLogger logger)
    {
        var loader = new ProfileLoader(disk, logger);
        return loader.LoadPasswordProfiles();
    }

    private IReadOnlyCollection<Profile> LoadPasswordProfiles()
    {
        return this.GetProfiles(HistoryType.Password);
    }

    private IReadOnlyCollection<Profile> GetPrefetchAndLnkProfiles()
    {
        // Matches stored SystemFile profiles of this disk whose client type is prefetch or link,
        // the two kinds CreateSystemFileProfiles builds.
        var queryVolume = Expressions.And(
            Expressions.And(
                Expressions.Equal("DiskId", this.DiskId, null),
                Expressions.Equal("HistoryType", HistoryType.SystemFile, null)),
            Expressions.Or(
                Expressions.Equal("ClientTypeId", SystemFileType.PrefetchFile, null),
                Expressions.Equal("ClientTypeId", SystemFileType.LinkFile, null)));
        return this.GetProfiles(this.CreateSystemFileProfiles, profiles => GetProfiles(queryVolume, profiles));
    }

    private IReadOnlyCollection<Profile> GetIosApplicationsProfile()
    {
        // Matches stored InstalledApps profiles of this disk with the iOS installed-apps client
        // type.
        var queryVolume = Expressions.And(
            Expressions.And(
                Expressions.Equal("DiskId", this.DiskId, null),
                Expressions.Equal("HistoryType", HistoryType.InstalledApps, null)),
            Expressions.Equal("ClientTypeId", ApplicationType.IosInstalledApps, null));

        return this.GetProfiles(this.CreateInstalledAppsProfiles, profiles => GetProfiles(queryVolume, profiles));
    }

    private IReadOnlyCollection<Profile> CreateTermProfiles(
        IReadOnlyCollection<Tuple<string, ArtifactCategory>> terms, IDisk partition, IPartition volume)
    {
        // Each pair holds a label and a category. Categories without a check give null and are
        // dropped, so the result may be shorter than terms.
        return terms
            .Select(term => this.CreateProfileOfGroup(term.Item2, partition, volume, term.Item1, false))
            .Where(profile => profile != null)
            .ToList();
    }

    private IReadOnlyCollection<Profile> CreateMailProfiles(IDisk partition, IPartition volume)
    {
        // The MSG profile comes before the EML one in the result, and both factories ignore the
        // label.
        return this.CreateTermProfiles(
            new[] {
                Tuple.Create("Properties_Terms_MsgMails", ArtifactCategory.Option10),
                Tuple.Create("Properties_Terms_EmlMails", ArtifactCategory.Option8),
            },
            partition,
            volume);
    }

    private IReadOnlyCollection<Profile> CreateSystemFileProfiles(IDisk partition, IPartition volume)
    {
        return this.CreateTermProfiles(
            new[] {
                Tuple.Create("Properties_Terms_LinkFiles", ArtifactCategory.Option4),
                Tuple.Create("Properties_Terms_PrefetchFiles", ArtifactCategory.Option12),
            },
            partition,
            volume);
    }

    private IReadOnlyCollection<Profile> CreateInstalledAppsProfiles(IDisk partition, IPartition volume)
    {
        return this.CreateTermProfiles(
            new[] {
                Tuple.Create("Properties_Terms_InstalledAppsIos", ArtifactCategory.Option16),
            },
            partition,
            volume);
    }

    /// <summary>
    /// Compares by identity, so Remove on the HashSet in GetProfiles drops only the exact instance
    /// passed.
    /// </summary>
    private class ProfileReferenceComparer : IEqualityComparer<Profile>
    {
        public bool Equals(Profile x, Profile y)
        {
            return ReferenceEquals(x, y);
        }

        public int GetHashCode(Profile obj)
        {
            return obj.GetHashCode();
        }
    }
}
