namespace EvidenceCenter.Base.Acquisition
{
    /// <summary>
    /// A disk image written by an acquisition, for which the image manifest is saved beside it.
    /// </summary>
    public interface IAcquiredImage
    {
    }
}
