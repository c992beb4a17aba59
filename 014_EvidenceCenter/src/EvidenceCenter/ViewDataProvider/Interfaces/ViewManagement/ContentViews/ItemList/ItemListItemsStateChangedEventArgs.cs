 /*
  * Event arguments that hand an item list's items state to handlers, stored at construction and
  * exposed read-only.
  */
 using System;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.ItemList
{
    public class ItemListItemsStateChangedEventArgs : EventArgs
    {
        public IItemListItemsState ItemsState => _itemsState;
        private readonly IItemListItemsState _itemsState;

        public ItemListItemsStateChangedEventArgs(IItemListItemsState itemsState)
        {
            _itemsState = itemsState;
        }
    }
}
