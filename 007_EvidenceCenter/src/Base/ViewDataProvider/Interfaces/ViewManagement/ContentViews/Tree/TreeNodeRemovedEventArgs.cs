/*
 * Event data carrying the removed tree node; the node is set once in the constructor and is
 * read-only afterward.
 */
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree;
using System;

namespace Base.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
	public class TreeNodeRemovedEventArgs : EventArgs
	{
		private readonly IHierarchyProvider _node;
		public IHierarchyProvider Node
		{
			get
			{
				return _node;
			}
		}
		public TreeNodeRemovedEventArgs(IHierarchyProvider node)
		{
			_node = node;
		}
	}
}
