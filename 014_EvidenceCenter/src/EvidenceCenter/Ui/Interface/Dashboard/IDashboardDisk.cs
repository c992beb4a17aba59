/*
 * Combines IKeyAbstraction and IDataSourceItem with a root disk location and a settable tutorial
 * flag for disks on the dashboard.
 */
using Fennetor.IO.Handles;

namespace EvidenceCenter.Ui.Interface.Dashboard
{
    public interface IDashboardDisk : IKeyAbstraction, IDataSourceItem
    {
        DiskLocation RootSourceLocation { get; }
        bool IsForTutorial { get; set; }
    }
}
