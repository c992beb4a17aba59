 /*
  * Observable, synchronized list of tree nodes that also indexes nodes by an integer id in a
  * lazily created dictionary, so id lookups need no scan. The id-taking Add and Insert skip ids
  * already present. Remove(nodeId) unregisters the node and detaches it, and clearing empties both
  * the list and the map. The explicit IList members bypass the id map.
  */
 using System.Collections.Generic;
using EvidenceCenter.Ui.WPF.Extensions;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    public class WpfTreeNodeCollection : SynchronizedObservableCollection<IHierarchyProvider>, ITreeNodeCollection
    {
        private Dictionary<int, IHierarchyProvider> SubNodesMap
            => _subNodesMap ?? (_subNodesMap = new Dictionary<int, IHierarchyProvider>());

        private Dictionary<int, IHierarchyProvider> _subNodesMap;

        public void Add(int nodeId, IHierarchyProvider node)
        {
            // A duplicate id leaves the collection unchanged without an error, so the node first
            // registered under that id stays.
            if (TryAddToMap(nodeId, node))
                base.Add(node);
        }

        /// <summary>
        /// Keeps the id map emptied together with the list whenever the base clearing path runs.
        /// </summary>
        protected override void ClearItems()
        {
            base.ClearItems();

            SubNodesMap.Clear();
        }

        private bool TryAddToMap(int nodeId, IHierarchyProvider node)
        {
            if (SubNodesMap.ContainsKey(nodeId))
                return false;

            SubNodesMap.Add(nodeId, node);
            return true;
        }

        public void Insert(int index, int nodeId, IHierarchyProvider node)
        {
            if (TryAddToMap(nodeId, node))
                base.Insert(index, node);
        }

        public void Remove(int nodeId)
        {
            // An unknown id does nothing. Otherwise the map entry goes first, then the list entry,
            // and after that the node's Tag is nulled and its own Remove is called.
            if (TryGetValue(nodeId, out IHierarchyProvider provider))
            {
                SubNodesMap.Remove(nodeId);
                base.Remove(provider);
                provider.Tag = null;
                provider.Remove();
            }
        }

        public bool Contains(int nodeId)
        {
            return SubNodesMap.ContainsKey(nodeId);
        }

        public bool TryGetValue(int nodeId, out IHierarchyProvider node)
        {
            return SubNodesMap.TryGetValue(nodeId, out node);
        }

        public void Clear()
        {
            SubNodesMap.Clear();
            base.Clear();
        }

        #region IList<IHierarchyProvider>

        void ICollection<IHierarchyProvider>.Add(IHierarchyProvider item)
        {
            base.Add(item);
        }

        void IList<IHierarchyProvider>.Insert(int index, IHierarchyProvider item)
        {
            base.Insert(index, item);
        }

        void IList<IHierarchyProvider>.RemoveAt(int index)
        {
            base.RemoveAt(index);
        }

        #endregion
    }
}
