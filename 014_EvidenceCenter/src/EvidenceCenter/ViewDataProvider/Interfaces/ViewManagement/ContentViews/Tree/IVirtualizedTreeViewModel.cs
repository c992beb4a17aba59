/*
 * Exposes one event, raised with TreeNodeSelectedEventArgs, through which subscribers follow
 * selection changes in a tree.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    using System;
    using global::Base.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree;

    public interface IVirtualizedTreeViewModel
    {
        event EventHandler<TreeNodeSelectedEventArgs> SelectionChanged;
    }
}
