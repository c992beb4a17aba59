/*
 * Manages the case's bookmarks. It creates, edits and deletes them and fills them from an
 * IBookmarkDataProvider, and it lists them along with a default set. It checks which key
 * abstractions are already bookmarked, navigates to a bookmarked item, and remembers the last
 * bookmark used.
 */
using System.Collections.Generic;
using EvidenceCenter.CaseTreeEx.Controller;

public interface IBookmarkManager
{
  void AddItemsToBookmark(IBookmark bookmark, IBookmarkDataProvider dataProvider);

  /// <summary>
  /// Takes a category id and a name like EditBookmark, plus the provider that supplies the items,
  /// and returns the new bookmark.
  /// </summary>
  IBookmark CreateNewBookmark(int categoryId, string bookmarkName, IBookmarkDataProvider dataProvider);

  void EditBookmark(IBookmark bookmark, int newCategoryId, string newBookmarkName);

  void DeleteBookmark(IBookmark bookmark);

  IReadOnlyList<IBookmark> Bookmarks { get; }

  IBookmark[] DefaultBookmarks { get; }

  void ResetDefaultBookmarks(bool reload);
  /// <summary>
  /// Tests the given key abstractions against the single bookmark identified by this id.
  /// </summary>
  bool AllItemsBookmarked(IEnumerable<IKeyAbstraction> keyAbstraction, int bookmarkId);
  IEnumerable<IBookmark> GetBookmarks(IKeyAbstraction keyAbstraction);

  void GoToBookmark(IBookmark bookmark, IKeyAbstraction keyAbstraction);

  HashSet<IKeyAbstraction> GetBookmarkedKeyAbstractions(IEnumerable<IKeyAbstraction> keyAbstractions);

  IBookmark LastUsedBookmark { get; set; }

  string GetBookmarkNameForSelectedCategory(int selectedCategoryIndex);
}
