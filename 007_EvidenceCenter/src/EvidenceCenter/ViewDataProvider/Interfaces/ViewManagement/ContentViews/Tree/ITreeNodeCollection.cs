/*
 * An observable list of tree nodes where each node can also be reached by an integer node id, with
 * add, insert, remove, contains and TryGetValue operations that take that id.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    public interface ITreeNodeCollection : IList<IHierarchyProvider>, ICollection<IHierarchyProvider>, IEnumerable<IHierarchyProvider>, System.Collections.IEnumerable, INotifyPropertyChanged, INotifyCollectionChanged
    {
        void Add(int nodeId, IHierarchyProvider node);
        void Insert(int index, int nodeId, IHierarchyProvider node);
        /// <summary>
        /// This Remove takes a node id, unlike the list Remove, which takes the node itself.
        /// </summary>
        void Remove(int nodeId);
        bool Contains(int nodeId);
        bool TryGetValue(int nodeId, out IHierarchyProvider node);
    }
}
