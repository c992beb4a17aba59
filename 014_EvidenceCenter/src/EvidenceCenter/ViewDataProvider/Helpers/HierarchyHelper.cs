/*
 * Builds parent/child trees from flat collections of IHierarchyProvider items, flattens trees back
 * into lists, and walks them to set check states, expand ancestors, measure depth and test
 * ancestry. CreateHierarchy finds root items with UniqueParentId 0, then PopulateChildren attaches
 * every item whose UniqueParentId matches a node's UniqueId, recursing depth-first. FlatOutList
 * produces the pre-order list that the filtering and check queries work on. The tree is held only
 * in each item's Parent and Children properties, so the walking methods expect a hierarchy built
 * this way.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree;

namespace EvidenceCenter.ViewDataProvider.Helpers
{
    public static class HierarchyHelper
    {
        public static IReadOnlyCollection<T> CreateHierarchy<T>(IReadOnlyCollection<T> source, bool refreshCheckedStates = true) where T : class, IHierarchyProvider
        {
            if (source == null)
                return new List<T>();

            // A copy is taken because PopulateChildren removes items from it as they are attached;
            // the caller's collection is left intact.
            var listed = source.ToList();
            var rootLevel = listed.Where(x => x.UniqueParentId == 0).ToList();

            var list = new List<T>();
            // Only root items are returned; a non-zero UniqueParentId that matches no UniqueId
            // leaves that item out of the result entirely.
            foreach (var curItem in rootLevel)
            {
                PopulateChildren(listed, curItem);
                list.Add(curItem);

                //refresh initial CheckedStates
                if (refreshCheckedStates)
                    curItem.IsChecked = curItem.IsChecked;
            }
            return list;
        }

        public static T CreateHierarchy<T>(T source, bool refreshCheckedStates = true) where T : class, IHierarchyProvider
        {
            if (source == null)
                return null;

            // With an empty list no children are found, so the item's existing Children are kept
            // as they are and only the check state is refreshed.
            PopulateChildren(new List<T>(), source);

            //refresh initial CheckedStates
            if (refreshCheckedStates)
                source.IsChecked = source.IsChecked;

            return source;
        }

        /// <summary>
        /// Example: A(id 1, parent 0), B(id 2, parent 1), C(id 3, parent 2) gives A.Children = [B]
        /// and B.Children = [C]. Children is replaced only when at least one match is found;
        /// otherwise it is left untouched.
        /// </summary>
        private static void PopulateChildren<T>(IList<T> curItems, T x) where T : class, IHierarchyProvider
        {
            var children = curItems.Where(z => z.UniqueParentId == x.UniqueId).ToList();
            if (children.Count == 0)
                return;

            x.Children = new WpfTreeNodeCollection();

            foreach (var child in children)
            {
                // Removing an item before recursing shrinks later searches and stops it from being
                // attached under a second parent if UniqueIds repeat.
                curItems.Remove(child);
                child.Parent = x;
                x.Children.Add(child);
                // The group name uses the parent's own id, so siblings share one radio
                // group; for example, children of a node whose UniqueId is 7 get "Group7".
                child.RadioGroup = $"Group{x.UniqueId}";
                PopulateChildren(curItems, child);
            }
        }

        public static void SetCheckedOnHierarchyList(IEnumerable<IHierarchyProvider> list, bool check)
        {
            foreach (var item in list)
            {
                // Only leaves receive the value; a node with children is not set directly but
                // recursed into.
                if (item.Children == null || !item.Children.Any())
                {
                    item.IsChecked = check;
                    continue;
                }
                SetCheckedOnHierarchyList(item.Children, check);
            }
        }

        /// <summary>
        /// Returns Full list or only "Checked" (if  "isChecked" is TRUE) or "NotChecked" (if  "isChecked" is FALSE) items of the list
        /// </summary>
        private static IReadOnlyCollection<T> ExtractFlatOutList<T>(IReadOnlyCollection<T> source, bool all = false, bool isChecked = true) where T : IHierarchyProvider
        {
            // With all set to true every item qualifies, but one whose parent is checked is still
            // dropped, so each checked subtree is represented by its topmost checked item.
            var list = new List<T>();
            var source2 = FlatOutList(source).Where(member => all || (member.IsChecked == isChecked));
            foreach (var member in source2)
            {
                //Подстраховка (учтите, что основной код, возможно, не всегда соблюдает Уникальность Ид Родителя(которая != 0)
                if (member.UniqueParentId > 0 && member.Parent != null && member.Parent.IsChecked == true)
                    continue;

                list.Add(member);
            }
            return list;
        }

        /// <summary>
        /// Converts a hierarchy (e.g. Root/Children/Grandchildren) into a readonly flat list
        /// </summary>
        public static IReadOnlyList<T> FlatOutList<T>(IEnumerable<T> source) where T : IHierarchyProvider
        {
            var list = new List<T>();
            // Pre-order: each item is followed by all its descendants, so A[B[C], D] becomes A, B,
            // C, D. OfType drops children that are not of type T, along with their subtrees.
            using (var markets = source.GetEnumerator())
                while (markets.MoveNext())
                {
                    var curMarket = markets.Current;
                    list.Add(curMarket);

                    if (curMarket.Children != null && curMarket.Children.Any())
                        list.AddRange(FlatOutList(curMarket.Children.OfType<T>()));
                }
            return list;
        }

        /// <summary>
        /// Converts a hierarchy (e.g. Root/Children/Grandchildren) into a readonly flat list
        /// </summary>
        public static IReadOnlyList<T> FilteredFlatList<T>(IEnumerable<T> source, Predicate<T> predicate) where T : IHierarchyProvider
        {
            var list = new List<T>();
            using (var markets = source.GetEnumerator())
                while (markets.MoveNext())
                {
                    var curMarket = markets.Current;
                    // A node that fails the predicate is skipped together with its whole subtree,
                    // even if some descendants would match.
                    if (!predicate(curMarket))
                        continue;

                    list.Add(curMarket);

                    if (curMarket.Children != null && curMarket.Children.Any())
                        list.AddRange(FilteredFlatList(curMarket.Children.OfType<T>(), predicate));
                }
            return list;
        }

        /// <summary>
        ///  Check if all items in the Collection are pre-Checked
        /// </summary>
        public static bool AreAllChecked(IEnumerable<IHierarchyProvider> data, bool resultOnEmptyList = true)
        {
            var flatOutList = FlatOutList(data);
            // Emptiness is checked on the flattened list, so the fallback applies only when there
            // are no items at all.
            if (flatOutList == null || !flatOutList.Any())
                return resultOnEmptyList;

            // Any item whose IsChecked is not true, at any depth, makes the result false.
            return (flatOutList.All(provider => provider.IsChecked == true));
        }

        /// <summary>
        /// Only applicable to Expanded (visible) Nodes
        /// </summary>
        public static void DoActForAllExpanded(IEnumerable<IHierarchyProvider> nodes, Action<IHierarchyProvider> act)
        {
            // A null sequence does nothing. Collapsed nodes and everything under them are neither
            // acted on nor visited.
            nodes?.ForEach(node =>
            {
                if (node.IsExpanded)
                {
                    act(node);
                    DoActForAllExpanded(node.Children, act);
                }
            });
        }

        /// <summary>
        /// Extract All Items from the Hierarchy.
        /// </summary>
        public static IReadOnlyCollection<T> CreateHierarchyButFlattenItOut<T>(IReadOnlyCollection<T> source) where T : class, IHierarchyProvider =>
            ExtractFlatOutList(CreateHierarchy(source), true, true);


        /// <summary>
        /// Adds one per ancestor. From 0, a root returns 0 and a grandchild returns 2.
        /// </summary>
        public static uint FindLevel(this IHierarchyProvider provider, uint currentLevel)
        {
            while ((provider = provider.Parent) != null)
            {
                currentLevel++;
            }
            return currentLevel;
        }

        public static void ExpandAllParents(this IHierarchyProvider node)
        {
            // The node itself is not expanded; only its ancestors up to the root are.
            while ((node = node.Parent) != null)
            {
                node.Expand();
            }
        }

        public static bool IsAncestorOf(this IHierarchyProvider supposedAncestor, IHierarchyProvider supposedDescendant)
        {
            if (supposedAncestor == null || supposedDescendant == null)
                return false;
            // The comparison is reference equality on interface types. It starts with the
            // descendant itself, so a node counts as its own ancestor.
            do
            {
                if (supposedAncestor == supposedDescendant)
                    return true;
            } while ((supposedDescendant = supposedDescendant.Parent) != null);
            return false;
        }
    }
}
