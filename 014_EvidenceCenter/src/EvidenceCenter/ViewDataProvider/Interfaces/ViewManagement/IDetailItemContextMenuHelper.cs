/*
 * Context menu helper for detail items: it builds menus for the tools gallery from an item list's
 * state, for the picture viewer around one database file, and for a general context menu source,
 * and the last two receive the bookmark dialog manager; it also toggles bookmarks and copies items
 * asynchronously.
 */
using System.Threading.Tasks;
using EvidenceCenter.Base;
using EvidenceCenter.ViewDataProvider.Interfaces.AbstractInput;
using EvidenceCenter.ViewDataProvider.Interfaces.Data;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.ItemList;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    public interface IDetailItemContextMenuHelper
    {
        Task ToggleBookmarkAsync(BookmarkCreationData bookmarkData, bool addToAlreadyExistBookmark = false);

        IContextMenuStripModel CreateToolsGalleryContextMenu(IItemListItemsState itemsState);

        IContextMenuStripModel CreateContextMenuForPictureViewer(ICreateBookmarkWindowManager windowManager, IDbFile dbFile);

        IContextMenuStripModel CreateContextMenu(ICreateBookmarkWindowManager windowManager, IContextMenuSource source);

        Task CopyItemAsync();
    }
}
