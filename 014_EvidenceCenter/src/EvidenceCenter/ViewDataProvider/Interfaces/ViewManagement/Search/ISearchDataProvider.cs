/*
 * Supplies the choices for a search: the data sources, the data types for the selected disks, and
 * the key abstractions to search against.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.Search
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    public interface ISearchDataProvider
    {

        ObservableCollection<ICheckableText> GetDataSources(EventHandler checkStateChangedCallback);
        /// <summary>
        /// Receives the types shown before and a callback for check-state changes, and returns an
        /// observable collection for the view.
        /// </summary>
        ObservableCollection<ICheckableText> GetDataTypes(IReadOnlyList<int> selectedDiskIds, IReadOnlyCollection<ICheckableText> oldTypes, EventHandler checkStateChangedCallback);
        IReadOnlyList<IKeyAbstraction> GetKeyAbstractionsToSearchAgainst(IReadOnlyList<string> selectedTypes, IReadOnlyList<int> selectedDiskIds);


    }
}
