/*
 * Ties peer-to-peer artifacts to the base geolocation store under the peer-to-peer key type.
 */
using EvidenceCenter.Base;

sealed class P2PArtifactSource : GeolocationStoreBase<IP2PArtifact>
{
    protected override KeyAbstractionType GetKeyAbstractionType()
    {
        return KeyAbstractionType.PeerToPeer;
    }
}
