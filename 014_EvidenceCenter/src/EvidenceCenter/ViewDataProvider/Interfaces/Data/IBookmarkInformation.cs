/*
 * Read-only description of a bookmark: its name, its category name and its color, all as strings.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    public interface IBookmarkInformation
    {
        string BookmarkName { get; }
        string BookmarkCategoryName { get; }
        string BookmarkColor { get; }
    }
}
