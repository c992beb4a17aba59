/// <summary>
/// Two data holders for tree edits. One pairs a parent hierarchy node with a node to insert under
/// it, both set in the constructor. The other pairs a node with a replacement CaseExplorerItem
/// through public fields.
/// </summary>
public class TreeNodeInsert
	{
		public EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree.IHierarchyProvider ParentNode;
		public EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree.IHierarchyProvider NodeToInsert;

		public TreeNodeInsert(EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree.IHierarchyProvider parentNode, EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree.IHierarchyProvider nodeToInsert)
		{
			ParentNode = parentNode;
			NodeToInsert = nodeToInsert;
		}

	}

	public class TreeNodeUpdate
	{
		public EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree.IHierarchyProvider NodeToUpdate;
		public CaseExplorerItem NewCaseExplorerItem;
	}
