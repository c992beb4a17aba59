using EvidenceCenter.Base;

namespace EvidenceCenter.DataModel.Video.View
{
    /// <summary>A video file of the case; its key frames and preview are taken from its file.</summary>
    public interface IVideo : IDbFile
    {
    }
}
