/*
 * Abstract base that gives profile tree nodes a byte size, so parents can total their children
 * without telling leaves from parents.
 */
using System;
using EvidenceCenter.Ui.WPF.ViewModel.UserControls.Export;

namespace Triage.Base.Ui.Model.Export
{
    public abstract class ProfileTreeNodeWithSize : ProfileTreeNode
    {
        public abstract long SizeInBytes { get; }

        protected ProfileTreeNodeWithSize(string displayName, Guid treeId, IKeyAbstraction keyAbstraction)
            : base(displayName, treeId, keyAbstraction)
        {
        }
    }
}
