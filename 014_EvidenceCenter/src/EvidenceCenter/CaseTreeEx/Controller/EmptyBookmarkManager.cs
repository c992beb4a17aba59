/*
 * Implements IBookmarkManager with no bookmarks. Every query returns an empty list, an empty
 * array, an empty sequence, an empty set, false, null or an empty string, and every change method
 * does nothing. Only LastUsedBookmark keeps state: it returns whatever was last assigned to it.
 */
using System.Collections.Generic;

namespace EvidenceCenter.CaseTreeEx.Controller
{
	public sealed class EmptyBookmarkManager : IBookmarkManager
	{
		private readonly IReadOnlyList<IBookmark> bookmarks = new List<IBookmark>();
		private readonly IBookmark[] defaultBookmarks = new IBookmark[0];

		private IBookmark lastUsedBookmark;
		public IBookmark LastUsedBookmark
		{
			get { return lastUsedBookmark; }
			set { lastUsedBookmark = value; }
		}

		/// <summary>
		/// The same set instance is returned to every caller, so anything one caller adds to it is
		/// seen by later calls.
		/// </summary>
		private static readonly HashSet<IKeyAbstraction> EmptyHashSet;

		static EmptyBookmarkManager()
		{
			EmptyHashSet = new HashSet<IKeyAbstraction>();
		}

		public string GetBookmarkNameForSelectedCategory(int selectedCategoryIndex)
		{
			return string.Empty;
		}

		public void AddItemsToBookmark(IBookmark bookmark, IBookmarkDataProvider dataProvider)
		{
		}

		public IBookmark CreateNewBookmark(int categoryId, string bookmarkName, IBookmarkDataProvider dataProvider)
		{
			// Callers get null instead of a bookmark and must handle it.
			return null;
		}

		public void EditBookmark(IBookmark bookmark, int newCategoryId, string newBookmarkName)
		{
		}

		public void DeleteBookmark(IBookmark bookmark)
		{
		}

		public IReadOnlyList<IBookmark> Bookmarks
		{
			get { return bookmarks; }
		}

		public IBookmark[] DefaultBookmarks
		{
			get { return defaultBookmarks; }
		}

		public void ResetDefaultBookmarks(bool reload)
		{
		}

		public bool AllItemsBookmarked(IEnumerable<IKeyAbstraction> keyAbstraction, int bookmarkId)
		{
			return false;
		}

		public IEnumerable<IBookmark> GetBookmarks(IKeyAbstraction keyAbstraction)
		{
			// yield break makes this method an empty sequence.
			yield break;
		}

		public void GoToBookmark(IBookmark bookmark, IKeyAbstraction keyAbstraction)
		{
		}

		public void GoToItem(IKeyAbstraction keyAbstraction)
		{
		}

		public HashSet<IKeyAbstraction> GetBookmarkedKeyAbstractions(IEnumerable<IKeyAbstraction> keyAbstractions)
		{
			return EmptyHashSet;
		}
	}
}
