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
        File = 12,
        AndroidPath = 13,
        IosDbFile = 14,
        AndroidDbFile = 15,
        UnknownDbFile = 16,
        IosPath = 17,
        Missing = 18,
        Original = 19,
        CaseFolder = 20,
        Folder = 21,
        Path = 22,
        IndividualFile = 23,
        DbTablesRecord = 24,
        ECMF = 25,
        Message = 26,
        Optimal = 27,
        Deleted = 28,
        Active = 29,
        Unallocated = 30,
        DeltaFormat = 31
    }
}
