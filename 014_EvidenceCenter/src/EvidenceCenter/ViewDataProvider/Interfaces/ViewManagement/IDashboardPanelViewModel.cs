/*
 * Dockable dashboard panel that builds a dashboard for the reader from recent case options.
 */
using EvidenceCenter.Options;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    public interface IDashboardPanelViewModel : IDockableContentViewModel
    {
        void CreateDashboardForReader(RecentCaseOptions recentCaseOptions);
    }
}
