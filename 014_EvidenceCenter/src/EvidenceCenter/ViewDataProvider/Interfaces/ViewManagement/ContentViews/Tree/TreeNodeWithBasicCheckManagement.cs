/*
 * Tree node with tri-state checking, where true means checked, false unchecked and null partly
 * checked. The IsChecked setter stores and notifies. When CanUpdateOthers allows, it pushes
 * non-null values down to the children and recomputes the parent from its children, recursing
 * through the same setter.
 */
#region

using System;
using System.Linq;
using System.Runtime.Serialization;

#endregion

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    [Serializable]
    [DataContract]
    public abstract class TreeNodeWithBasicCheckManagement : TreeNodeBase
    {
        private bool? _isChecked = false;

        public TreeNodeWithBasicCheckManagement()
        {
        }

        public TreeNodeWithBasicCheckManagement(string text, Guid treeId) : base(text, treeId)
        {
        }

        public virtual bool CanUpdateOthers => true;

        public sealed override bool? IsChecked
        {
            get { return _isChecked; }
            set
            {
                SetAndNotify(ref _isChecked, value);

                if (CanUpdateOthers)
                {
                    // A null value is never pushed down, so marking a node partly checked leaves
                    // its children unchanged.
                    if (Children != null && value.HasValue && Children.Any(child => child.IsChecked != value))
                    {
                        foreach (var child in Children.Where(child => child.IsChecked != value))
                        {
                            // When checking, partition children that cannot update others are
                            // skipped, but they still follow an uncheck.
                            var partitionNode = child as IPartitionNode;
                            if (partitionNode != null && !partitionNode.CanUpdateOthers && value == true)
                                continue;
                            child.IsChecked = value;
                        }
                    }

                    if (Parent != null)
                    {
                        if (value != true && Parent.IsChecked == true)
                            Parent.IsChecked = null;

                        // Example: a parent has three children and two are already true, so
                        // checking the third sets the parent true; otherwise the parent becomes
                        // null.
                        if (value == true && Parent.IsChecked != true)
                            if (Parent.Children.Where(x => x != this).All(x => x.IsChecked == true))
                                Parent.IsChecked = true;
                            else
                                Parent.IsChecked = null;

                        // Corrections after the steps above: if every child is false the parent
                        // becomes false, and if any child is null under a false parent the parent
                        // becomes null.
                        if (Parent.IsChecked == null && Parent.Children.Any() &&
                            Parent.Children.All(x => x.IsChecked == false))
                            Parent.IsChecked = false;

                        if (Parent.IsChecked == false && Parent.Children.Any() &&
                            Parent.Children.Any(x => x.IsChecked == null))
                            Parent.IsChecked = null;
                    }
                }
            }
        }
    }
}
