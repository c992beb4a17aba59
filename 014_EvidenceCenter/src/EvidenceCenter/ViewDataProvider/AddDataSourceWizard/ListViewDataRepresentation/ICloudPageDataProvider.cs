/*
 * Extends a list-view item with the CloudType it stands for and a display name.
 */
using EvidenceCenter.ViewDataProvider.Interfaces;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard.ListViewDataRepresentation
{
    public interface ICloudPageDataProvider : IListViewDataProviderBase
    {
        CloudType DataType { get; }

        string DisplayName { get; }
    }
}
