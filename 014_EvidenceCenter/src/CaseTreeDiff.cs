/*
 * Works out how to bring a displayed case tree in line with a new CaseExplorerModel: which UI
 * nodes to delete, insert, update and expand. The constructor either rebuilds everything through
 * BuildTotalUpdate or walks both trees level by level in BuildDiff, matching children with
 * CaseExplorerItem.IsEquals and recursing into the matched pairs. New UI nodes come from
 * BuildSubTree, which builds them under a temporary container node and links each model item and
 * its UI node through their Tag properties. Once the diff is built, ApplyExpandedState scans the
 * inserted subtrees to choose nodes to expand, either automatically for nested history-type items
 * or to restore saved user expansion.
 */
using EvidenceCenter.Forms.Controls.TreeViewImpl;
using EvidenceCenter.Ui.Controller.Tree;
using EvidenceCenter.Ui.Interface;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree;
using System;
using System.Collections.Generic;
using System.Linq;

public class CaseTreeDiff
{
    /// <summary>
    /// Existing UI nodes to remove; on a total update this holds every root that was shown before.
    /// </summary>
    public List<IHierarchyProvider> DeletedNodes = new List<IHierarchyProvider>();
    /// <summary>
    /// Each entry pairs a new UI subtree with the existing node it goes under, where a null parent
    /// means top level.
    /// </summary>
    public List<TreeNodeInsert> AddedNodes = new List<TreeNodeInsert>();
    public List<TreeNodeUpdate> UpdatedNodes = new List<TreeNodeUpdate>();
    /// <summary>
    /// Can hold the same node more than once, because several expanded descendants may share
    /// ancestors.
    /// </summary>
    public List<IHierarchyProvider> ExpandedNodes = new List<IHierarchyProvider>();
    public List<IHierarchyProvider> ShownTreeRoots = new List<IHierarchyProvider>();

    /// <summary>
    /// Inserted subtrees add every node they contain, while a deleted node adds one no matter how
    /// many descendants it has.
    /// </summary>
    public int TotalNodesCount;

    /// <summary>
    /// Null means no saved state is known, which is the only case in which NeedAutoExpand can
    /// return true.
    /// </summary>
    private readonly IEnumerable<CaseTreeNodeState> userExpandedNodes;

    public CaseTreeDiff(IEnumerable<IHierarchyProvider> rootNodes, CaseExplorerModel newModel, bool totalUpdate,
           IEnumerable<CaseTreeNodeState> userExpandedNodes, ITreeViewFactory nodeFactory)
    {
        this.userExpandedNodes = userExpandedNodes;
        ShownTreeRoots = rootNodes.ToList();

        // With nothing shown yet, or when a total update is asked for, the whole tree is rebuilt
        // and every old root is marked deleted.
        if (!ShownTreeRoots.Any() || totalUpdate)
        {
            if (ShownTreeRoots.Any())
                DeletedNodes.AddRange(ShownTreeRoots);

            BuildTotalUpdate(newModel, nodeFactory);
        }
        else
        {
            var treeChildRootNodes = ShownTreeRoots;
            var treeNodeModelRoots = newModel.CaseExplorerTree.Roots;

            BuildDiff(this, null, treeChildRootNodes, treeNodeModelRoots, nodeFactory);
        }

        ApplyExpandedState(newModel);
    }

    /// <summary>
    /// Only the four change lists are checked, so a diff that carries nothing but roots or a count
    /// still reads as empty.
    /// </summary>
    public static bool IsNullOrEmpty(CaseTreeDiff diff)
    {
        return diff == null ||
            (!diff.DeletedNodes.Any() && !diff.UpdatedNodes.Any() && !diff.AddedNodes.Any() && !diff.ExpandedNodes.Any());
    }

    private void ApplyExpandedState(CaseExplorerModel newModel)
    {
        // for these items we should automatically expand nested HistoryType nodes
        this.AddedNodes.ForEach(treeInsert =>
        {
            List<Tuple<TreeNodeInsert, IHierarchyProvider>> childNodesToExpand = new List<Tuple<TreeNodeInsert, IHierarchyProvider>>();
            // Walks the whole inserted subtree, not just its root, so nested items can also be
            // auto-expanded or restored.
            TraverseDown(treeInsert.NodeToInsert, (node) =>
            {
                var currentItem = node.Tag as CaseExplorerItem;

                if (NeedAutoExpand(currentItem))
                {
                    this.ExpandedNodes.Add(node);
                }
                else if (userExpandedNodes != null && userExpandedNodes.Any((nodeState) => nodeState.UniqId == currentItem.UniqId))
                {
                    childNodesToExpand.Add(Tuple.Create(treeInsert, node));
                }
            });

            childNodesToExpand.ForEach(t => {
                var insertAndChildNode = t;
                // Expands the ancestors within the new subtree and then, in the next call, the
                // existing nodes above the insertion point, up to the top level.
                TraverseUp(insertAndChildNode.Item2.Parent, (parentNode) =>
                {
                    this.ExpandedNodes.Add(parentNode);
                });
                TraverseUp(insertAndChildNode.Item1.ParentNode, (parentNode) =>
                {
                    this.ExpandedNodes.Add(parentNode);
                });
            });
        });
    }

    /// <summary>
    /// Nested HistoryType nodes are expanded automatically
    /// when no user expansion state is known.
    /// </summary>
    /// <param name="caseExplorerItem"></param>
    /// <returns>True if <param name="caseExplorerItem"/> have to be expanded</returns>
    private bool NeedAutoExpand(CaseExplorerItem caseExplorerItem)
    {

        if (caseExplorerItem == null)
            return false;

        var parentKeyAbstractionType = (KeyAbstractionType)caseExplorerItem.ParentKeyAbstractionTypeId;

        var keyAbstractionType = (KeyAbstractionType)caseExplorerItem.KeyAbstractionTypeId;

        // Any saved state, even an empty collection, turns auto-expansion off.
        if (userExpandedNodes != null)
            return false;

        if (!EvidenceCenterGui.Instance.AnalyzerLister.IsHistoryType(keyAbstractionType))
            return false;

        // Expand nested HistoryType nodes, not the root one
        return parentKeyAbstractionType != KeyAbstractionType.ptDataSourcesView;
    }

    /// <summary>
    /// Visits the node and then each ancestor in turn until Parent is null.
    /// </summary>
    static void TraverseUp(IHierarchyProvider node, Action<IHierarchyProvider> visitor)
    {
        if (node == null)
        {
            return;
        }

        var currentNode = node;

        while (currentNode != null)
        {
            visitor(currentNode);

            currentNode = currentNode.Parent;
        }
    }

    /// <summary>
    /// Depth-first, parent before children, by recursion, so very deep trees use a matching amount
    /// of stack.
    /// </summary>
    static void TraverseDown(IHierarchyProvider node, Action<IHierarchyProvider> visitor)
    {
        visitor(node);

        node.Nodes.ForEach(childNode =>
        {
            TraverseDown(childNode, visitor);
        });
    }

    /// <summary>
    /// Compares one level of children at a time: tree children with a matching model item are
    /// updated if needed and then recursed into, model children with no match are built and queued
    /// for insertion, and unmatched tree children are queued for deletion.
    /// </summary>
    private static void BuildDiff(CaseTreeDiff diff,
        IHierarchyProvider parentNode,
        IEnumerable<IHierarchyProvider> treeViewChildNodes,
        IEnumerable<CaseExplorerNode> caseTreeChildNodes,
        ITreeViewFactory nodeFactory)
    {
        var notChangedNodes = new List<Tuple<IHierarchyProvider, CaseExplorerNode>>();

        // Materialised once so that the matching, adding and removal steps below all enumerate the
        // same snapshot.
        treeViewChildNodes = treeViewChildNodes.ToList();

        // update not changed nodes
        treeViewChildNodes.ForEach(treeNode =>
        {
            {
                var caseExplorerItemFromTree = (CaseExplorerItem) treeNode.Tag;

                var caseTreeNodeWithSameItem = caseTreeChildNodes.FirstOrDefault(nodeFromModel =>
                        CaseExplorerItem.IsEquals(nodeFromModel.Item, caseExplorerItemFromTree));

                if (caseTreeNodeWithSameItem != null)
                {
                    var caseTreeItem = caseTreeNodeWithSameItem.Item;

                    // Links the model item to the UI node that already shows it, just as
                    // BuildSubTree does for new nodes.
                    caseTreeItem.Tag = treeNode;

                    if (caseExplorerItemFromTree.IsChanged(caseTreeItem) != CaseExplorerItem.ChangingType.None)
                    {
                        diff.UpdatedNodes.Add(new TreeNodeUpdate() { NodeToUpdate = treeNode, NewCaseExplorerItem = caseTreeItem });
                        diff.TotalNodesCount++;
                    }

                    // Pairs are recorded whether or not the item changed, so the children of
                    // updated nodes are still diffed.
                    notChangedNodes.Add(new Tuple<IHierarchyProvider, CaseExplorerNode>(treeNode, caseTreeNodeWithSameItem));
                }
            }
        });

        // process children of matched nodes
        notChangedNodes.ForEach(notChangedNode =>
        BuildDiff(diff, notChangedNode.Item1, notChangedNode.Item1.Nodes, notChangedNode.Item2.Children, nodeFactory));

        // add nodes which are in the model but not in the tree
        caseTreeChildNodes.Where(caseTreeNode =>
        !treeViewChildNodes.Any((treeViewNode) =>
        {
            return CaseExplorerItem.IsEquals(treeViewNode.Tag as CaseExplorerItem, caseTreeNode.Item);
        })).ToList().ForEach(addedNode =>
        {
            LogCaseExplorerItem(addedNode.Item);

            // Temporary container that BuildSubTree can insert into; only its children are queued,
            // under the real parent.
            var syntheticNode = nodeFactory.CreateNode("", null);

            diff.TotalNodesCount += BuildSubTree(syntheticNode, new[] { addedNode }, nodeFactory);

            syntheticNode.Nodes.ForEach(node =>
            {
                // At the top level parentNode is null, so these inserts become new roots.
                TreeNodeInsert treeInsert = new TreeNodeInsert(parentNode, node);
                diff.AddedNodes.Add(treeInsert);
            });
        });

        // Tree children that matched no model item; lazy, so it is only evaluated when AddRange
        // enumerates it below.
        var removedNodes = treeViewChildNodes.Except(notChangedNodes
            .Select((pair) =>
                {
                    return pair.Item1;
                }));

        if (parentNode == null)
        {
            // Removed roots are detached from any parent; because Select is lazy, Parent is only
            // cleared while AddRange runs.
            removedNodes = removedNodes.Select((deletedNode) =>
                {
                    deletedNode.Parent = null;
                    return deletedNode;
                });
        }

        var deletedBefore = diff.DeletedNodes.Count;
        diff.DeletedNodes.AddRange(removedNodes);

        // Adds only this level's removals, so earlier deletions from nested BuildDiff calls are
        // not counted again.
        diff.TotalNodesCount += diff.DeletedNodes.Count - deletedBefore;
    }

    /// <summary>
    /// Logs given Case Explorer Item for HistoryType nodes.
    /// Expected logged information while adding UI node with given CaseExplorer item:
    /// HistoryType: True, IsDynamicId: True, ParentUniqId: 867113, UniqId: xxx, DisplayName: 'xxx xxx', KeyAbstractionTypeId: 513, KeyAbstractionSubTypeId: 200, KeyAbstractionSubType2Id: 200 
    /// </summary>
    /// <param name="item"></param>
    private static void LogCaseExplorerItem(CaseExplorerItem item)
    {
        // Returns early so the message is only built when tracing is on.
        if (!EvidenceCenterGui.Instance.Logger.IsTraceEnabled)
            return;

        // The order on fields is important, don't change it
        if (item.IsHistoryType)
        {
            string message =
                "HistoryType: " + item.HistoryType +
                ", IsDynamicId: " + item.IsDynamicId +
                ", ParentUniqId: " + item.ParentUniqId +
                ", UniqId: " + item.UniqId +
                ", DisplayName: '" + item.DisplayName +
                "', KeyAbstractionTypeId: " + item.KeyAbstractionTypeId +
                ", KeyAbstractionSubTypeId: " + item.KeyAbstractionSubTypeId +
                ", KeyAbstractionSubType2Id: " + item.KeyAbstractionSubType2Id +
                ", ";

            EvidenceCenterGui.Instance.Logger.Trace("Adding CaseExplorer HistoryType node: added node: {0}", message);
        }
    }

    private void BuildTotalUpdate(CaseExplorerModel caseTreeModel, ITreeViewFactory nodeFactory)
    {
        // The container is never inserted; its children are detached and queued as top-level
        // inserts.
        var syntheticNode = nodeFactory.CreateNode("Root", null);

        TotalNodesCount += BuildSubTree(syntheticNode, caseTreeModel.CaseExplorerTree.Roots, nodeFactory);

        // Replaces the list, so only this rebuild's roots are queued.
        AddedNodes = new List<TreeNodeInsert>();

        syntheticNode.Nodes.ForEach(rootNode =>
        {
            rootNode.Parent = null;

            AddedNodes.Add(new TreeNodeInsert(null, rootNode));
        });
    }

    /// <summary>
    /// Builds UI nodes for the given model nodes and their descendants under rootTreeNode and
    /// returns how many it built. For a model node A with one child B: entering A pushes the root
    /// and creates A under it, entering B pushes A and creates B under A, and the two exits pop
    /// back to A and then to the root, so the result is 2.
    /// </summary>
    private static int BuildSubTree(IHierarchyProvider rootTreeNode,
        IEnumerable<CaseExplorerNode> caseExplorerNodes, ITreeViewFactory nodeFactory)
    {
        var nodesStack = new Stack<IHierarchyProvider>();
        var currentTreeNode = rootTreeNode;
        int addedNodesCount = 0;

        CaseExplorerTree.Traverse(caseExplorerNodes, new CaseExplorerVisitor(
            (node) => { },
            (node, enter) =>
            {
                if (enter)
                {
                    // Saves the current parent so the matching exit can restore it; this relies on
                    // every enter being followed by its exit.
                    nodesStack.Push(currentTreeNode);

                    var caseExplorerItem = node.Item;
                    var displayName = caseExplorerItem.DisplayName;

                    var itemNode = nodeFactory.CreateNode(displayName, null);

                    itemNode.SetCount(caseExplorerItem.Count);
                    itemNode.CountText = CaseTreePresentation.GetNodeCountText(caseExplorerItem);
                    itemNode.TextType = CaseTreePresentation.GetTextType(caseExplorerItem, nodeFactory);
                    itemNode.BookmarkColor = caseExplorerItem.BookmarkColor;
                    itemNode.IsVisible = caseExplorerItem.IsVisible;
                    itemNode.IsNestedDatasourcesHidden = caseExplorerItem.IsNestedDatasourcesHidden;
                    itemNode.Tag = caseExplorerItem;
                    itemNode.ToolTip = nodeFactory.GetToolTipFromItem(caseExplorerItem);

                    caseExplorerItem.Tag = itemNode;

                    // Placed in sorted position, so the children end up ordered by
                    // CaseTreePresentation rather than in model order.
                    CaseTreePresentation.InsertSorted(currentTreeNode, itemNode);

                    currentTreeNode = itemNode;
                    addedNodesCount++;
                }
                else
                {
                    currentTreeNode = nodesStack.Pop();
                }
            }));

        return addedNodesCount;
    }
}
