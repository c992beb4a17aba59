/*
 * Provides numbered private accessors for nullable bool and DateTime values. Each getter returns
 * its backing field and each setter stores the given value unchanged, with no checks or side
 * effects. So reading or writing through BoolItemN or DateTimeItemN is the same as using the field
 * directly. Most slots map to a field carrying the same number, but two date slots map to named
 * fields.
 */
using System;
using EvidenceCenter.Base.Registry;

namespace EvidenceCenter.DataModel.Registry
{
    public partial class ItemBase: ArtifactModelBase<ItemBase>,IItemBase, EvidenceCenter.Base.IProfileItemKeyAbstraction, IOrderedItem, EvidenceCenter.Base.IArtifactRecord2, IRebuildable, IKeyAbstraction, IDescribedItem
    {
        /// <summary>
        /// Null passes through both ways, so a bool slot holds three states: null, false and true.
        /// Code reading these slots must handle null separately from false.
        /// </summary>
        private bool? BoolItem6 { get { return boolItem6Value; } set { boolItem6Value = value; } }
        private bool? BoolItem7 { get { return boolItem7Value; } set { boolItem7Value = value; } }
        private bool? BoolItem8 { get { return boolItem8Value; } set { boolItem8Value = value; } }
        private bool? BoolItem9 { get { return boolItem9Value; } set { boolItem9Value = value; } }
        private bool? BoolItem10 { get { return boolItem10Value; } set { boolItem10Value = value; } }
        private bool? BoolItem11 { get { return boolItem11Value; } set { boolItem11Value = value; } }
        private bool? BoolItem12 { get { return boolItem12Value; } set { boolItem12Value = value; } }
        private bool? BoolItem13 { get { return boolItem13Value; } set { boolItem13Value = value; } }
        private bool? BoolItem14 { get { return boolItem14Value; } set { boolItem14Value = value; } }

        /// <summary>
        /// Slots 1 to 9, 11, 12, 14 and 15 follow the pattern DateTimeItemN to timeValueNValue, so
        /// DateTimeItem3 reads and writes timeValue3Value.
        /// </summary>
        private DateTime? DateTimeItem1 { get { return timeValue1Value; } set { timeValue1Value = value; } }
        private DateTime? DateTimeItem2 { get { return timeValue2Value; } set { timeValue2Value = value; } }
        private DateTime? DateTimeItem3 { get { return timeValue3Value; } set { timeValue3Value = value; } }
        private DateTime? DateTimeItem4 { get { return timeValue4Value; } set { timeValue4Value = value; } }
        private DateTime? DateTimeItem5 { get { return timeValue5Value; } set { timeValue5Value = value; } }
        private DateTime? DateTimeItem6 { get { return timeValue6Value; } set { timeValue6Value = value; } }
        private DateTime? DateTimeItem7 { get { return timeValue7Value; } set { timeValue7Value = value; } }
        private DateTime? DateTimeItem8 { get { return timeValue8Value; } set { timeValue8Value = value; } }
        private DateTime? DateTimeItem9 { get { return timeValue9Value; } set { timeValue9Value = value; } }
        /// <summary>
        /// Slot 10 uses recordedTime instead of a numbered field. A write to DateTimeItem10 is
        /// therefore the same value later read from recordedTime, and the reverse also holds.
        /// </summary>
        private DateTime? DateTimeItem10 { get { return recordedTime; } set { recordedTime = value; } }
        private DateTime? DateTimeItem11 { get { return timeValue11Value; } set { timeValue11Value = value; } }
        private DateTime? DateTimeItem12 { get { return timeValue12Value; } set { timeValue12Value = value; } }
        /// <summary>
        /// Slot 13 likewise shares firstSeenTime, so changing either one changes the other.
        /// </summary>
        private DateTime? DateTimeItem13 { get { return firstSeenTime; } set { firstSeenTime = value; } }
        private DateTime? DateTimeItem14 { get { return timeValue14Value; } set { timeValue14Value = value; } }
        private DateTime? DateTimeItem15 { get { return timeValue15Value; } set { timeValue15Value = value; } }
    }
}
