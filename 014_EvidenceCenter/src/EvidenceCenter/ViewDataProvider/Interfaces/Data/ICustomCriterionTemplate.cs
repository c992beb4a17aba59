using System;
using System.Collections.Generic;
using EvidenceCenter.DataModel.SimpleFilters.Base;
using EvidenceCenter.Ui.Controller.Filters;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.Filters;
using EvidenceCenter.ViewDataProvider.Options.ComplexFilters;

namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    /// <summary>
    /// Saved description of a custom criterion; equality lets the storage and registry spot
    /// identical templates.
    /// </summary>
    public interface ICustomCriterionTemplate : IEquatable<ICustomCriterionTemplate>
    {
        /// <summary>
        /// Returns the list of the available criterion types for a given application
        /// </summary>
        ISet<AtomicCriterionType> IncludedCriterionTypes { get; }

        /// <summary>
        /// Determines whether given entity is supported for a given template
        /// </summary>
        bool IsSupportedBy(IMasterDetailEntity mde);

        /// <summary>
        /// Creates a query filtering criterion according to the template passed in the constructor
        /// </summary>
        /// <param name="atomicCriteriaCreator">Way to create the individual criterion by a given type</param>
        ICustomAtomicCriterion CreateInstance(Func<AtomicCriterionType, IAtomicCriterion> atomicCriteriaCreator);

        /// <summary>
        /// Converts the instance of the criterion template into its serializable representation
        /// </summary>
        SerializableCriterionOperation ToSerializableCriterionOperation();

        /// <summary>
        /// Converts the instance of the criterion template into the view model
        /// </summary>
        /// <param name="filterTreeFactory">Filtering tree creator </param>
        /// <param name="createFilterNode">Filtering operation node creator</param>
        IFilterTreeViewModel ToViewModel(IFilterTreeViewModelFactory filterTreeFactory, Func<IAtomicCriterion, string, IFilterNodeViewModel> createFilterNode);
    }
}
