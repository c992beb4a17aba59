/*
 * A cloud page item whose GoogleType, unlike DataType, can be set after creation.
 */
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard.Cloud;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard.ListViewDataRepresentation
{
    public interface IGoogleImageWithDescriptionDataModel : ICloudPageDataProvider
    {
        GoogleType GoogleType { get; set; }
    }
}
