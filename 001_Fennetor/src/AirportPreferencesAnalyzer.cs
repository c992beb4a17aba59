/*
 * Finds wireless configuration property lists by file name and wraps each match in a
 * WirelessConfigurationProfile. The search heuristic matches the file name. LoadProfile then
 * builds the profile from the file's path.
 */
using System;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.SystemFiles.Mac;
using Fennetor.IO;

/// <summary>
/// Analyzer for Mac wireless configuration (airport.preferences.plist)
/// </summary>
sealed class AirportPreferencesAnalyzer : FileSystemProfileSource<WirelessConfigurationProfile>
{
  private const String PreferencesFileName = "com.apple.airport.preferences.plist";

  public override ProfileSearchHeuristic ProfileSearchHeuristic
  {
    get
    {
      return ProfileSearchHeuristic.CreateFilenameBased("com.apple.airport.preferences.plist");
    }
  }

  public override AnalyzerVersion Version
  {
    get
    {
      return new AnalyzerVersion()
      {
        Major = 10,
        Minor = 0,
        Build = 0,
        Version = 0
      };
    }
  }

  /// <summary>
  /// Builds the profile from the file's full path and this analyzer's display name only. Nothing is
  /// read from the file in this method.
  /// </summary>
  protected override WirelessConfigurationProfile LoadProfile(IVolume context, FileInfo file, DirectoryInfo directory)
  {
    return new WirelessConfigurationProfile(ConfigurationKind.WirelessConfiguration, this, file.FullName, this.DisplayName);
  }
}
