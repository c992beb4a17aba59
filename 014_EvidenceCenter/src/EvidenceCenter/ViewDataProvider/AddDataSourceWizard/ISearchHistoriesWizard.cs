/*
 * Exposes read-only SearchHistoriesOptions, shared by wizards and their pages.
 */
using EvidenceCenter.PersistentOptions;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
    public interface ISearchHistoriesWizard
    {
        SearchHistoriesOptions SearchHistoriesOptions { get; }
    }
}
