/*
 * Holds a picture cluster id: GetClusterId reads it and SetClusterIdForFiltering sets the id that
 * filtering uses.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    public interface IPictureClusterManager
    {
        int GetClusterId { get; }
        void SetClusterIdForFiltering(int id);
    }
}
