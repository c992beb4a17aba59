namespace Fennetor.Core.DataModel
{
    /// <summary>
    /// Values are explicit numbers, so existing entries should keep them when new modes are added.
    /// </summary>
    public enum ArtifactFileMode
    {
        Unknown = 0,
        Common = 1,
        Carved = 2,
        Embedded = 3,
        Attachment = 4,
        Keyframe = 5,
        Thumbnail = 6,
        FileLink = 7,
        AndroidFileContainer = 8,
        MessageAttachment = 9,
        /// <summary>
        /// Link to another Thumbnail\ThumbnailFile
        /// Does not match any file
        /// Used in ThumbnailDbViewerFile for hash links
        /// </summary>
        ThumbnailLink = 10,
        /// <summary>
        /// ThumbnailFile - means that file is a Thumbnail DB file
        /// </summary>
        ThumbnailFile = 11,
    }
}
