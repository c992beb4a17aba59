/*
 * Message wrapper holding TreeNodeSelectedEventArgs, set once by the constructor and exposed only
 * through the read-only Args property; null is stored as given.
 */
using Base.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree;

namespace Base.Ui.WPF.Events
{
    
    public class TreeNodeSelectedEvent
    {
        private readonly TreeNodeSelectedEventArgs args;

        public TreeNodeSelectedEventArgs Args { get => args; }

        public TreeNodeSelectedEvent(TreeNodeSelectedEventArgs args)
        {
            this.args = args;
        }
    }
}
