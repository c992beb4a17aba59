/*
 * Classifies candidate files into RegistryProfile kinds by case-insensitive file name and yields
 * at most one profile per file. Two of the names also require a specific parent folder name.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel;
using EvidenceCenter.DataModel.Registry;

internal sealed class Falls : TypedProfileBase<RegistryProfile>
{
    private const string ConsolidatedDB2 = "consolidated.db";
    private const string CellularUsage = "CellularUsage.db";
    const string LastBuildPath = "LastBuildInfo.plist";
    const string data_ark = "data_ark.plist";
    private const string LockdownFolder = "Lockdown";
    const string com_apple_locationd = "locationd";
    const string MedsUserPath = "user.plist";
    
    protected override IEnumerable<RegistryProfile> LoadProfiles(IVolume searchAccess,
        DirectoryInfo dirInfo,
        FileInfo file,
        IList<string> fileName,
        int pass,
        IList<IProfile> parentProfiles, ITaskLogger matchingSettings)
    {
        // The branches are exclusive and the first matching name decides, so a data_ark.plist
        // outside Lockdown yields nothing rather than falling through to later checks.
        var name = file.Name;

        if (NameMatcher.EqualsIgnoreCase(name, data_ark))
        {
            if (NameMatcher.EqualsIgnoreCase(dirInfo.Name, LockdownFolder))
                yield return new RegistryProfile(this, file, ProfileKind3.DataArk);
        }
        else if (NameMatcher.EqualsIgnoreCase(name, LastBuildPath))
            yield return new RegistryProfile(this, file, ProfileKind3.LastBuildInfo);
        else if (NameMatcher.EqualsIgnoreCase(name, MedsUserPath))
        {
            // A user.plist file counts only when its immediate parent folder is named locationd,
            // and is skipped everywhere else.
            if (NameMatcher.EqualsIgnoreCase(dirInfo.Name, com_apple_locationd))
                yield return new RegistryProfile(this, file, ProfileKind3.LocationdUser);
        }
        else if (NameMatcher.EqualsIgnoreCase(name, ConsolidatedDB2))
            yield return new RegistryProfile(this, file, ProfileKind3.ConsolidatedDatabase);
        else if (NameMatcher.EqualsIgnoreCase(name, CellularUsage))
            yield return new RegistryProfile(this, file, ProfileKind3.CellularUsageDatabase);
    }
    
    /// <summary>
    /// The version object is built fresh on each get and reports 11.3.1.0.
    /// </summary>
    public override AnalyzerVersion Version
    {
        get { return new AnalyzerVersion() { Major = 11, Minor = 3, Build = 1, Version = 0 }; }
    }
}
