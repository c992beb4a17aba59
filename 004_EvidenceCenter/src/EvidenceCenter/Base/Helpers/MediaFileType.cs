namespace EvidenceCenter.Base.Helpers
{
    /// <summary>The kind of media a file format holds.</summary>
    public enum MediaFileType
    {
        Image,
        Video,
        Audio,
        Other
    }
}
