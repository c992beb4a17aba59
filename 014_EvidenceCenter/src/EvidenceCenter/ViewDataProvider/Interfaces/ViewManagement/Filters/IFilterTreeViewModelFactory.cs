/*
 * Combines an existing filter tree with one more node into a new tree; when isAnd is omitted it
 * defaults to true.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.Filters
{
    using EvidenceCenter.ViewDataProvider.Interfaces.Data;

    public interface IFilterTreeViewModelFactory
        : IFactory
    {
        IFilterTreeViewModel CreateViewModel(
            IFilterTreeViewModel firstOperand,
            IFilterNodeViewModel secondOperand,
            bool isAnd = true);
    }
}
