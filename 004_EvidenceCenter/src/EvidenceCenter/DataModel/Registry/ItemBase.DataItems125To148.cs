/*
 * Gives ItemBase twenty-four private nullable string properties, DataItem125 through DataItem148,
 * each a plain pass-through to a single backing member. No accessor validates, trims or converts,
 * so null and empty strings are stored and returned unchanged. A read returns whatever was last
 * written, either through the property or directly to its backing member.
 */
namespace EvidenceCenter.DataModel.Registry
{
    using EvidenceCenter.Base.Registry;

    public partial class ItemBase : EvidenceCenter.DataModel.ArtifactModelBase<ItemBase>, IItemBase, EvidenceCenter.Base.IProfileItemKeyAbstraction, IOrderedItem, EvidenceCenter.Base.IArtifactRecord2, IRebuildable, IKeyAbstraction, IDescribedItem
    {
        #region Keys

        private string? DataItem125 { get => dataItem125Value; set => dataItem125Value = value; }

        private string? DataItem126 { get => dataItem126Value; set => dataItem126Value = value; }

        /// <summary>
        /// This one breaks the dataItemNNNValue pattern and is backed by authorValue, so a write
        /// here also changes what any code reading authorValue sees, and the reverse.
        /// </summary>
        private string? DataItem127 { get => authorValue; set => authorValue = value; }

        private string? DataItem128 { get => dataItem128Value; set => dataItem128Value = value; }

        private string? DataItem129 { get => dataItem129Value; set => dataItem129Value = value; }

        private string? DataItem130 { get => dataItem130Value; set => dataItem130Value = value; }

        private string? DataItem131 { get => dataItem131Value; set => dataItem131Value = value; }

        private string? DataItem132 { get => dataItem132Value; set => dataItem132Value = value; }

        /// <summary>
        /// Backed by DateDefaults rather than a numbered field, so assigning here replaces that
        /// member's value.
        /// </summary>
        private string? DataItem133 { get => DateDefaults; set => DateDefaults = value; }

        /// <summary>
        /// Shares storage with categoryValue2.
        /// </summary>
        private string? DataItem134 { get => categoryValue2; set => categoryValue2 = value; }

        private string? DataItem135 { get => dataItem135Value; set => dataItem135Value = value; }

        private string? DataItem136 { get => dataItem136Value; set => dataItem136Value = value; }

        private string? DataItem137 { get => dataItem137Value; set => dataItem137Value = value; }

        /// <summary>
        /// Shares storage with contentValue.
        /// </summary>
        private string? DataItem138 { get => contentValue; set => contentValue = value; }

        private string? DataItem139 { get => dataItem139Value; set => dataItem139Value = value; }

        private string? DataItem140 { get => dataItem140Value; set => dataItem140Value = value; }

        private string? DataItem141 { get => dataItem141Value; set => dataItem141Value = value; }

        private string? DataItem142 { get => dataItem142Value; set => dataItem142Value = value; }

        private string? DataItem143 { get => dataItem143Value; set => dataItem143Value = value; }

        /// <summary>
        /// Shares storage with commentValue.
        /// </summary>
        private string? DataItem144 { get => commentValue; set => commentValue = value; }

        private string? DataItem145 { get => dataItem145Value; set => dataItem145Value = value; }

        private string? DataItem146 { get => dataItem146Value; set => dataItem146Value = value; }

        private string? DataItem147 { get => dataItem147Value; set => dataItem147Value = value; }

        /// <summary>
        /// Shares storage with colorValue.
        /// </summary>
        private string? DataItem148 { get => colorValue; set => colorValue = value; }

        #endregion
    }
}
