/*
 * Describes a filter expression tree that names its criterion, exposes its last operand node,
 * yields a criterion template and applies an action to its simple criterion nodes.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.Filters
{
    using System;

    using EvidenceCenter.ViewDataProvider.Interfaces.Data;

    public interface IFilterTreeViewModel
        : IViewModelBase
    {
        string CriterionName { get; }

        IFilterNodeViewModel LastOperand { get; }

        ICustomCriterionTemplate GetCriterionTemplate();

        void DoForAllSimpleCriteria(Action<IFilterNodeViewModel> action);
    }
}
