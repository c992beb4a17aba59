/*
 * Loads column option sets for an items grid; each method takes a selected-columns options object
 * and returns an options object.
 */
using EvidenceCenter.PersistentOptions.ItemsViewOptions;

namespace EvidenceCenter.Tasks.Export.DataProvider
{
    public interface IGridColumnsProvider
    {
        ItemListViewGridOptions LoadItemsListOptions(ItemListViewGridOptions selectedColumnsOptions);

        ItemListViewGridOptions LoadDefaultOptions(ItemListViewGridOptions selectedColumnsOptions);
    }
}
