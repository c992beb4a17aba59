/*
 * Finds Wi-Fi configuration through two file name heuristics, one for the supplicant config and
 * one for WifiConfigStore.xml. It reports the WiFi application type and analyzer version 5.1.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;
using System;
internal sealed class WifiConfigAnalyzer : ProfileBase
{
    private const string SupplicantFileName = "wpa_supplicant.conf";

    public const string WifiConfigFileName = "WifiConfigStore.xml";

    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get
        {
            var ph = ProfileSearchHeuristic.CreateFilenameBased(SupplicantFileName);
            // Appends the second file name to the heuristic list, so the public WifiConfigFileName
            // is searched alongside the supplicant file.
            ph.FilenameHeuristics.Add(new FilenameHeuristic(WifiConfigFileName));
            return ph;
        }
    }

    protected override ApplicationType GetApplicationType()
    {
        return ApplicationType.WiFi;
    }

    public override AnalyzerVersion Version => new AnalyzerVersion { Major = 5, Minor = 1, Revision = 1, Version = 0 };
}
