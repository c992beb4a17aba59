/*
 * Supplies the VolatilityModulesInfo key type to a geolocation store over IVolatilityModulesEntry
 * items.
 */
using EvidenceCenter.Base.RAM;

internal sealed class ModulesSource : GeolocationStoreBase<IVolatilityModulesEntry>
{
    protected override KeyAbstractionType GetKeyAbstractionType()
    {
        return KeyAbstractionType.VolatilityModulesInfo;
    }
}
