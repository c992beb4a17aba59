/*
 * Paged source for an item list: exact and estimated counts, empty items created by index, and
 * GetNextItems, which returns a page of count items from startIndex in the given sort order.
 */
using System.Collections.Generic;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.ItemList;

namespace EvidenceCenter.ViewDataProvider.Interfaces.DataProviders
{
    public interface IItemListItemsProvider
    {
        int GetItemsCount();
        int GetItemsCountEstimated();
        IItemListItem CreateEmptyItem(int index);
        IEnumerable<IItemListItem> GetNextItems(int startIndex, int count, ISortOrder sortOrder);
    }
}
