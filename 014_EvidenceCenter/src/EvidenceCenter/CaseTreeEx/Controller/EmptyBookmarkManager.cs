using System.Collections.Generic;
using Fennetor.B;

namespace EvidenceCenter.CaseTreeEx.Controller
{
	/// <summary>
	/// Null-object bookmark manager. Every query returns nothing, and every change is ignored.
	/// </summary>
	public sealed class EmptyBookmarkManager : IBookmarkManager
	{
		private readonly IReadOnlyList<EvidenceCenter.ViewDataProvider.Interfaces.Data.Bookmark> bookmarks = new List<EvidenceCenter.ViewDataProvider.Interfaces.Data.Bookmark>();
		private readonly EvidenceCenter.ViewDataProvider.Interfaces.Data.Bookmark[] defaultBookmarks = new EvidenceCenter.ViewDataProvider.Interfaces.Data.Bookmark[0];

		private EvidenceCenter.ViewDataProvider.Interfaces.Data.Bookmark lastUsedBookmark;
		public EvidenceCenter.ViewDataProvider.Interfaces.Data.Bookmark LastUsedBookmark
		{
			// This is the only state it keeps, and no other member reads it.
			get { return lastUsedBookmark; }
			set { lastUsedBookmark = value; }
		}

		/// <summary>
		/// One shared empty set is returned to all callers, so callers must not add to it.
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

		public void AddItemsToBookmark(EvidenceCenter.ViewDataProvider.Interfaces.Data.Bookmark bookmark, IBookmarkDataProvider dataProvider)
		{
		}

		public EvidenceCenter.ViewDataProvider.Interfaces.Data.Bookmark CreateNewBookmark(int categoryId, string bookmarkName, IBookmarkDataProvider dataProvider)
		{
			// Callers must handle null, because no bookmark is ever created.
			return null;
		}

		public void EditBookmark(EvidenceCenter.ViewDataProvider.Interfaces.Data.Bookmark bookmark, int newCategoryId, string newBookmarkName)
		{
		}

		public void DeleteBookmark(EvidenceCenter.ViewDataProvider.Interfaces.Data.Bookmark bookmark)
		{
		}

		public IReadOnlyList<EvidenceCenter.ViewDataProvider.Interfaces.Data.Bookmark> Bookmarks
		{
			get { return bookmarks; }
		}

		public EvidenceCenter.ViewDataProvider.Interfaces.Data.Bookmark[] DefaultBookmarks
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

		public IEnumerable<EvidenceCenter.ViewDataProvider.Interfaces.Data.Bookmark> GetBookmarks(IKeyAbstraction keyAbstraction)
		{
			// Returns an empty sequence rather than null.
			yield break;
		}

		public void GoToBookmark(EvidenceCenter.ViewDataProvider.Interfaces.Data.Bookmark bookmark, IKeyAbstraction keyAbstraction)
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
