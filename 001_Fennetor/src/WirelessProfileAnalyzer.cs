using System;
using System.Collections.Generic;
using System.IO;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.SystemFiles.Mac;

internal sealed class WirelessProfileAnalyzer : FileSystemProfileSource<WirelessConfigurationProfile>
{
  private const string DeviceSpecificPlistName = "com.apple.commcenter.device_specific_nobackup.plist";
  private const string CommCenterPlistName = "com.apple.commcenter.plist";

  /// <summary>Returns a profile search heuristic.</summary>
  /// <value>A profile search heuristic.</value>
  public override ProfileSearchHeuristic ProfileSearchHeuristic => ProfileSearchHeuristic.CreateFilenameListBased((IList<string>) new string[2]
  {
    ProfileHelper.TransformText("鳥鳗鳶鳚鳒鳐鳎鳂鳚鳒鳙鳇鳀鳚鳕鳈鳘鳜鳌鳍", 4),
    ProfileHelper.TransformText("鳻鳱鳜鳱鳠鳡鳁鳱鳏鳱鳞鳖鳄鳡鳫鳃鳭鳗鳌鳣鳱鳭鳺鳛鳫鳃鳨", 4)
  });

  /// <summary>Determines whether the name matches this profile.</summary>
  /// <param name="Name">The name.</param>
  /// <returns><b>true</b> if the name matches.</returns>
  internal static bool MatchesProfileName(string Name) => NameMatcher.AreEqual(ProfileHelper.TransformText("鳊鳊鳔鳈鳇鳤鳖鳉鳔鳊鳍鳊鳉鳔鳊鳏鳌鳐鳜鳊鳥鳗鳘", 1), Name);

  /// <summary>Version of this analyzer.</summary>
  /// <value>Version of this analyzer.</value>
  public override AnalyzerVersion Version => new AnalyzerVersion()
  {
    Major = 13, // 0x0000000D
    Minor = 4,
    Build = 1,
    Version = 0
  };

  protected override WirelessConfigurationProfile LoadProfile(
  IVolume Parent, Fennetor.IO.FileInfo File, Fennetor.IO.DirectoryInfo Folder)
  {
    return new WirelessConfigurationProfile((ConfigurationKind) 4, (IProfileSearchStrategy) this, ((System.IO.FileSystemInfo) File).FullName, this.DisplayName);
  }
}
