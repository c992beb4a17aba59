/*
 * Finds com.apple.network.identification.plist by exact name and reports it as WiFiConfigurationEx
 * data.
 */
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class NetworkIdentificationAnalyzer : ProfileBase
{
    private const string NetworksIdentificationFileName = "com.apple.network.identification.plist";

    public override ProfileSearchHeuristic ProfileSearchHeuristic => ProfileSearchHeuristic.CreateFilenameBased("com.apple.network.identification.plist");

    /// <summary>
    /// Every matched file gets the same fixed profile name, whatever its volume or path.
    /// </summary>
    protected override string GetProfileName(IVolume context, FileInfo file)
    {
        return "com.apple.network.identification.plist";
    }

    protected override ApplicationType GetApplicationType()
    {
        return ApplicationType.WiFiConfigurationEx;
    }
}
