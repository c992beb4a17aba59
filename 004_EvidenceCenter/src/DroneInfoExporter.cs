/*
 * Binds the shared geolocation store to drone records through their key type.
 */
using EvidenceCenter.Base;

internal sealed class DroneInfoExporter : GeolocationStoreBase<IDroneInfo>
{
    protected override KeyAbstractionType GetKeyAbstractionType()
    {
        return KeyAbstractionType.Drone;
    }
}
