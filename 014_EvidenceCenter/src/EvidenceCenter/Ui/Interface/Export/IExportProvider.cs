/*
 * Builds IExportDataProvider instances, plus a few specialised provider types, for each place in
 * the UI that can export. Most case-tree kinds come in pairs: a method taking one
 * CaseExplorerItem, and a Tree method taking a List of them. These pairs cover structure,
 * overview, bookmarks, search results and incident investigation. Other creators wrap an
 * exportable entity with a selection and a name, an item list for bubble chat, a map browser, a
 * graph, task infos, registry records or file-system entries.
 */
using System.Collections.Generic;
using Fennetor.Ui.ViewDataProvider;
using EvidenceCenter.Options;
using EvidenceCenter.Tasks.Export;
using EvidenceCenter.Tasks.Export.DataProvider;
using EvidenceCenter.ViewDataProvider.Interfaces;
using EvidenceCenter.ViewDataProvider.Interfaces.Data;
using EvidenceCenter.ViewDataProvider.Interfaces.DataProviders;
using EvidenceCenter.ViewDataProvider.Interfaces.Export;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.ItemList;

namespace EvidenceCenter.Ui.Interface.Export
{
    public interface IExportProvider
    {
        IExportDataProvider CreateProvider(IExportableEntity originalMasterDetailEntity, IExportSelectionInfo selectionInfo, string name);
        IExportDataProvider CreateBubbleChatProvider(IItemListDataProvider itemsProvider, IExportSelectionInfo selectionInfo);
        /// <summary>
        /// Overloads the entity-based CreateProvider above, and the argument type decides which of
        /// the two is called.
        /// </summary>
        IExportDataProvider CreateProvider(CaseExplorerItem selectedItem);
        IExportDataProvider CreateStructureProvider(CaseExplorerItem selectedItems);
        IExportDataProvider CreateStructureTreeProvider(List<CaseExplorerItem> selectedItems);
        IExportDataProvider CreateOverviewProvider(CaseExplorerItem selectedItem);
        IExportDataProvider CreateOverviewTreeProvider(List<CaseExplorerItem> selectedItems);
        IExportDataProvider CreateBookmarksProvider(CaseExplorerItem selectedItems);
        IExportDataProvider CreateBookmarksTreeProvider(List<CaseExplorerItem> selectedItems);
        IExportDataProvider CreateSearchResultsProvider(CaseExplorerItem selectedItem);
        IExportDataProvider CreateSearchResultsTreeProvider(List<CaseExplorerItem> selectedItems);
        IExportDataProvider CreateIncidentInvestigationProvider(CaseExplorerItem selectedItem);
        IExportDataProvider CreateIncidentInvestigationTreeProvider(List<CaseExplorerItem> selectedItems);
        IExportDataProvider CreateMapBrowserProvider(IMapBrowser browser);
        /// <summary>
        /// The image is passed as a Func&lt;byte[]&gt; rather than as an array, so the
        /// implementation decides when the bytes are produced.
        /// </summary>
        IExportGraphViewDataProvider CreateExportGraphViewDataProvider(IIncidentGraph graph, System.Func<byte[]> getImageBytes);
        IExportDataProvider CreateExportTaskManagerDataProvider(IReadOnlyCollection<ITaskInfo> taskInfos);
        /// <summary>
        /// Returns a column provider, not an export data provider. It is built from several
        /// exportable entities together with previously stored MultiMdeColumnsOptions.
        /// </summary>
        IMultiMdeGridColumnsProvider CreateExportColumnsOptionsProvider(IEnumerable<IExportableEntity> mdes, MultiMdeColumnsOptions storedOptions);
    IExportDataProvider CreateExportRegistryViewerDataProvider(string keyName, IReadOnlyCollection<IRegistryRecordModel> items);
        IFileSystemExportDataProvider CreateFileSystemExportProvider(IReadOnlyCollection<IExportableEntry> entries);
    }
}
