/*
 * Exposes ten nullable DateTime slots (16 to 25) and seven long slots of the item as private
 * properties over backing fields, and builds two parallel sequences for writing an item into its
 * Sqlite table: the item's current values and the matching column names. The two sequences are
 * paired only by position, so entry i of the values goes into the column named by entry i of the
 * names. Each holds 213 entries: 167 data items, 14 bool slots, 25 date-time slots and 7 long
 * slots, in that order. The values are read on every get, so a caller receives a snapshot of the
 * item at that moment, while the names are static and need no instance. Adding, removing or
 * reordering a slot means editing both arrays in step.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using EvidenceCenter.Base;
using MapDataItemNumberToPropertyName = System.Collections.Generic.Dictionary<int, string>;
using MapPropertyNameToDataItemNumber = System.Collections.Generic.Dictionary<string, int>;

namespace EvidenceCenter.DataModel.Registry
{
    public partial class ItemBase : ArtifactModelBase<ItemBase>, EvidenceCenter.Base.Registry.IItemBase, EvidenceCenter.Base.IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, IDescribedItem
    {
        #region Meta properties

        /// <summary>
        /// Pass-through to dateTimeValue16 with no conversion, so a null stored here appears as a
        /// null entry in SqliteMetaPropertyValues at zero-based index 196.
        /// </summary>
        private DateTime? DateTimeItem16
        {
            get { return dateTimeValue16; }
            // Stores the value exactly as given, including its DateTimeKind, with no range or kind
            // check, so any normalisation must happen before assignment.
            set { dateTimeValue16 = value; }
        }

        /// <summary>
        /// Same pass-through pattern as slot 16, over dateTimeValue17. It sits at index 197 in both
        /// arrays and is paired with TimeValue17Key.
        /// </summary>
        private DateTime? DateTimeItem17
        {
            get { return dateTimeValue17; }
            set { dateTimeValue17 = value; }
        }

        /// <summary>
        /// Wraps dateTimeValue18. Being private, it is reached from outside only through code in
        /// this partial class, such as the value array below.
        /// </summary>
        private DateTime? DateTimeItem18
        {
            get { return dateTimeValue18; }
            set { dateTimeValue18 = value; }
        }

        /// <summary>
        /// Wraps dateTimeValue19, which is paired by position with TimeValue19Key in the names
        /// array.
        /// </summary>
        private DateTime? DateTimeItem19
        {
            get { return dateTimeValue19; }
            set { dateTimeValue19 = value; }
        }

        /// <summary>
        /// Wraps dateTimeValue20. Nullability is kept end to end, so an unset date is not turned
        /// into DateTime.MinValue by this property.
        /// </summary>
        private DateTime? DateTimeItem20
        {
            get { return dateTimeValue20; }
            set { dateTimeValue20 = value; }
        }

        /// <summary>
        /// Wraps dateTimeValue21 with no side effects. Reading it twice between writes gives the
        /// same value.
        /// </summary>
        private DateTime? DateTimeItem21
        {
            get { return dateTimeValue21; }
            set { dateTimeValue21 = value; }
        }

        /// <summary>
        /// Wraps dateTimeValue22, which sits at zero-based index 202 in both arrays.
        /// </summary>
        private DateTime? DateTimeItem22
        {
            get { return dateTimeValue22; }
            set { dateTimeValue22 = value; }
        }

        /// <summary>
        /// Wraps dateTimeValue23. Like the other date slots, the getter does no formatting, so the
        /// value array carries a DateTime? rather than text.
        /// </summary>
        private DateTime? DateTimeItem23
        {
            get { return dateTimeValue23; }
            set { dateTimeValue23 = value; }
        }

        /// <summary>
        /// Wraps dateTimeValue24. It is the second-to-last date slot, just before DateTimeItem25
        /// and the long slots.
        /// </summary>
        private DateTime? DateTimeItem24
        {
            get { return dateTimeValue24; }
            set { dateTimeValue24 = value; }
        }

        /// <summary>
        /// Last date slot, over dateTimeValue25, at index 205. The long slots start right after it
        /// at index 206.
        /// </summary>
        private DateTime? DateTimeItem25
        {
            get { return dateTimeValue25; }
            set { dateTimeValue25 = value; }
        }

        /// <summary>
        /// The property type is long rather than long?, so this slot can never put null into the
        /// value array, and an absent value cannot be told apart from zero here.
        /// </summary>
        private long LongItem1
        {
            get { return longValue1; }
            // Assigns without bounds checks. Any long, including negatives and long.MinValue, is
            // kept as is.
            set { longValue1 = value; }
        }

        /// <summary>
        /// Second long slot, over longValue2, at index 207 and paired with LongValue2Key.
        /// </summary>
        private long LongItem2
        {
            get { return longValue2; }
            set { longValue2 = value; }
        }

        /// <summary>
        /// Wraps longValue3. When the value array is built, the long is boxed into an object like
        /// every other entry.
        /// </summary>
        private long LongItem3
        {
            get { return longValue3; }
            set { longValue3 = value; }
        }

        /// <summary>
        /// Wraps longValue4, which sits at index 209 in both arrays.
        /// </summary>
        private long LongItem4
        {
            get { return longValue4; }
            set { longValue4 = value; }
        }

        /// <summary>
        /// Wraps longValue5. No derived value is computed, so the stored number goes to the table
        /// unchanged.
        /// </summary>
        private long LongItem5
        {
            get { return longValue5; }
            set { longValue5 = value; }
        }

        /// <summary>
        /// Wraps longValue6, which is paired with LongValue6Key at index 211.
        /// </summary>
        private long LongItem6
        {
            get { return longValue6; }
            set { longValue6 = value; }
        }

        /// <summary>
        /// Last long slot, over longValue7, and the last entry (index 212) of both arrays. Any new
        /// slot appended after it must be appended to the names array too.
        /// </summary>
        private long LongItem7
        {
            get { return longValue7; }
            set { longValue7 = value; }
        }

        /// <summary>
        /// Returns an array of the property values to be inserted into the Sqlite Table for this Artifact Type.
        /// The order of the properties returned in the array must be the same as the order of columns in the Table
        /// </summary>
        private IEnumerable<object> SqliteMetaPropertyValues
        {
            // Builds a fresh array on each call instead of caching one, so the values always
            // reflect the item's state at the time of the read.
            get
            {
                // Order is data items 1 to 167, then bools 1 to 14, then dates 1 to 25, then longs
                // 1 to 7. As a worked example, DateTimeItem16 lands at 167 + 14 + 15 = 196, and
                // the names array holds TimeValue16Key at that same index. Moving any entry here
                // without moving its name shifts every later column by one.
                return new object[] { DataItem1, DataItem2, DataItem3, DataItem4, DataItem5, DataItem6, DataItem7, DataItem8, DataItem9, DataItem10,
                                      DataItem11, DataItem12, DataItem13, DataItem14, DataItem15, DataItem16, DataItem17, DataItem18, DataItem19, DataItem20,
                                      DataItem21, DataItem22, DataItem23, DataItem24, DataItem25, DataItem26, DataItem27, DataItem28, DataItem29, DataItem30,
                                      DataItem31, DataItem32, DataItem33, DataItem34, DataItem35, DataItem36, DataItem37, DataItem38, DataItem39, DataItem40,
                                      DataItem41, DataItem42, DataItem43, DataItem44, DataItem45, DataItem46, DataItem47, DataItem48, DataItem49, DataItem50,
                                      DataItem51, DataItem52, DataItem53, DataItem54, DataItem55, DataItem56, DataItem57, DataItem58, DataItem59, DataItem60,
                                      DataItem61, DataItem62, DataItem63, DataItem64, DataItem65, DataItem66, DataItem67, DataItem68, DataItem69, DataItem70,
                                      DataItem71, DataItem72, DataItem73, DataItem74, DataItem75, DataItem76, DataItem77, DataItem78, DataItem79, DataItem80,
                                      DataItem81, DataItem82, DataItem83, DataItem84, DataItem85, DataItem86, DataItem87, DataItem88, DataItem89, DataItem90,
                                      DataItem91, DataItem92, DataItem93, DataItem94, DataItem95, DataItem96, DataItem97, DataItem98, DataItem99, DataItem100,
                                      DataItem101, DataItem102, DataItem103, DataItem104, DataItem105, DataItem106, DataItem107, DataItem108, DataItem109, DataItem110,
                                      DataItem111, DataItem112, DataItem113, DataItem114, DataItem115, DataItem116, DataItem117, DataItem118, DataItem119, DataItem120,
                                      DataItem121, DataItem122, DataItem123, DataItem124, DataItem125, DataItem126, DataItem127, DataItem128, DataItem129, DataItem130,
                                      DataItem131, DataItem132, DataItem133, DataItem134, DataItem135, DataItem136, DataItem137, DataItem138, DataItem139, DataItem140,
                                      DataItem141, DataItem142, DataItem143, DataItem144, DataItem145, DataItem146, DataItem147, DataItem148, DataItem149, DataItem150,
                                      DataItem151, DataItem152, DataItem153, DataItem154, DataItem155, DataItem156, DataItem157, DataItem158, DataItem159, DataItem160,
                                      DataItem161, DataItem162, DataItem163, DataItem164, DataItem165, DataItem166, DataItem167, BoolItem1, BoolItem2, BoolItem3,
                                      BoolItem4, BoolItem5, BoolItem6, BoolItem7, BoolItem8, BoolItem9, BoolItem10, BoolItem11,
                                      BoolItem12, BoolItem13, BoolItem14, DateTimeItem1, DateTimeItem2, DateTimeItem3, DateTimeItem4, DateTimeItem5,
                                      DateTimeItem6, DateTimeItem7, DateTimeItem8, DateTimeItem9, DateTimeItem10, DateTimeItem11, DateTimeItem12, DateTimeItem13,
                                      DateTimeItem14, DateTimeItem15, DateTimeItem16, DateTimeItem17, DateTimeItem18,
                                      DateTimeItem19, DateTimeItem20, DateTimeItem21, DateTimeItem22, DateTimeItem23, DateTimeItem24, DateTimeItem25, LongItem1,
                                      LongItem2, LongItem3, LongItem4, LongItem5, LongItem6, LongItem7 };
            }
        }

        /// <summary>
        /// Returns an array of the field names for the properties that need to be inserted into the Sqlite Table for this Artifact Type.
        /// This must be in the same order as the array of property values
        /// This is a static set.
        /// </summary>
        private static IEnumerable<string> SqliteMetaPropertyFields
        {
            // Static and independent of any instance. It returns a new array on each call, so
            // callers that change the result do not affect later calls.
            get
            {
                // The first 110 names are string literals and the rest come from key constants on
                // ItemBase, so those constants must hold the column names in the positions that
                // match the values. The pairing is by index, not by name: date slots pair
                // DateTimeItemN with TimeValueNKey, and long slots pair LongItemN with
                // LongValueNKey.
                return new string[] { "DataItem1", "DataItem2", "DataItem3", "DataItem4",
                                      "DataItem5", "DataItem6", "DataItem7", "DataItem8",
                                      "DataItem9", "DataItem10", "DataItem11", "DataItem12",
                                      "DataItem13", "DataItem14", "DataItem15", "DataItem16",
                                      "DataItem17", "DataItem18", "DataItem19", "DataItem20",
                                      "DataItem21", "DataItem22", "DataItem23", "DataItem24",
                                      "DataItem25", "DataItem26", "DataItem27", "DataItem28",
                                      "DataItem29", "DataItem30", "DataItem31", "DataItem32",
                                      "DataItem33", "DataItem34", "DataItem35", "DataItem36",
                                      "DataItem37", "DataItem38", "DataItem39", "DataItem40",
                                      "DataItem41", "DataItem42", "DataItem43", "DataItem44",
                                      "DataItem45", "DataItem46", "DataItem47", "DataItem48",
                                      "DataItem49", "DataItem50", "DataItem51", "DataItem52",
                                      "DataItem53", "DataItem54", "DataItem55", "DataItem56",
                                      "DataItem57", "DataItem58", "DataItem59", "DataItem60",
                                      "DataItem61", "DataItem62", "DataItem63", "DataItem64",
                                      "DataItem65", "DataItem66", "DataItem67", "DataItem68",
                                      "DataItem69", "DataItem70", "DataItem71", "DataItem72",
                                      "DataItem73", "DataItem74", "DataItem75", "DataItem76",
                                      "DataItem77", "DataItem78", "DataItem79", "DataItem80",
                                      "DataItem81", "DataItem82", "DataItem83", "DataItem84",
                                      "DataItem85", "DataItem86", "DataItem87", "DataItem88",
                                      "DataItem89", "DataItem90", "DataItem91", "DataItem92",
                                      "DataItem93", "DataItem94", "DataItem95", "DataItem96",
                                      "DataItem97", "DataItem98", "DataItem99", "DataItem100",
                                      "DataItem101", "DataItem102", "DataItem103", "DataItem104",
                                      "DataItem105", "DataItem106", "DataItem107", "DataItem108",
                                      "DataItem109", "DataItem110", ItemBase.DataItem111Key, ItemBase.DataItem112Key,
                                      ItemBase.DataItem113Key, ItemBase.DataItem114Key, ItemBase.DataItem115Key, ItemBase.DataItem116Key,
                                      ItemBase.DataItem117Key, ItemBase.DataItem118Key, ItemBase.DataItem119Key, ItemBase.DataItem120Key,
                                      ItemBase.DataItem121Key, ItemBase.DataItem122Key, ItemBase.DataItem123Key, ItemBase.DataItem124Key,
                                      ItemBase.DataItem125Key, ItemBase.DataItem126Key, ItemBase.DataItem127Key, ItemBase.DataItem128Key,
                                      ItemBase.DataItem129Key, ItemBase.DataItem130Key, ItemBase.DataItem131Key, ItemBase.DataItem132Key,
                                      ItemBase.DataItem133Key, ItemBase.DataItem134Key, ItemBase.DataItem135Key, ItemBase.DataItem136Key,
                                      ItemBase.DataItem137Key, ItemBase.DataItem138Key, ItemBase.DataItem139Key, ItemBase.DataItem140Key,
                                      ItemBase.DataItem141Key, ItemBase.DataItem142Key, ItemBase.DataItem143Key, ItemBase.DataItem144Key,
                                      ItemBase.DataItem145Key, ItemBase.DataItem146Key, ItemBase.DataItem147Key, ItemBase.DataItem148Key,
                                      ItemBase.DataItem149Key, ItemBase.DataItem150Key, ItemBase.DataItem151Key, ItemBase.DataItem152Key,
                                      ItemBase.DataItem153Key, ItemBase.DataItem154Key, ItemBase.DataItem155Key, ItemBase.DataItem156Key,
                                      ItemBase.DataItem157Key, ItemBase.DataItem158Key, ItemBase.DataItem159Key, ItemBase.DataItem160Key,
                                      ItemBase.DataItem161Key, ItemBase.DataItem162Key, ItemBase.DataItem163Key, ItemBase.DataItem164Key,
                                      ItemBase.DataItem165Key, ItemBase.DataItem166Key, ItemBase.DataItem167Key, ItemBase.BoolItem1Key,
                                      ItemBase.BoolItem2Key, ItemBase.BoolItem3Key, ItemBase.BoolItem4Key,
                                      ItemBase.BoolItem5Key, ItemBase.BoolItem6Key, ItemBase.BoolItem7Key, ItemBase.BoolItem8Key,
                                      ItemBase.BoolItem9Key, ItemBase.BoolItem10Key, ItemBase.BoolItem11Key,
                                      ItemBase.BoolItem12Key, ItemBase.BoolItem13Key, ItemBase.BoolItem14Key,
                                      ItemBase.TimeValue1Key, ItemBase.TimeValue2Key, ItemBase.TimeValue3Key,
                                      ItemBase.TimeValue4Key, ItemBase.TimeValue5Key, ItemBase.TimeValue6Key, ItemBase.TimeValue7Key,
                                      ItemBase.TimeValue8Key, ItemBase.TimeValue9Key, ItemBase.TimeValue10Key,
                                      ItemBase.TimeValue11Key, ItemBase.TimeValue12Key, ItemBase.TimeValue13Key,
                                      ItemBase.TimeValue14Key, ItemBase.TimeValue15Key, ItemBase.TimeValue16Key,
                                      ItemBase.TimeValue17Key, ItemBase.TimeValue18Key, ItemBase.TimeValue19Key,
                                      ItemBase.TimeValue20Key, ItemBase.TimeValue21Key, ItemBase.TimeValue22Key,
                                      ItemBase.TimeValue23Key, ItemBase.TimeValue24Key, ItemBase.TimeValue25Key, ItemBase.LongValue1Key,
                                      ItemBase.LongValue2Key, ItemBase.LongValue3Key, ItemBase.LongValue4Key,
                                      ItemBase.LongValue5Key, ItemBase.LongValue6Key, ItemBase.LongValue7Key };
            }
        }

        #endregion
    }
}
