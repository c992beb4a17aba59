/*
 * Matches files by either of two Bluetooth device property-list names and has any match read as a
 * PropertyList through the RegistryProfileAnalyzer base; the version reports 11.3.1.0.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;

internal sealed class ProfileAnalyzerBaseLew : RegistryProfileAnalyzer
{
    private const string PathHci = "com.apple.MobileBluetooth.devices.plist";
    private const string PathLe = "com.apple.MobileBluetooth.ledevices.plist";
    
    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        // A fresh array is passed on each get, and no folder heuristic narrows the match.
        get { return ProfileSearchHeuristic.CreateFilenameListBased(new string[] { PathHci, PathLe }); }
    }
    
    public override AnalyzerVersion Version
    {
        get { return new AnalyzerVersion() { Major = 11, Minor = 3, Build = 1, Version = 0 };}
    }

    protected override ProfileKind3 GetRegistryReader()
    {
        return ProfileKind3.PropertyList;
    }
}
