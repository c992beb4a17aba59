/*
 * A network traffic profile: an ImProfile that only reports its own history type and profile type
 * id.
 */
using EvidenceCenter.Base;

public sealed class NetworkTrafficProfile : ImProfile
{
    public NetworkTrafficProfile(IProfileSearchStrategy disk, string path, string name)
        : base(disk, path, name)
    {
    }

    public NetworkTrafficProfile()
    {
    }

    public override HistoryType HistoryType { get { return HistoryType.NetworkTraffic; } }

    public override int ProfileTypeId
    {
        get { return 4; }
    }
}
