namespace EvidenceCenter.Base
{
    /// <summary>An audio or video file that the media player opens.</summary>
    public interface IMedia : IDbFile
    {
    }
}
