/*
 * Binds heart-rate items to the generic store, supplying only their key type.
 */
using EvidenceCenter.Base;

internal sealed class HeartRateMap : GeolocationStoreBase<IHeartRate>
{
	protected override KeyAbstractionType GetKeyAbstractionType()
	{
		return KeyAbstractionType.DatamodelAppActivitySqlitedb;
	}
}
