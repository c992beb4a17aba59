namespace EvidenceCenter.Base
{
    /// <summary>A file kept by a cloud client; the index reads its name, path and creation time.</summary>
    public interface ICloudFile : IDbFile
    {
    }
}
