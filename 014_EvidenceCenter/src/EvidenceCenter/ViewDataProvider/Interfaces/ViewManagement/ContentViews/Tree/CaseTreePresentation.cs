/*
 * Orders case tree nodes by a priority rank, highest first, and breaks ties by display name in the
 * current culture. New nodes are inserted at the position that this ordering gives. Both
 * InsertSorted overloads and InsertSortedByDiskId go through InsertSortedImpl, and they differ
 * only in the insert callback and the comparison they pass. A node whose Tag is not a
 * CaseExplorerItem cannot be compared, so it is placed at the end. The class also builds a count
 * label in parentheses and picks bold text for nodes that the factory reports as datasource nodes.
 */
using System;
using System.Linq;
using EvidenceCenter.Forms.Controls.TreeViewImpl;
using ProtoBuf;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    public static class CaseTreePresentation
    {
        /// <summary>
        /// Default rank for items with no special place, so these items are ordered among
        /// themselves by display name.
        /// </summary>
        private const int sortPriorityLexicalSort = 500;
        private const string noCountsTerm = "...";

        public static void InsertSorted(IHierarchyProvider nodesContainer, IHierarchyProvider nodeToInsert)
        {
            InsertSortedImpl(nodesContainer.Children, nodeToInsert, nodesContainer.InsertChild, CompareItems);
        }
        public static void InsertSorted(ITreeNodeCollection nodesCollection, IHierarchyProvider nodeToInsert)
        {
            InsertSortedImpl(nodesCollection, nodeToInsert, nodesCollection.Insert, CompareItems);
        }
        
        /// <summary>
        /// Inserts before the first node that sorts after the new item, so equal
        /// items keep insertion order behind existing equals.
        /// </summary>
        private static void InsertSortedImpl(ITreeNodeCollection nodesCollection, IHierarchyProvider nodeToInsert,Action<int, IHierarchyProvider> insertAction,Func<CaseExplorerItem ,CaseExplorerItem,int> compareItems)
        {
            var caseExplorerItem = nodeToInsert.Tag as CaseExplorerItem;
            var count = nodesCollection.Count;
            // With no CaseExplorerItem tag there is nothing to compare, so count stays at the
            // collection size and the node is appended.
            if (caseExplorerItem != null)
            {
                // Finds the first existing item that sorts after the new one, and skips untagged
                // nodes through the null check. Example: existing ranks 1000, 800, 500 and a new
                // item ranked 700 give index 2, just before the 500 item.
                var i = nodesCollection.Select(treeNode => treeNode.Tag as CaseExplorerItem).ToList().FindIndex(item => item != null && compareItems(item, caseExplorerItem) > 0);
                if (i < 0)
                {
                    // no comparable items found
                    i = count;
                }
                count = i;
            }
            insertAction(count, nodeToInsert);
        }


        public static void InsertSortedByDiskId(ITreeNodeCollection nodesCollection, IHierarchyProvider nodeToInsert)
        {
            // Orders by ascending Id. For example, Ids 3 and 7 give -4, so Id 3 comes first.
            InsertSortedImpl(nodesCollection, nodeToInsert, nodesCollection.Insert,(CaseExplorerItem first,CaseExplorerItem  second)=> first.Id - second.Id);
        }

        public static string GetNodeCountText(CaseExplorerItem caseExplorerItem)
        {
            // Example: a calculated count of 12 gives "(12)", and an uncalculated count gives
            // "(...)".
            return "(" + (caseExplorerItem.CountCalculated ? caseExplorerItem.Count.ToString() : noCountsTerm) + ")";
        }

        /// <summary>
        /// A higher number sorts earlier. Only items whose SelectionTarget is Overview can get a
        /// rank other than the lexical default.
        /// </summary>
        private static int GetItemSortPriorityHighestFirst(CaseExplorerItem item)
        {
            // overview items :
            switch (item.SelectionTarget)
            {
                case EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.Selection.SelectionTarget.Overview:
                    // Found files are checked before the key type, so they rank 580 whatever their
                    // type.
                    if (item.IsFoundFiles)
                        return 580;

                    switch ((KeyAbstractionType) item.KeyAbstractionTypeId)
                    {
                        case KeyAbstractionType.EmailAccountsFolder:
                            return 900;

                        case KeyAbstractionType.Contact:
                            // conversation to all
                            if (item.IsAllConversationContact())
                                return 550;
                            return sortPriorityLexicalSort;

                        case KeyAbstractionType.Overview:
                            return 1000;

                        case KeyAbstractionType.ChatRoomsFolder:
                            return 800;

                        case KeyAbstractionType.AnyFile:
                        case KeyAbstractionType.RootAnyFile:
                            // all request files
                            return 600;

                        case KeyAbstractionType.ScriptsFolder:
                            return 700;

                        case KeyAbstractionType.ExportScriptRoot:
                            return 850;
                    }

                    // Disks rank by negated Id, so Id 2 (rank -2) sorts before Id 5 (rank -5). For
                    // Ids of zero or more, disks fall below every rank-500 item.
                    if (item.KeyAbstractionTypeId == (int) KeyAbstractionType.Disk)
                        return -item.Id;
                    break;
            }

            return sortPriorityLexicalSort;
        }

        public static int CompareItems(CaseExplorerItem item, CaseExplorerItem otherItem)
        {
            var rankThis = GetItemSortPriorityHighestFirst(item);
            var rankOther = GetItemSortPriorityHighestFirst(otherItem);
            // Reversed so that a higher rank sorts first. For example, Overview (1000) against a
            // scripts folder (700) returns -1.
            if (rankThis > rankOther)
                return -1;
            if (rankThis < rankOther)
                return 1;
            // Equal ranks fall back to a culture-sensitive name comparison, so the order among
            // them can vary with the current culture.
            return string.Compare(item.DisplayName, otherItem.DisplayName, StringComparison.CurrentCulture);
        }


        public static TextType GetTextType(CaseExplorerItem updateNewCaseExplorerItem ,ITreeViewFactory  nodeFactory)
        {
            if (nodeFactory.IsDatasourceNode(updateNewCaseExplorerItem))
            {
                return TextType.Bold;
            }
            return TextType.Regular;

        }
    }
}
