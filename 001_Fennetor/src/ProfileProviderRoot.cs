/*
 * Abstract base that fixes the searcher's result type to DroneProfile.
 */
using EvidenceCenter.DataModel.Profiles;

internal abstract class ProfileProviderRoot : ProfileSearcherBase<DroneProfile>
{
	protected ProfileProviderRoot()
	{
	}
}
