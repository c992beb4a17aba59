/*
 * State of an item list as seen by export: the counts of checked and selected items, the first
 * selected item, and both the checked and the selected items as key abstractions.
 */
using System.Collections.Generic;

namespace EvidenceCenter.ViewDataProvider.Interfaces.DataProviders
{
    public interface IExportableItemsState
    {
        int CheckedItemsCount { get; }
        int SelectedItemsCount { get; }

        IKeyAbstraction FirstSelectedKeyAbstraction { get; }
		IEnumerable<IKeyAbstraction> CheckedKeyAbstractions { get; }
        IEnumerable<IKeyAbstraction> SelectedKeyAbstractions { get; }
    }
}
