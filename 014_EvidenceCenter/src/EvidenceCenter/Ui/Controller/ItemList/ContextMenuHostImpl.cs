/*
 * Adapts caller-supplied delegates and fixed values to the IContextMenuHost interface, so a
 * context menu can query the item list's state without holding the view itself. Most properties
 * invoke their delegate on every read, so selection and checked state reflect the moment of the
 * query, not construction time. The view type and sort order are captured once in the constructor
 * and stay fixed afterwards. Null handling differs: the extra-items, export-provider and item-list
 * delegates are invoked with ?. and give nothing or null when absent, while the other delegates
 * are called directly.
 */
using System;
using EvidenceCenter.Tasks.Export.DataProvider;
using EvidenceCenter.ViewDataProvider.Interfaces.AbstractInput;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.ItemList;
using EvidenceCenter.Ui.Interface;

namespace EvidenceCenter.Ui.Controller.ItemList
{
    public class ContextMenuHostImpl : IContextMenuHost
    {
        private readonly Action<IContextMenuStripModel, IContextMenuHost> addExtraMenuItems;
        private readonly Func<IKeyAbstraction> getSingleSelectedItem;
        private readonly Func<IExportDataProvider> getExportDataProvider;
        private readonly Func<bool> canBeBookmarked;
        private readonly Func<bool> canBeReported;
        private readonly Func<bool> canBeShownOnMaps;
        private readonly Func<bool> hasCheckedItems;
        private readonly Func<bool> hasSelectedItems;
        private readonly Func<IItemList> getItemList;
        private readonly Func<IItemListDataProvider> createDataProvider;
        private readonly DataGridSortOrder currentSortOrder;
        private readonly bool isBookmarkView;
        private readonly bool isIncidentView;
        private readonly IUiApplicationController appUi;

        public ContextMenuHostImpl(IUiApplicationController appUI, Func<IExportDataProvider> getExportDataProvider,
            Action<IContextMenuStripModel, IContextMenuHost> addExtraMenuItems, Func<IKeyAbstraction> getSingleSelectedItem, 
            Func<bool> canBeBookmarked, Func<bool> canBeReported, Func<bool> canBeShownOnMaps, Func<IItemList> getItemList,
            Func<bool> hasCheckedItems, Func<bool> hasSelectedItems, ViewType source, 
            Func<IItemListDataProvider> createDataProvider, DataGridSortOrder currentSortOrder)
        {
            appUi = appUI;
            this.getExportDataProvider = getExportDataProvider;
            this.addExtraMenuItems = addExtraMenuItems;
            this.getSingleSelectedItem = getSingleSelectedItem;
            this.canBeBookmarked = canBeBookmarked;
            this.canBeReported = canBeReported;
            this.canBeShownOnMaps = canBeShownOnMaps;
            this.getItemList = getItemList;
            this.hasCheckedItems = hasCheckedItems;
            this.hasSelectedItems = hasSelectedItems;
            this.createDataProvider = createDataProvider;
            this.currentSortOrder = currentSortOrder;
            // The ViewType is reduced to two flags, so any source other than Bookmarks or
            // IncidentInvestigation leaves both false.
            isBookmarkView = source == ViewType.Bookmarks;
            isIncidentView = source == ViewType.IncidentInvestigation;
        }

 

        public void AddExtraContextMenuItems(IContextMenuStripModel menu)
        {

            // Passes this host back so the callback can read the same state properties when
            // deciding which items to add; a null callback adds nothing.
            addExtraMenuItems?.Invoke(menu, this);
        }

        public IKeyAbstraction SingleSelectedItem => getSingleSelectedItem();
        
        /// <summary>
        /// Exposes the factory itself rather than a created provider, so each caller decides when
        /// to build one.
        /// </summary>
        public Func<IItemListDataProvider> CreateDataProvider => createDataProvider;
        public DataGridSortOrder CurrentSortOrder => currentSortOrder;
        public IExportDataProvider ExportDataProvider => getExportDataProvider?.Invoke();
        /// <summary>
        /// Called without a null check, unlike ExportDataProvider and ItemList, so a null delegate
        /// given to the constructor throws here on read.
        /// </summary>
        public bool CanBeBookmarked => canBeBookmarked();
        public bool IsBookmarkView => isBookmarkView;
        public bool IsIncidentView => isIncidentView;
        public bool CanBeReported => canBeReported();
        public bool CanBeShownOnMaps => canBeShownOnMaps();
        public bool HasCheckedItems => hasCheckedItems();
        public bool HasSelectedItems => hasSelectedItems();
        public IUiApplicationController AppUi => appUi;
        public IItemList ItemList => getItemList?.Invoke();
    }
}
