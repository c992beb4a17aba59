/*
 * Binds installed-application items to the generic store, supplying only their key type.
 */
using EvidenceCenter.Base;

internal sealed class InstalledApplicationMap : GeolocationStoreBase<IInstalledApplication>
{
	protected override KeyAbstractionType GetKeyAbstractionType()
	{
		return KeyAbstractionType.DataChannels;
	}
}
