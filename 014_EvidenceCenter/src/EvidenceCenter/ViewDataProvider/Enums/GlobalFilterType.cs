/*
 * Panels a global filter can target, numbered 0 to 2.
 */
namespace EvidenceCenter.ViewDataProvider.Enums
{
    public enum GlobalFilterType
    {
        ArtifactsPanel,

        FileSystemPanel,

        RemoteAcquisitionPanel
    }
}
