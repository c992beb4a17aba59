/*
 * Creates an ArtifactOrigin from a profile and a data item's Offset and Length, returning null if
 * either is null.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.ArtifactPathes;

public static class OriginFactory
{
    public static ArtifactOrigin ResolveOrigin(IProfile profile, IDataAbstraction data)
    {
        if (profile != null)
        {
            if (data != null)
            {
                return new ArtifactOrigin(profile, data.Offset, data.Length);
            }
        }

        return null;
    }
}
