/*
 * Event arguments for a case tree UI state request: the state type, the tree roots, a node
 * factory, and the options to store, all as public fields.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Forms.Controls.TreeViewImpl;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    public class CaseTreeGetUiStateArgs : EventArgs
    {
        public CaseTreeUiStateType StateType;
        public IEnumerable<IHierarchyProvider> TreeRoots;
        public ITreeViewFactory NodeFactory;
        public CaseTreeOptions OptionsToStore;
    }
}
