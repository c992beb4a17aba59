/*
 * Event data for a tree node selection, carrying the node and an optional key abstraction, both
 * fixed at construction.
 */
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree;
using System;

namespace Base.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
	public class TreeNodeSelectedEventArgs : EventArgs
	{
		private readonly IHierarchyProvider _node;
		private readonly IKeyAbstraction _keyAbstraction;
		public IHierarchyProvider Node
		{
			get
			{
				return _node;
			}
		}
		public IKeyAbstraction KeyAbstraction
		{
			get
			{
				return _keyAbstraction;
			}
		}
		/// <summary>
		/// KeyAbstraction stays null when the caller leaves it out, so handlers must accept a
		/// selection with no key information.
		/// </summary>
		public TreeNodeSelectedEventArgs(IHierarchyProvider node, IKeyAbstraction keyAbstraction = null)
		{
			_node = node;
			_keyAbstraction = keyAbstraction;
		}
	}
}
