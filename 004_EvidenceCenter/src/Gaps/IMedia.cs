namespace EvidenceCenter.Base
{
    /// <summary>
    /// A playable media item (audio or video) that the media player can open.
    /// </summary>
    public interface IMedia
    {
    }
}
