/*
 * Application profile reporting the drone history type and profile type id 37; both constructors
 * pass their arguments to ApplicationProfile unchanged.
 */
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Interfaces;

namespace EvidenceCenter.DataModel.Profiles;

public sealed class DroneProfile : ApplicationProfile
{
	public override HistoryType HistoryType => HistoryType.Drone;

    public override int ProfileTypeId
    {
        get
        {
            return 37;
        }
    }

    public DroneProfile() {}

    public DroneProfile(ApplicationType type, IProfileSearchStrategy options, string path, string name)
        : base(type, options, path, name)
    {
    }
}
