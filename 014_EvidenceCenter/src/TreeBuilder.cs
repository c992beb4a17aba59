/*
 * Turns a flat sequence of CaseExplorerNode objects into a forest. Nodes are grouped by parent id
 * in a lookup, and the code recurses down from the roots, assigning each node's Children list in
 * place. A depth cap bounds the recursion. Nodes whose item is its own parent are not expanded,
 * and an optional predicate drops nodes left with no children.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public static class TreeBuilder
{
	/// <summary>
	/// The first level is depth 0, and an exception is thrown at depth 51, so at most 51 levels are
	/// built.
	/// </summary>
	const int maxTreeDeep = 50;
	public static IReadOnlyCollection<CaseExplorerNode> ToTree(this IEnumerable<CaseExplorerNode> source,
		Predicate<CaseExplorerItem> shouldItemWithNoChildrenBeExcluded)
	{
		var parentToChildrenMap = source.ToParentToChildrenMap();
		// Roots are nodes whose parent id is 0. If there are none, the lookup returns an empty
		// sequence and the result is empty.
		return parentToChildrenMap.ToTree(roots: parentToChildrenMap[0],
			deep: 0, shouldItemWithNoChildrenBeExcluded: shouldItemWithNoChildrenBeExcluded);
	}

	/// <summary>
	/// A node whose id equals its parent id would appear among its own children, so expanding it
	/// would never end.
	/// </summary>
	static bool IsSelfRooted(CaseExplorerNode node)
	{
		if (node.Item != null)
		{
			return ItemUniqueId(node) == ParentUniqueId(node);
		}

		return false;
	}

	static ulong ItemUniqueId(CaseExplorerNode node)
	{
		return node.Item.UniqId;
	}

	static ulong ParentUniqueId(CaseExplorerNode node)
	{
		return node.Item.ParentUniqId;
	}

	static ILookup<ulong, CaseExplorerNode> ToParentToChildrenMap(this IEnumerable<CaseExplorerNode> source)
	{
		return source.ToLookup(node => ParentUniqueId(node));
	}

	static IEnumerable<CaseExplorerNode> ChildrenOf(this ILookup<ulong, CaseExplorerNode> source, CaseExplorerNode parent)
	{
		return source[ItemUniqueId(parent)];
	}


	/// <summary>
	/// Uses the given roots, applies no exclusion predicate, and can start at a nonzero depth.
	/// </summary>
	public static IReadOnlyCollection<CaseExplorerNode> ToTree(this IEnumerable<CaseExplorerNode> source, IEnumerable<CaseExplorerNode> roots, int deep = 0)
	{
		var parentToChildrenMap = source.ToParentToChildrenMap();
		return parentToChildrenMap.ToTree(roots, deep: deep);
	}

	static List<CaseExplorerNode> ToTree(this ILookup<ulong, CaseExplorerNode> source, IEnumerable<CaseExplorerNode> roots, int deep,
		Predicate<CaseExplorerItem> shouldItemWithNoChildrenBeExcluded = null)
	{
		return roots.WithAllChildren(source, deep, shouldItemWithNoChildrenBeExcluded);
	}

	static List<CaseExplorerNode> WithAllChildren(this IEnumerable<CaseExplorerNode> levelRoots, ILookup<ulong, CaseExplorerNode> source,
		int deep, Predicate<CaseExplorerItem> shouldItemWithNoChildrenBeExcluded = null)
	{
		if (deep > maxTreeDeep)
		{
			throw new InvalidOperationException($"too much tree levels, max levels allowed: {maxTreeDeep}");
		}

		return levelRoots
			.Select(childNode =>
			{
				if (!IsSelfRooted(childNode))
				{
					childNode.Children = source.ToTree(source.ChildrenOf(childNode), 
						deep: deep + 1, shouldItemWithNoChildrenBeExcluded: shouldItemWithNoChildrenBeExcluded);
				}

				// This runs after the children are pruned, so a parent whose children were all
				// excluded has an empty list and may be dropped as well.
				if (childNode.Children.Count == 0 && shouldItemWithNoChildrenBeExcluded?.Invoke(childNode.Item) == true)
				{
					return null;
				}

				return childNode;
			})
			.Where(childNode => childNode != null)
			.ToList();
	}
}
