/*
 * Represents an export tree node that wraps a key abstraction, starts out checked, and links each
 * added child back to itself as parent. Static helpers walk a node hierarchy recursively to
 * collect checked profiles, to test leaves for a given check state, and to test whether every
 * profile node is checked. CheckedProfiles descends through Children, while the other two descend
 * through Nodes.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree;

namespace EvidenceCenter.Ui.WPF.ViewModel.UserControls.Export
{
    public class ProfileTreeNode : TreeNodeWithBasicCheckManagement
    {
        private IHierarchyProvider _parent;
        private readonly IKeyAbstraction _keyAbstraction;
        private readonly string _displayName;
        private ITreeNodeCollection _children = new WpfTreeNodeCollection();

        public IKeyAbstraction KeyAbstraction => _keyAbstraction;

        public override string LocalizedName => _displayName;

        public override ITreeNodeCollection Children
        {
            get => _children;
            set => _children = value;
        }

        public override IHierarchyProvider Parent
        {
            get => _parent;
            set => SetAndNotify(ref _parent, value);
        }

        public ProfileTreeNode(string displayName, Guid treeId, IKeyAbstraction keyAbstraction)
            : base(displayName, treeId)
        {
            _displayName = displayName;
            _keyAbstraction = keyAbstraction;
            // New nodes start checked, so their profiles are collected until someone unchecks
            // them.
            IsChecked = true;
        }

        public virtual void AddNodes(IReadOnlyCollection<ProfileTreeNode> nodes)
        {
            foreach (var child in nodes)
            {
                Children.Add(child);
                // Each child gets this node as its parent after it joins the collection.
                child.Parent = this;
            }
        }

        public static IEnumerable<IProfile> CheckedProfiles(IEnumerable<IHierarchyProvider> nodeList)
        {
            foreach(var node in nodeList)
            {
                // Because the test is != false, an indeterminate (null) node still yields its
                // profile. Nodes that are not profiles are still searched below.
                if (node is ProfileTreeNode ptn && ptn.KeyAbstraction is IProfile profile && node.IsChecked != false)
                    yield return profile;
                
                foreach (var checkedProfile in CheckedProfiles(node.Children))
                    yield return checkedProfile;
            }
        }

        public static bool HasCheckedItems(IEnumerable<IHierarchyProvider> nodes, bool checkedState)
        {
            foreach (var node in nodes)
            {
                // Only leaves are compared, and a null leaf never matches. For example, leaves
                // true and null with checkedState false give false.
                if (node.Nodes.Count == 0 && node.IsChecked != null && node.IsChecked.Value == checkedState)
                    return true;

                if (node.Nodes.Count > 0)
                    if (HasCheckedItems(node.Nodes, checkedState))
                        return true;
            }
            return false;
        }
        
        public static bool IsAllProfilesChecked(IEnumerable<IHierarchyProvider> nodeList)
        {
            var returnValue = true;
            foreach (var node in nodeList)
            {
                // A profile node with a non-null key fails on null or false. Nodes without a key
                // skip this check but are still descended into.
                if (node is ProfileTreeNode ptn && ptn.KeyAbstraction != null && node.IsChecked != true)
                {
                    returnValue = false;
                    break;
                }

                if (node.Nodes.Count > 0)
                {
                    if (IsAllProfilesChecked(node.Nodes))
                        continue;

                    returnValue = false;
                    break;
                }
            }

            // An empty list yields true.
            return returnValue;
        }
    }
}
