/*
 * Reports the activity-cache key abstraction type for a geolocation store.
 */
using EvidenceCenter.Base;

internal sealed class ActivityCacheWriter : GeolocationStoreBase<IActivityCache>
{
    /// <inheritdoc />
    protected override KeyAbstractionType GetKeyAbstractionType() => KeyAbstractionType.ActivityCache;
}
