 /*
  * Event arguments carrying a tree view model, stored once in the constructor and exposed through
  * the read-only Tree property.
  */
 using System;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    public class TreeSelectedEventArgs : EventArgs
    {
        public IBaseTreeViewModel Tree => treeViewModel;

        private readonly IBaseTreeViewModel treeViewModel;

        public TreeSelectedEventArgs(IBaseTreeViewModel tree)
        {
            treeViewModel = tree;
        }
    }
}
