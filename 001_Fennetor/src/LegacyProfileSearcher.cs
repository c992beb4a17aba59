/*
 * Reports the MRA messenger type to the indexed scanner base and supplies that base with a network
 * name built by a transform call.
 */
using EvidenceCenter.Base.Analyzers.Messenger;
using Fennetor.IO;
using Fennetor.Core;

internal sealed class LegacyProfileSearcher : IndexedProfileScanner
{
    public override MessengerType GetMessengerType()
    {
        return MessengerType.MRA;
    }

    internal override string GetNetworkName()
    {
        return ProfileHelper.TransformText("󠓅󠓘󠓓\u202e⁡󠓭󠒲\ueb38\udff8\ud844\udd1d󠒲\uede0󠕔󠓿󠓁⁡󠓅󠓦󠒰󠓸\u202d󠓡󠓱󠒲\u202c󠒅󠒲\ud9bf\udfbc\u202a\ued94\ufe3a󠓒󠓘󠓓", 1);
    }
}
