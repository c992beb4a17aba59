/*
 * Event arguments that carry a single tree update to apply to the case tree.
 */
using System;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree
{
    public class CaseTreeUpdateArgs : EventArgs
    {
        public TreeUpdateInfo TreeUpdate;
    }
}
