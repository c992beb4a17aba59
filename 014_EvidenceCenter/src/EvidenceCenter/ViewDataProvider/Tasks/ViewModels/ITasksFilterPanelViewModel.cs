/*
 * Holds a task status filter: FiltersUpdated hands subscribers the collection of statuses, and
 * SetFilter stores a new filter and applies it in one call.
 */
namespace EvidenceCenter.ViewDataProvider.Tasks.ViewModels
{
    using System;
    using System.Collections.Generic;

    using global::EvidenceCenter.Base;

    public interface ITasksFilterPanelViewModel
    {
        event EventHandler<ICollection<TaskStatus>> FiltersUpdated;

        void ApplyFilter();

        void ResetState();

        /// <summary>
        /// Sets Filter and applies it.
        /// </summary>
        void SetFilter(IEnumerable<TaskStatus> filter);
    }
}
