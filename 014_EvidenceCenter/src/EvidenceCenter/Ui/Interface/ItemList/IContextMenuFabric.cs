/*
 * Creates the context menu factories. There is one file-tree factory and one tree factory for each
 * case-tree section: structure, overview, bookmarks, search results and incident investigation. It
 * also creates an item-list helper bound to a given IContextMenuHost.
 */
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

namespace EvidenceCenter.Ui.Interface.ItemList
{
    public interface IContextMenuFabric
    {
        IFileTreeMenuFactory CreateFileTreeMenuFactory();
        ITreeMenuFactory CreateStructureTreeMenuFactory();
        ITreeMenuFactory CreateOverviewTreeMenuFactory();
        ITreeMenuFactory CreateBookMarksTreeMenuFactory();
        ITreeMenuFactory CreateSearchResultsTreeMenuFactory();
        ITreeMenuFactory CreateIncidentInvestigationTreeMenuFactory();
        IDetailItemContextMenuHelper CreateItemListContextMenu(IContextMenuHost host);
    }
}
