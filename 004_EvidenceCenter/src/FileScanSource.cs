/*
 * Supplies the VolatilityFileScan key type to a geolocation store over IVolatilityFileScanEntry
 * items.
 */
using EvidenceCenter.Base.RAM;

internal sealed class FileScanSource : GeolocationStoreBase<IVolatilityFileScanEntry>
{
    protected override KeyAbstractionType GetKeyAbstractionType()
    {
        return KeyAbstractionType.VolatilityFileScan;
    }
}
