/*
 * Supplies the VolatilityDllInfo key type to a geolocation store over IVolatilityDllInfoEntry
 * items.
 */
using EvidenceCenter.Base.RAM;

internal sealed class DllInfoSource : GeolocationStoreBase<IVolatilityDllInfoEntry>
{
    protected override KeyAbstractionType GetKeyAbstractionType()
    {
        return KeyAbstractionType.VolatilityDllInfo;
    }
}
