/*
 * Wizard result that carries the chosen SearchHistoriesOptions and the selected device model as a
 * tagged image list item.
 */
using EvidenceCenter.PersistentOptions;
using EvidenceCenter.ViewDataProvider.Results;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
    public interface ISearchHistoriesOptionsResult : IReturnedResult
    {
        SearchHistoriesOptions SearchHistoriesOptions { get; }
        ITaggedImageListItem SelectedDeviceModel { get; }
    }
}
