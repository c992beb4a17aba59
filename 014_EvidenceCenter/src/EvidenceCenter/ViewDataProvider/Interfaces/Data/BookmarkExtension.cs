 /*
  * Compares two bookmarks by their Name() values and category ids instead of by reference, so a
  * null other gives false.
  */
 using System;
using EvidenceCenter.DataModel.StubEntities;

namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    public static class BookmarkExtension
    {
        public static bool IsEqual(this AnalysisBookmark bookmark, AnalysisBookmark other)
        {
            return (other != null)
                   && bookmark.Name().Equals(other.Name())
                   && (bookmark.GetCategoryId() == other.GetCategoryId());
        }
    }
}
