/*
 * A filter tree node that also reports whether it is valid and keeps an expanded state that can be
 * read and written.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.Filters
{
    using global::Base.ViewDataProvider.Interfaces.ViewManagement;

    public interface IFilterNodeViewModel : IFilterTreeViewModel, IIsValidAwareViewModel
    {
        bool IsExpanded { get; set; }
    }
}
