/*
 * Maps Ocs messenger profiles onto the indexed scanner, supplying its network name from
 * ProfileHelper.TransformText.
 */
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class ProfileLocatorOne : IndexedProfileScanner
{
    public override MessengerType GetMessengerType()
    {
        return MessengerType.Ocs;
    }

    internal override string GetNetworkName()
    {
        return ProfileHelper.TransformText("", 4);
    }
}
