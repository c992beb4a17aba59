namespace EvidenceCenter.Base
{
    /// <summary>
    /// A stored artifact's place: the volume path it was found under (stored), a catalog path not
    /// stored with it, and whether it was deleted.
    /// </summary>
    public interface IArtifactRecord2
    {
        DeletedStatus IsDeleted { get; set; }

        IVolumeInfo ArtifactPath { get; set; }

        ISourceCatalog NotStoredArtifactPath { get; set; }
    }
}
