/*
 * Finds either of two Wi-Fi plists by exact name, com.apple.wifi.plist and
 * com.apple.wifi-private-mac-networks.plist, and reports them under the WiFi application type.
 */
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class WifiAnalyzer : ProfileBase
{
    private const string NetworksFileName = "com.apple.wifi.plist";
    private const string PrivateMacNetworksFileName = "com.apple.wifi-private-mac-networks.plist";

    public override ProfileSearchHeuristic ProfileSearchHeuristic => ProfileSearchHeuristic.CreateFilenameListBased(new string[2] { "com.apple.wifi.plist", "com.apple.wifi-private-mac-networks.plist" });

    /// <summary>
    /// Files matched under either name share DisplayName as their profile name, so the volume and
    /// file arguments do not affect it.
    /// </summary>
    protected override string GetProfileName(IVolume context, FileInfo file)
    {
        return DisplayName;
    }

    protected override ApplicationType GetApplicationType()
    {
        return ApplicationType.WiFi;
    }
}
