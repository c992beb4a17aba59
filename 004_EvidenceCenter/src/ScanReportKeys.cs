/// <summary>
/// Defines three string key constants for scan report values, plus an internal Label field marked
/// NonSerialized.
/// </summary>
public class ScanReportKeys
{
    public const string ProcessNameSuspiciousKey = "IsProcessNameSuspicious";

    public const string MalwareNameKey = "MalwareName";

    public const string PermanentLinkKey = "VirusTotalPermanentLink";

    [System.NonSerialized]
    internal string Label;
}
