/*
 * Names the kinds of item that the main form deals with.
 */
namespace EvidenceCenter.Forms.MainForm
{
    public enum ItemType
    {
        /// <summary>
        /// First member, so None is 0 and is the value of default(ItemType).
        /// </summary>
        None,
        Other,
        Sqlite,
        Registry,
        ChatMessage,
        Picture,
        Document,
        Video,
        HashSetEntry,
        Timeline,
        Folder,
        Device,
        Snapshot,
        Partition,
        Case,
        Bookmark,
        CrossCaseSearch
    }
}
