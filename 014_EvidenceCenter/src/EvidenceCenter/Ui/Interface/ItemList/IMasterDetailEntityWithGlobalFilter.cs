using System;
using System.Collections.Generic;
using EvidenceCenter.DataModel.SimpleFilters.Base;
using EvidenceCenter.ViewDataProvider.Enums;

namespace EvidenceCenter.Ui.Interface.ItemList
{
    /// <summary>
    /// Flags, so Local and Global can be combined; All equals both bits.
    /// </summary>
    [Flags]
    public enum AppliedFilters : byte
    {
        None = 0,
        Local = 1,
        Global = 2,
        All = Local | Global
    }

    /// <summary>
    /// An item source that can apply local filters, global filters or both.
    /// </summary>
    public interface IMasterDetailEntityWithGlobalFilter
    {
        GlobalFilterType GlobalFilterType { get; }
        /// <summary>
        /// Return filtered items count
        /// </summary>
        int GetItemsCount(AppliedFilters appliedFilters);

        /// <summary>
        /// Return all items (non iterative)
        /// </summary>
        IEnumerable<object> AllItemsFiltered(AppliedFilters appliedFilters);

        /// <summary>
        /// Load all items from fromIndex to load time
        /// </summary>
        IReadOnlyList<object> GetNextItems(int fromIndex, AppliedFilters appliedFilters, IOrderByModel order, int rowsOnPage, int maxId = int.MaxValue);

        /// <summary>
        /// Returns the single criteria that make up the selected filters.
        /// </summary>
        IEnumerable<IAtomicCriterion> GetAtomicFilters(AppliedFilters appliedFilters);
    }
}
