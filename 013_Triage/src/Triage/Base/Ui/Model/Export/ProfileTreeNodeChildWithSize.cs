/*
 * Leaf node of the export tree whose size is fixed when it is built, so a parent summing its
 * children reads this stored value.
 */
using System;
using EvidenceCenter.Ui.WPF.ViewModel.UserControls.Export;

namespace Triage.Base.Ui.Model.Export
{
    public sealed class ProfileTreeNodeChildWithSize : ProfileTreeNodeWithSize
    {
        private readonly long _sizeInBytes;

        public override long SizeInBytes => _sizeInBytes;

        public ProfileTreeNodeChildWithSize(
            string displayName, Guid treeId, IKeyAbstraction keyAbstraction, long sizeInBytes, bool isVisible = true)
            : base(displayName, treeId, keyAbstraction)
        {
            _sizeInBytes = sizeInBytes;

            // Nodes are visible unless the caller passes false.
            IsVisible = isVisible;
        }
    }
}
