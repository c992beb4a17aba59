/*
 * Wraps each case explorer item in a node, hands the nodes to TreeBuilder to form root nodes, and
 * walks the result depth first. Each visit signals entry, reports the node, recurses into any
 * children, then signals leaving, so a visitor can follow nesting from the enter and leave pairs.
 * CaseExplorerVisitor adapts two optional delegates to the visitor interface.
 */
using System.Linq;

namespace EvidenceCenter.Ui.Controller.Tree
{
	public class CaseExplorerTree
{
		/// <summary>
		/// Starts as an empty list, so traversing a tree not made by Build visits nothing instead
		/// of failing.
		/// </summary>
		public System.Collections.Generic.IEnumerable<CaseExplorerNode> Roots = new System.Collections.Generic.List<CaseExplorerNode>();

		public static CaseExplorerTree Build(System.Collections.Generic.IEnumerable<CaseExplorerItem> allItems, System.Predicate<CaseExplorerItem> shouldItemWithNoChildrenBeExcluded = null)
		{
			return new CaseExplorerTree
			{
				Roots = TreeBuilder.ToTree(allItems.Select((CaseExplorerItem item) => new CaseExplorerNode
				{
					Item = item
				}), shouldItemWithNoChildrenBeExcluded)
			};
		}

		public static CaseExplorerTree Build(System.Collections.Generic.IEnumerable<CaseExplorerItem> allItems, System.Func<CaseExplorerNode, bool> isRootNode)
		{
			// Materialized with ToList so the root selection and TreeBuilder see the same node
			// instances; a lazy Select would create fresh nodes on each enumeration.
			System.Collections.Generic.List<CaseExplorerNode> list = allItems.Select((CaseExplorerItem item) => new CaseExplorerNode
			{
				Item = item
			}).ToList();
			System.Collections.Generic.List<CaseExplorerNode> rootNodes = list.Where(isRootNode).ToList();
			return new CaseExplorerTree
			{
				Roots = TreeBuilder.ToTree(list, rootNodes, 0)
			};
		}

		public void Traverse(ICaseExplorerTreeVisitor visitor)
		{
			Traverse(Roots, visitor);
		}

		public static void Traverse(System.Collections.Generic.IEnumerable<CaseExplorerNode> rootNodes, ICaseExplorerTreeVisitor visitor)
		{
			rootNodes.ForEach((CaseExplorerNode node) => Traverse(node, visitor));
		}

		private static void Traverse(CaseExplorerNode startFromNode, ICaseExplorerTreeVisitor visitor)
		{
			visitor.OnNodeEnterOrLeave(startFromNode, enter: true);
			visitor.OnNode(startFromNode);
			// Children may be null; the leave call below still runs for such nodes.
			if (startFromNode.Children != null)
			{
				startFromNode.Children.ForEach(delegate(CaseExplorerNode childNode)
				{
					Traverse(childNode, visitor);
				});
			}
			visitor.OnNodeEnterOrLeave(startFromNode, enter: false);
		}
	}
	public class CaseExplorerVisitor : ICaseExplorerTreeVisitor
	{
		private System.Action<CaseExplorerNode> _onNode;

		private System.Action<CaseExplorerNode, bool> _onEnterOrLeave;

		public CaseExplorerVisitor(System.Action<CaseExplorerNode> onNode, System.Action<CaseExplorerNode, bool> onEnterOrLeave)
		{
			_onNode = onNode;
			_onEnterOrLeave = onEnterOrLeave;
		}

		public void OnNode(CaseExplorerNode node)
		{
		    // Either delegate may be null, in which case that callback is skipped.
		    if (_onNode != null)
			{
				_onNode(node);
			}
		}

		public void OnNodeEnterOrLeave(CaseExplorerNode node, bool enter)
		{
			if (_onEnterOrLeave != null)
			{
				_onEnterOrLeave(node, enter);
			}
		}
	}
}
