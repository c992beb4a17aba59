
/*
 * Pairs a disk with the id of its parent; FileSystemChange hands a list of these to consumers when
 * disks are added.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    public class DatasourceTreeViewNodeInfo
    {
        public IDisk Disk { get; }
        public int ParentId { get; }

        public DatasourceTreeViewNodeInfo(IDisk disk, int parentId)
        {
            Disk = disk;
            ParentId = parentId;
        }
    }
}
