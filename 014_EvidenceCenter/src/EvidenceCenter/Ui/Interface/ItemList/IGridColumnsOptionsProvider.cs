/*
 * Loads ItemListViewGridOptions for an exportable entity, with separate default and stored
 * variants for the item list and for export. The optional loadSortOrder flag defaults to false.
 * CreateOrApplyMdeExportOptions combines a given grid options object with stored options for that
 * entity.
 */
using EvidenceCenter.PersistentOptions.ItemsViewOptions;

namespace EvidenceCenter.Ui.Interface.ItemList
{
    public interface IGridColumnsOptionsProvider
    {
        ItemListViewGridOptions LoadDefaultOptions(IExportableEntity mde);
        ItemListViewGridOptions LoadDefaultExportOptions(IExportableEntity mde);
        ItemListViewGridOptions LoadItemsListOptions(IExportableEntity mde, bool loadSortOrder = false);
        ItemListViewGridOptions LoadItemsListExportOptions(IExportableEntity mde, bool loadSortOrder = false);
        ItemListViewGridOptions CreateOrApplyMdeExportOptions(IExportableEntity mde, ItemListViewGridOptions gridOptions, ItemListViewGridOptions storedOptions);
    }
}
