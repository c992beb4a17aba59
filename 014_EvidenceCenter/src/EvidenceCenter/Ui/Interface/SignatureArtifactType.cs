namespace EvidenceCenter.Ui.Interface
{
    /// <summary>
    /// The artifact type a carver signature's finds are stored as; the localization helper gives
    /// each its display name.
    /// </summary>
    public enum SignatureArtifactType
    {
    }
}
