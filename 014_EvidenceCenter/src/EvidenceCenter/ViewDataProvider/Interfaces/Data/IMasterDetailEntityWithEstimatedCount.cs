/*
 * Master-detail entity that also reports estimated counts of its detail items and its
 * master-detail items.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    public interface IMasterDetailEntityWithEstimatedCount : IMasterDetailEntity
    {
        int GetDetailItemsCountEstimated();

        int GetMasterDetailItemsCountEstimated();
    }
}
