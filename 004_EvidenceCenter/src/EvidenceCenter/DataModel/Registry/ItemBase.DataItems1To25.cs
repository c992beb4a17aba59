/*
 * Declares twenty-five string properties on ItemBase, each a plain pass-through to one backing
 * field with no checks or conversion, so null or empty values are stored and returned as given.
 * DataItem1 to DataItem14 can be read from outside but set only within ItemBase, while DataItem15
 * to DataItem25 are fully private. Three of them reuse fields with other names instead of a
 * numbered field.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Registry;

namespace EvidenceCenter.DataModel.Registry
{
    public partial class ItemBase : ArtifactModelBase<ItemBase>
        , IItemBase, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, IDescribedItem
    {
        /// <summary>
        /// The getter and setter touch only dataItem1Value, and assigning it has no effect beyond
        /// replacing that field.
        /// </summary>
        public string DataItem1 {
            get { return dataItem1Value; }
            // The private setter lets ItemBase fill the value while outside callers can only read
            // it.
            private set { dataItem1Value = value; }
        }

        public string DataItem2 {
            get { return dataItem2Value; }
            private set { dataItem2Value = value; }
        }

        /// <summary>
        /// Backed by category rather than a dataItem3Value field, so DataItem3 and category are one
        /// value, and setting either is seen through the other.
        /// </summary>
        public string DataItem3 {
            get { return category; }
            private set { category = value; }
        }


        public string DataItem4 {
            get { return dataItem4Value; }
            private set { dataItem4Value = value; }
        }

        public string DataItem5 {
            get { return dataItem5Value; }
            private set { dataItem5Value = value; }
        }

        public string DataItem6 {
            get { return dataItem6Value; }
            private set { dataItem6Value = value; }
        }

        public string DataItem7 {
            get { return dataItem7Value; }
            private set { dataItem7Value = value; }
        }

        /// <summary>
        /// Backed by created, sharing storage the same way as DataItem3; the value is kept as a
        /// string, so no date parsing or format check happens here.
        /// </summary>
        public string DataItem8 {
            get { return created; }
            private set { created = value; }
        }

        public string DataItem9 {
            get { return dataItem9Value; }
            private set { dataItem9Value = value; }
        }

        public string DataItem10 {
            get { return dataItem10Value; }
            private set { dataItem10Value = value; }
        }

        public string DataItem11 {
            get { return dataItem11Value; }
            private set { dataItem11Value = value; }
        }

        public string DataItem12 {
            get { return dataItem12Value; }
            private set { dataItem12Value = value; }
        }

        public string DataItem13 {
            get { return dataItem13Value; }
            private set { dataItem13Value = value; }
        }

        public string DataItem14 {
            get { return dataItem14Value; }
            private set { dataItem14Value = value; }
        }

        /// <summary>
        /// From here on the whole property is private, so only ItemBase members can read or write
        /// DataItem15 through DataItem25.
        /// </summary>
        private string DataItem15 {
            get { return dataItem15Value; }
            set { dataItem15Value = value; }
        }

        private string DataItem16 {
            get { return dataItem16Value; }
            set { dataItem16Value = value; }
        }

        private string DataItem17 {
            get { return dataItem17Value; }
            set { dataItem17Value = value; }
        }

        private string DataItem18 {
            get { return dataItem18Value; }
            set { dataItem18Value = value; }
        }

        private string DataItem19 {
            get { return dataItem19Value; }
            set { dataItem19Value = value; }
        }

        private string DataItem20 {
            get { return dataItem20Value; }
            set { dataItem20Value = value; }
        }

        private string DataItem21 {
            get { return dataItem21Value; }
            set { dataItem21Value = value; }
        }

        private string DataItem22 {
            get { return dataItem22Value; }
            set { dataItem22Value = value; }
        }

        private string DataItem23 {
            get { return dataItem23Value; }
            set { dataItem23Value = value; }
        }

        private string DataItem24 {
            get { return dataItem24Value; }
            set { dataItem24Value = value; }
        }

        /// <summary>
        /// Reads and writes code, shared storage like DataItem3 and DataItem8, so changing
        /// DataItem25 changes code as well.
        /// </summary>
        private string DataItem25 {
            get { return code; }
            set { code = value; }
        }
    }
}
