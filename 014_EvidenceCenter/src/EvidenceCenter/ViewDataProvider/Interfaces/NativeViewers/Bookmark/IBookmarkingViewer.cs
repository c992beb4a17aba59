/*
 * Viewer side of bookmarking: go to a bookmark, show bookmarks, clear one or several, and a
 * DataSourceOpened event; TBookmark is contravariant, as in IBookmarkableNativeViewer.
 */
using System;
using System.Collections.Generic;

namespace EvidenceCenter.ViewDataProvider.Interfaces.NativeViewers.Bookmark
{
    public interface IBookmarkingViewer<in TBookmark> where TBookmark : INativeViewerBookmark
    {
        event EventHandler<IDataSourceOpenedEventArgs> DataSourceOpened;

        void GoToBookmark(TBookmark bookmark);

        void ShowBookmarks(IEnumerable<TBookmark> bookmarks);

        void ClearBookmark(TBookmark bookmark);

        void ClearBookmarks(IEnumerable<TBookmark> bookmarks);
    }
}
