/*
 * Adds a read-only collection of several column option sets to the single-set grid columns
 * provider.
 */
using System.Collections.Generic;
using EvidenceCenter.PersistentOptions.ItemsViewOptions;

namespace EvidenceCenter.Tasks.Export.DataProvider
{
    public interface IMultiMdeGridColumnsProvider : IGridColumnsProvider
    {
        IReadOnlyCollection<ItemListViewGridOptions> ColumnsOptions { get; }
    }
}
