using System;
using System.Collections.Generic;
using EvidenceCenter.DataModel.SimpleFilters.Base;
using EvidenceCenter.Ui.Controller.Filters;

namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    /// <summary>
    /// Encapsulates all the operations over query criteria, that are applied to filter views via the query speed-up mechanism
    /// </summary>
    public interface ICustomAtomicCriterionRegistry : IUiComponent
    {
        /// <returns>Returned list of the query criteria</returns>
        IEnumerable<ICustomAtomicCriterion> AcquireCriteria(IMasterDetailEntity mde);
        /// <summary>
        /// Registers a criterion under a name; the name is also its key in the saved filter
        /// storage.
        /// </summary>
        void RegisterNewCriterion(ICustomCriterionTemplate template, string name);
        void RemoveCriterion(ICustomAtomicCriterion criterion);
        void UpdateCriterion(ICustomAtomicCriterion criterionToUpdate, ICustomCriterionTemplate newTemplate, string newName);
        bool HasRegisteredCriteria();

        /// <summary>
        /// Returns the factory passed to ICustomCriterionTemplate.CreateInstance for the given
        /// entity.
        /// </summary>
        Func<AtomicCriterionType, IAtomicCriterion> ExtractCriterionConstructor(IMasterDetailEntity mde);
    }
}
