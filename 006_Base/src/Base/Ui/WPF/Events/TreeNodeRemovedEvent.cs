/*
 * Message wrapper holding TreeNodeRemovedEventArgs, set once by the constructor and exposed only
 * through the read-only Args property; null is stored as given.
 */
using Base.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree;

namespace Base.Ui.WPF.Events
{
    
    public class TreeNodeRemovedEvent
    {
        private readonly TreeNodeRemovedEventArgs args;

        public TreeNodeRemovedEventArgs Args { get => args; }

        public TreeNodeRemovedEvent(TreeNodeRemovedEventArgs args)
        {
            this.args = args;
        }
    }
}
