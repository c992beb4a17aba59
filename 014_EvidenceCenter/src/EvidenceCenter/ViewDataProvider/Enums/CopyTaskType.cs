/*
 * Kinds of copy task: attachments, files, or saving to a file.
 */
namespace EvidenceCenter.ViewDataProvider.Enums
{
    public enum CopyTaskType
    {
        CopyAttachmentsTask,
        CopyFiles,
        SaveToFile,
    }
}
