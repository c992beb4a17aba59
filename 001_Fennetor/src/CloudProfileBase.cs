using EvidenceCenter.DataModel.Cloud;

// Base class of the searchers of cloud file profiles
internal abstract class CloudProfileBase : ProfileSearcherBase<CloudFileProfile>
{
}
