/*
 * Bookmark contract for a native viewer: add, update and delete for one bookmark type, with an
 * event for each; the in modifier lets a viewer of a base bookmark type serve where a more derived
 * TViewerBookmark is expected.
 */
using System;

namespace EvidenceCenter.ViewDataProvider.Interfaces.NativeViewers.Bookmark
{
    public interface IBookmarkableNativeViewer<in TViewerBookmark> where TViewerBookmark : INativeViewerBookmark
    {
        event EventHandler<IBookmarkAddedEventArgs> BookmarkAdded;
        event EventHandler<IBookmarkUpdatedEventArgs> BookmarkUpdated;
        event EventHandler<IBookmarkDeletedEventArgs> BookmarkDeleted;

        void AddBookmark(TViewerBookmark bookmark);

        void UpdateBookmark(TViewerBookmark bookmark);

        void DeleteBookmark(TViewerBookmark bookmark);
    }
}
