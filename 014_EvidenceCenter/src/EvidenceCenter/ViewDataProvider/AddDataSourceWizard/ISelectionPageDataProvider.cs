/*
 * List data provider that also reports which SelectionPageDataType it serves.
 */
using EvidenceCenter.ViewDataProvider.Interfaces;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
    public interface ISelectionPageDataProvider : IListViewDataProviderBase
    {
        SelectionPageDataType DataType { get; }
    }
}
