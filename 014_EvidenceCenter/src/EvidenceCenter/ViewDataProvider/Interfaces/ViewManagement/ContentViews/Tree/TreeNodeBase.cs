/*
 * Holds the shared state of a node in a tree view: bindable flags, text, icon and colour settings,
 * nearly all of which are written through SetAndNotify so that PropertyChanged fires only on a
 * real change. Selecting a node, and removing a node that has no parent, are forwarded to a static
 * event router together with the tree id given at construction. Each node owns a child collection
 * created with it; InsertChild links the child's Parent before inserting it, and Remove detaches
 * the node from its parent's children. Level is recomputed from the hierarchy on every read.
 */
using Base.ViewDataProvider.Interfaces.ViewManagement;
using Base.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using EvidenceCenter.ViewDataProvider.Helpers;
using EvidenceCenter.ViewDataProvider.Interfaces;
using System.Threading;
using EvidenceCenter.Forms.Controls.TreeViewImpl;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    [Serializable]
    [DataContract]
    public abstract class TreeNodeBase : IHierarchyProvider, INotifyPropertyChanged
    {
        private bool _isEnabled = true;
        private bool _isRadioButton;
        private string _radioGroup;
        private string _toolTip;
        private string _iconPath;
        private bool _isVisible = true;
        private bool _isDiskReady = true;
        private bool _isExpanded;
        private bool _isSelected;
        private bool _isNestedDatasourcesHidden;
        private string _stateImageKey;
        private TextType _textType;
        private string _bookmarkColor;
        private string _name;
        /// <summary>
        /// Set only by the two-argument constructor; nodes built with the parameterless constructor
        /// keep the default Guid and route their events under it.
        /// </summary>
        private readonly Guid _treeId;
        /// <summary>
        /// Static, so one router is shared by every node of every tree.
        /// </summary>
        private static ITreeNodeEventRouter _eventRouter;

        private static ITreeNodeEventRouter EventRouter
        {
            get
            {
                // Resolved lazily through the dependency injection resolver; if the factory or its
                // router comes back null, null is stored and the lookup is tried again on the next
                // read.
                return _eventRouter ?? (
                    _eventRouter =
                        Ui.Interface.EvidenceCenterGui.Instance.DependencyInjectionResolver
                            .GetTypeInstance<IApplicationViewFactory>()?.TreeNodeEventRouter);
            }
        }

        public abstract bool? IsChecked { get; set; }

        [XmlIgnore]
        [IgnoreDataMember]
        public abstract string LocalizedName { get; }

        public virtual string Name
        {
            get
            {
                return _name;
            }
            set
            {
                SetAndNotify(ref _name, value);
            }
        }

        /// <summary>
        /// UniqueId, UniqueParentId and CountText are plain auto-properties and raise no
        /// PropertyChanged.
        /// </summary>
        public ulong UniqueId { get; set; }

        public ulong UniqueParentId { get; set; }

        [XmlIgnore]
        [IgnoreDataMember]
        public abstract IHierarchyProvider Parent { get; set; }

        public uint Level
        {
            // Not cached: FindLevel runs on every read, so the value follows any change of Parent.
            get { return HierarchyHelper.FindLevel(this, 0); }
        }

        public virtual bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                SetAndNotify(ref _isEnabled, value);
            }
        }

        public virtual bool IsRadioButton
        {
            get
            {
                return _isRadioButton;
            }
            set
            {
                SetAndNotify(ref _isRadioButton, value);
            }
        }

        public virtual string RadioGroup
        {
            get
            {
                return _radioGroup;
            }
            set
            {
                SetAndNotify(ref _radioGroup, value);
            }
        }

        public virtual string ToolTip
        {
            get
            {
                return _toolTip;
            }
            set
            {
                SetAndNotify(ref _toolTip, value);
            }
        }

        public virtual string IconPath
        {
            get
            {
                return _iconPath;
            }
            set
            {
                SetAndNotify(ref _iconPath, value);
            }
        }

        public bool IsDiskReady
        {
            get
            {
                return _isDiskReady;
            }
            set
            {
                SetAndNotify(ref _isDiskReady, value);
            }
        }

        [XmlIgnore]
        public virtual object Tag { get; set; }

        /// <summary>
        /// Nodes is an alias of Children, so a subclass that overrides Children changes what Nodes
        /// returns as well.
        /// </summary>
        [XmlIgnore]
        public ITreeNodeCollection Nodes
        {
            get { return Children; }
        }

        [XmlIgnore]
        public int NodesCount
        {
            // Yields 0 when an override of Children returns null.
            get { return Children?.Count ?? 0; }
        }

        [XmlIgnore]
        public string ImageKey { get; set; }

        [XmlIgnore]
        public string StateImageKey
        {
            get
            {
                return _stateImageKey;
            }
            set
            {
                SetAndNotify(ref _stateImageKey, value);

            }
        }

        public string CountText { get; set; }

        [XmlIgnore]
        public TextType TextType
        {
            get
            {
                return _textType;
            }
            set
            {
                SetAndNotify(ref _textType, value);
            }
        }

        public virtual bool IsExpanded
        {
            get
            {
                return _isExpanded;
            }
            set
            {
                SetAndNotify(ref _isExpanded, value);
            }
        }

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                // The router is called only when the value actually changes to true; setting true
                // on an already selected node, or setting false, notifies bindings at most and
                // routes nothing.
                if (SetAndNotify(ref _isSelected, value) && value)
                {
                    EventRouter.RouteEvent(new TreeNodeSelectedEventArgs(this, null), _treeId);
                }
            }
        }

        public string BookmarkColor
        {
            get
            {
                return _bookmarkColor;
            }
            set
            {
                SetAndNotify(ref _bookmarkColor, value);
            }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            set { SetAndNotify(ref _isVisible, value); }
        }

        public bool IsNestedDatasourcesHidden
        {
            get { return _isNestedDatasourcesHidden; }
            set { SetAndNotify(ref _isNestedDatasourcesHidden, value); }
        }


        /// <summary>
        /// Created once per node and never replaced, because the Children setter discards
        /// assignments.
        /// </summary>
        readonly WpfTreeNodeCollection _children = new WpfTreeNodeCollection();
        // ReSharper disable once InconsistentNaming
        private PropertyChangedEventHandler PropertyChangedField;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler original;
                PropertyChangedEventHandler assumed;

                // Lock-free subscribe: it reads the current delegate and builds the combined one,
                // then publishes it only if no other thread changed the field in between;
                // otherwise it loops with the fresh value.
                do
                {
                    original = PropertyChangedField;

                    assumed = (PropertyChangedEventHandler)Delegate.Combine(original, value);
                    if (ReferenceEquals(Interlocked.CompareExchange(ref PropertyChangedField, assumed, original), original))
                        return;
                }
                while (true);
            }
            remove
            {
                PropertyChangedEventHandler original;
                PropertyChangedEventHandler assumed;

                do
                {
                    original = PropertyChangedField;

                    // Removing a handler that was never subscribed leaves the delegate unchanged,
                    // so the exchange succeeds and nothing happens.
                    assumed = (PropertyChangedEventHandler)Delegate.Remove(original, value);
                    if (ReferenceEquals(Interlocked.CompareExchange(ref PropertyChangedField, assumed, original), original))
                        return;
                }
                while (true);
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The field is read once, so a handler removed on another thread cannot cause a null
            // call here.
            PropertyChangedField?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns whether the value changed, letting callers such as IsSelected react only to real
        /// changes; for example, with _isVisible already true, setting IsVisible to true returns
        /// false and raises nothing.
        /// </summary>
        protected bool SetAndNotify<T>(ref T field, T value, [CallerMemberName] string propertyName = "")
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;

            field = value;
            // propertyName is filled in with the calling member, e.g. "IsVisible" when called from
            // that setter.
            OnPropertyChanged(propertyName);

            return true;
        }

        protected TreeNodeBase()
        {
        }

        protected TreeNodeBase(string text, Guid treeId)
        {
            // Assigned through the property, so any override of Name and its notification run
            // during construction.
            Name = text;
            _treeId = treeId;
        }

        public void Select(IKeyAbstraction keyAbstraction)
        {
            // The name is passed explicitly because the caller here is Select. Unlike the
            // IsSelected setter, the event is routed even when the node was already selected, and
            // it carries the given key abstraction instead of null.
            SetAndNotify(ref _isSelected, true, "IsSelected");
            EventRouter.RouteEvent(new TreeNodeSelectedEventArgs(this, keyAbstraction), _treeId);
        }

        public void InsertChild(int index, IHierarchyProvider childNode)
        {
            // Parent is set before insertion, so the child is already linked when the collection
            // receives it; an out-of-range index is left for the collection to reject.
            childNode.Parent = this;
            Children.Insert(index, childNode);
        }

        /// <summary>
        /// Does nothing here; subclasses override it to show a count.
        /// </summary>
        public virtual void SetCount(int count)
        { }

        public virtual void Remove()
        {
            // A node with a parent only leaves its parent's Children. A node without one, such as
            // a root, is announced to the router so that the tree identified by _treeId can drop
            // it.
            if (Parent != null)
            {
                Parent.Children?.Remove(this);
            }
            else
            {
                EventRouter.RouteEvent(new TreeNodeRemovedEventArgs(this), _treeId);
            }
        }

        public void Expand()
        {
            // Goes through the property, so overrides of IsExpanded and its change notification
            // both apply.
            IsExpanded = true;
        }

        private bool _checkedVisible = true;

        public virtual bool CheckedVisible
        {
            get { return _checkedVisible; }
            // Unlike most other properties, this setter raises no PropertyChanged.
            set { _checkedVisible = value; }
        }

        [XmlIgnore]
        [IgnoreDataMember]
        public virtual ITreeNodeCollection Children
        {
            get
            {
                return _children;
            }

            // Assignments are ignored; the collection stays the one created with the node.
            set
            {
            }
        }

        public override string ToString()
        {
            // For UniqueId 7 and Name "Root" this gives "[7] Root".
            return String.Format("[{0}] {1}", UniqueId, Name);
        }
    }
}
