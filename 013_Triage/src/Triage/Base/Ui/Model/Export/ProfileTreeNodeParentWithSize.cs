/*
 * Parent node of the export tree whose size is the sum of its sized children, cached and
 * recomputed lazily. A flag marks the cache stale whenever the child collection changes or is
 * replaced, and the next read of SizeInBytes recomputes it. Nested parents recurse, so reading the
 * root totals the whole subtree.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using EvidenceCenter.Ui.WPF.ViewModel.UserControls.Export;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree;

namespace Triage.Base.Ui.Model.Export
{
    public class ProfileTreeNodeParentWithSize : ProfileTreeNodeWithSize
    {
        private bool _needUpdateSize = true;
        private long _sizeInBytes;

        public override long SizeInBytes
        {
            get
            {
                while (_needUpdateSize)
                {
                    // Children not derived from ProfileTreeNodeWithSize are skipped, and an empty
                    // collection gives 0; for example, children of 10 and 25 bytes give 35.
                    _sizeInBytes = Children.OfType<ProfileTreeNodeWithSize>().Sum(nodeWithSize => nodeWithSize.SizeInBytes);
                    _needUpdateSize = false;
                }

                return _sizeInBytes;
            }
        }

        private ITreeNodeCollection _children = new WpfTreeNodeCollection();
        public override ITreeNodeCollection Children
        {
            get => _children;
            set
            {
                // The assigned collection must implement INotifyCollectionChanged, or the cast
                // below throws.
                _children = value;
                ((INotifyCollectionChanged)_children).CollectionChanged += (s, e) => _needUpdateSize = true;
                _needUpdateSize = true;
            }
        }

        public ProfileTreeNodeParentWithSize(string displayName, Guid treeId, IKeyAbstraction keyAbstraction = null)
            : base(displayName, treeId, keyAbstraction)
        {
            ((INotifyCollectionChanged)_children).CollectionChanged += (s, e) => _needUpdateSize = true;
        }
    }
}
