/*
 * Sleep store that uses the base store unchanged apart from its key type.
 */
using EvidenceCenter.Base;

/// <summary>
/// Sleeps
/// </summary>
internal sealed class SleepRecordSync : GeolocationStoreBase<ISleep>
{
    protected override KeyAbstractionType GetKeyAbstractionType() => KeyAbstractionType.Sleep;
}
