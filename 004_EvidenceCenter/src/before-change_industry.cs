using EvidenceCenter.Base.RAM;

/// <summary>
/// Memory-analysis malware entries are counted under their own kind.
/// </summary>
internal sealed class MalwareSource : GeolocationStoreBase<IVolatilityMalwareEntry>
{
    protected override KeyAbstractionType GetKeyAbstractionType()
    {
        return KeyAbstractionType.VolatilityMalwareInfo;
    }
}
