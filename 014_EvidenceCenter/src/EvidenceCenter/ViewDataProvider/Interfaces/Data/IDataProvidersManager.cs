/*
 * Factory for item-list data providers: an empty one, ones bound to a master-detail entity and a
 * context menu source for grids, chat messages and pictures, one over a fixed collection of keys,
 * and a picture detail viewer provider built on top of an existing list provider.
 */
using System.Collections.Generic;
using EvidenceCenter.Forms.MainForm;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.ItemList;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree;
using EvidenceCenter.Analyzers.Images;

namespace EvidenceCenter.ViewDataProvider.Interfaces.Data
{
    public interface IDataProvidersManager
    {
        IItemListDataProvider CreateEmptyDataProvider();

        IItemListDataProvider CreateGridDataProvider(IMasterDetailEntity masterDetailEntity, IContextMenuSource menuSource);
        IItemListDataProvider CreateChatMessagesDataProvider(IMasterDetailEntity masterDetailEntity,
            IContextMenuSource menuSource);
        /// <summary>
        /// Two picture overloads: this one takes an item type together with the entity and the menu
        /// source, the next one takes a single previewable item provider.
        /// </summary>
        IItemListDataProvider CreatePicturesDataProvider(ItemType itemType, IMasterDetailEntity masterDetailEntity,
            IContextMenuSource menuSource);
        IItemListDataProvider CreatePicturesDataProvider(IPreviewableItemProvider previewableItem);
        IItemListDataProvider CreateItemListDataProviderOnCollection(IEnumerable<IKeyAbstraction> items, IMasterDetailEntity masterDetailEntity);
        /// <summary>
        /// Receives the list provider, the selected item and the current sort order, together with
        /// a flag saying whether the new provider owns that list provider.
        /// </summary>
        IPictureDetailViewerDataProvider CreatePictureDetailViewerDataProvider(IItemListDataProvider dataProvider,
            IKeyAbstraction selectedItem, ISortOrder currentSortOrder, bool isProviderOwner);
    }
}
