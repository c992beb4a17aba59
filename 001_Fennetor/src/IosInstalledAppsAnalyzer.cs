/*
 * Scans files for iOS installed-app evidence and adds each match to an IosInstalledAppsProfile.
 * MatchesFile and ProcessFile both go through IsInstalledAppsFile, so ProcessFile checks a file
 * again before adding it. ProcessFile returns 1 for an added file and 0 otherwise. The filter from
 * CreateFilter limits work to IosInstalledAppsProfile instances, which is what lets ProcessFile
 * cast its profile without a check.
 */
using System;
using Fennetor.IO;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.DataModel.Profiles;

internal sealed class IosInstalledAppsAnalyzer : FileProfileScanner<ApplicationProfile>
{
    internal const string ApplicationStateFileName = "applicationState.db";
    internal const string ApplicationIdentifierTable = "application_identifier_tab";
    internal const string ManifestFileName = "Manifest.plist";
    internal const string SpringboardBackupFileName = "com.apple.springboard_1.plist";
    internal const string SpringboardFileName = "com.apple.springboard.plist";
    internal const string MobileInstallationLogPrefix = "mobile_installation.log.";

    protected override Func<ApplicationProfile, bool> CreateFilter()
    {
        return (ApplicationProfile p) => p is IosInstalledAppsProfile;
    }

    protected override bool MatchesFile(FileInfo file, ITaskLogger options)
    {
        return IsInstalledAppsFile(file, options);
    }

    protected override IProfile CreateProfile(string title)
    {
        return new IosInstalledAppsProfile(title);
    }

    protected override int ProcessFile(ApplicationProfile profile, FileInfo file, ITaskLogger options)
    {
        if (IsInstalledAppsFile(file, options))
        {
            IosInstalledAppsProfile results = (IosInstalledAppsProfile)profile;
            results.AddFile(FileTypeResolver.CreateApplicationFile(profile, file));
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Each rule pairs a name with a content check: Manifest.plist must have a bundle version,
    /// either springboard plist must hold badging data, and applicationState.db must contain
    /// application_identifier_tab. The rules run in order and the first match returns true.
    /// </summary>
    private bool IsInstalledAppsFile(FileInfo file, ITaskLogger options)
    {
        string fileName = file.Name;
        if (NameMatcher.AreEqual(fileName, ManifestFileName) && PlistAppReader.HasBundleVersion(file))
        {
            return true;
        }
        if ((NameMatcher.AreEqual(fileName, SpringboardFileName) || NameMatcher.AreEqual(fileName, SpringboardBackupFileName)) && BadgingSettings.HasBadgingData(file))
        {
            return true;
        }
        if (NameMatcher.AreEqual(fileName, ApplicationStateFileName) && SqliteDatabase.FileContainsTable(file, ApplicationIdentifierTable, options))
        {
            return true;
        }
        // This rule checks the name only, with no content check, so any name containing the prefix
        // matches, for example mobile_installation.log.1.
        return NameMatcher.Contains(fileName, MobileInstallationLogPrefix);
    }
}
