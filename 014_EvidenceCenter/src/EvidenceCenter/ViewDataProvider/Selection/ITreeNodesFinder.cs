using System.Collections.Generic;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree;

namespace EvidenceCenter.ViewDataProvider.Selection
{
    /// <summary>
    /// Provides a method for finding nodes that match a predicate.
    /// </summary>
    public interface ITreeNodesFinder<T>
        where T : IHierarchyProvider
    {
        /// <summary>
        /// Returns the nodes of the source that satisfy the predicate.
        /// </summary>
        IEnumerable<T> FindMatchingNodes(IEnumerable<T> source, System.Predicate<T> predicate);
    }
}
