/*
 * Event data for an item list selection change, carrying a key abstraction and a master-detail
 * entity that are fixed in the constructor and exposed read-only.
 */
using System;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews
{
	public class ItemListSelectionChangedEventArgs : EventArgs
	{
		private readonly ItemList.IItemListItem _item;

		private readonly IKeyAbstraction _keyAbstraction;

		private readonly IMasterDetailEntity _masterDetailEntity;

		public ItemListSelectionChangedEventArgs(IKeyAbstraction keyAbstraction, IMasterDetailEntity masterDetailEntity)
		{
			_keyAbstraction = keyAbstraction;
			_masterDetailEntity = masterDetailEntity;
		}

		public ItemList.IItemListItem Item => _item;

		public IKeyAbstraction KeyAbstraction => _keyAbstraction;

		public IMasterDetailEntity MasterDetailEntity => _masterDetailEntity;
	}
}
