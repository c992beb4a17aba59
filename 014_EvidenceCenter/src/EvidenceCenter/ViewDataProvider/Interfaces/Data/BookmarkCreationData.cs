/*
 * Carries a bookmark name and category id, either given directly (the category defaults to 1) or
 * read from an existing AnalysisBookmark through its Name and GetCategoryId calls.
 */
using EvidenceCenter.DataModel.StubEntities;

namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    public class BookmarkCreationData
    {
        public string BookmarkName { get; }

        public int CategoryId { get; }

        public BookmarkCreationData(string name, int categoryId = 1)
        {
            BookmarkName = name;
            CategoryId = categoryId;
        }

        public BookmarkCreationData(AnalysisBookmark bookmark)
        {
            BookmarkName = bookmark.Name();
            CategoryId = bookmark.GetCategoryId();
        }
    }
}
