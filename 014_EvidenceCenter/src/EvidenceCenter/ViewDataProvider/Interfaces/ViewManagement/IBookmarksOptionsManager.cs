/*
 * Loads, saves and resets bookmark categories kept as options; loading returns a read-only
 * collection while saving takes a List.
 */
using System.Collections.Generic;
using EvidenceCenter.Options;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    public interface IBookmarksOptionsManager
    {
        IReadOnlyCollection<BookmarkCategory> LoadBookmarks();
        void SaveBookmarks(List<BookmarkCategory> bookmarks);
        void ResetBookmarksToDefault();
    }
}
