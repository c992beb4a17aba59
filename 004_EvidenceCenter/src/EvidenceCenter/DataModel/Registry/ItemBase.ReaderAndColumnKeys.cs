/*
 * Fills a registry artifact's typed properties from one row of a data reader, and works out which
 * stored value or column name stands for a given artifact kind or registry column. LoadFromReader
 * copies 167 strings, 14 nullable booleans, 25 date-times and 7 longs by column name, so the row
 * must carry columns under exactly those names. GetColumnText works on an instance: it picks one
 * RegistryColumnId for each ArtifactKind and reads that value through the class's own accessors
 * rather than from a reader. GetColumnKeyName is static and needs no instance; it turns a
 * RegistryColumnId into a column key name, sending most ids through the main database's query
 * formatter.
 */
using System;
using System.Data;
using EvidenceCenter.Base;

namespace EvidenceCenter.DataModel.Registry
{
    /// <summary>
    /// Provides basic properties and methods for registry artifacts.
    /// </summary>
    public partial class ItemBase : ArtifactModelBase<ItemBase>, EvidenceCenter.Base.Registry.IItemBase, EvidenceCenter.Base.IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, IDescribedItem
    {
        /// <summary>
        /// Copies every persisted field of the item from the reader's current row, so the reader
        /// must already be positioned on a row (for an IDataReader, after Read has returned true).
        /// Each property is assigned from the column of the matching name through a typed
        /// DataReaderExtensions2 helper, one helper per property group. The assignments do not
        /// depend on each other, so their order carries no meaning, but each property appears
        /// exactly once. A property that is added to the item but not read here keeps whatever
        /// value it had before the call.
        /// </summary>
        private void LoadFromReader(IDataReader reader)
        {
            // DataItem1 through DataItem110 name their columns with literal strings equal to the
            // property name, so DataItem7, for example, is read from the column "DataItem7".
            // Renaming one of these columns in the store means editing its literal here.
            DataItem1 = DataReaderExtensions2.GetString(reader, "DataItem1");
            DataItem2 = DataReaderExtensions2.GetString(reader, "DataItem2");
            DataItem3 = DataReaderExtensions2.GetString(reader, "DataItem3");
            DataItem4 = DataReaderExtensions2.GetString(reader, "DataItem4");
            DataItem5 = DataReaderExtensions2.GetString(reader, "DataItem5");
            DataItem6 = DataReaderExtensions2.GetString(reader, "DataItem6");
            DataItem7 = DataReaderExtensions2.GetString(reader, "DataItem7");
            DataItem8 = DataReaderExtensions2.GetString(reader, "DataItem8");
            DataItem9 = DataReaderExtensions2.GetString(reader, "DataItem9");
            DataItem10 = DataReaderExtensions2.GetString(reader, "DataItem10");
            DataItem11 = DataReaderExtensions2.GetString(reader, "DataItem11");
            DataItem12 = DataReaderExtensions2.GetString(reader, "DataItem12");
            DataItem13 = DataReaderExtensions2.GetString(reader, "DataItem13");
            DataItem14 = DataReaderExtensions2.GetString(reader, "DataItem14");
            DataItem15 = DataReaderExtensions2.GetString(reader, "DataItem15");
            DataItem16 = DataReaderExtensions2.GetString(reader, "DataItem16");
            DataItem17 = DataReaderExtensions2.GetString(reader, "DataItem17");
            DataItem18 = DataReaderExtensions2.GetString(reader, "DataItem18");
            DataItem19 = DataReaderExtensions2.GetString(reader, "DataItem19");
            DataItem20 = DataReaderExtensions2.GetString(reader, "DataItem20");
            DataItem21 = DataReaderExtensions2.GetString(reader, "DataItem21");
            DataItem22 = DataReaderExtensions2.GetString(reader, "DataItem22");
            DataItem23 = DataReaderExtensions2.GetString(reader, "DataItem23");
            DataItem24 = DataReaderExtensions2.GetString(reader, "DataItem24");
            DataItem25 = DataReaderExtensions2.GetString(reader, "DataItem25");
            DataItem26 = DataReaderExtensions2.GetString(reader, "DataItem26");
            DataItem27 = DataReaderExtensions2.GetString(reader, "DataItem27");
            DataItem28 = DataReaderExtensions2.GetString(reader, "DataItem28");
            DataItem29 = DataReaderExtensions2.GetString(reader, "DataItem29");
            DataItem30 = DataReaderExtensions2.GetString(reader, "DataItem30");
            DataItem31 = DataReaderExtensions2.GetString(reader, "DataItem31");
            DataItem32 = DataReaderExtensions2.GetString(reader, "DataItem32");
            DataItem33 = DataReaderExtensions2.GetString(reader, "DataItem33");
            DataItem34 = DataReaderExtensions2.GetString(reader, "DataItem34");
            DataItem35 = DataReaderExtensions2.GetString(reader, "DataItem35");
            DataItem36 = DataReaderExtensions2.GetString(reader, "DataItem36");
            DataItem37 = DataReaderExtensions2.GetString(reader, "DataItem37");
            DataItem38 = DataReaderExtensions2.GetString(reader, "DataItem38");
            DataItem39 = DataReaderExtensions2.GetString(reader, "DataItem39");
            DataItem40 = DataReaderExtensions2.GetString(reader, "DataItem40");
            DataItem41 = DataReaderExtensions2.GetString(reader, "DataItem41");
            DataItem42 = DataReaderExtensions2.GetString(reader, "DataItem42");
            DataItem43 = DataReaderExtensions2.GetString(reader, "DataItem43");
            DataItem44 = DataReaderExtensions2.GetString(reader, "DataItem44");
            DataItem45 = DataReaderExtensions2.GetString(reader, "DataItem45");
            DataItem46 = DataReaderExtensions2.GetString(reader, "DataItem46");
            DataItem47 = DataReaderExtensions2.GetString(reader, "DataItem47");
            DataItem48 = DataReaderExtensions2.GetString(reader, "DataItem48");
            DataItem49 = DataReaderExtensions2.GetString(reader, "DataItem49");
            DataItem50 = DataReaderExtensions2.GetString(reader, "DataItem50");
            DataItem51 = DataReaderExtensions2.GetString(reader, "DataItem51");
            DataItem52 = DataReaderExtensions2.GetString(reader, "DataItem52");
            DataItem53 = DataReaderExtensions2.GetString(reader, "DataItem53");
            DataItem54 = DataReaderExtensions2.GetString(reader, "DataItem54");
            DataItem55 = DataReaderExtensions2.GetString(reader, "DataItem55");
            DataItem56 = DataReaderExtensions2.GetString(reader, "DataItem56");
            DataItem57 = DataReaderExtensions2.GetString(reader, "DataItem57");
            DataItem58 = DataReaderExtensions2.GetString(reader, "DataItem58");
            DataItem59 = DataReaderExtensions2.GetString(reader, "DataItem59");
            DataItem60 = DataReaderExtensions2.GetString(reader, "DataItem60");
            DataItem61 = DataReaderExtensions2.GetString(reader, "DataItem61");
            DataItem62 = DataReaderExtensions2.GetString(reader, "DataItem62");
            DataItem63 = DataReaderExtensions2.GetString(reader, "DataItem63");
            DataItem64 = DataReaderExtensions2.GetString(reader, "DataItem64");
            DataItem65 = DataReaderExtensions2.GetString(reader, "DataItem65");
            DataItem66 = DataReaderExtensions2.GetString(reader, "DataItem66");
            DataItem67 = DataReaderExtensions2.GetString(reader, "DataItem67");
            DataItem68 = DataReaderExtensions2.GetString(reader, "DataItem68");
            DataItem69 = DataReaderExtensions2.GetString(reader, "DataItem69");
            DataItem70 = DataReaderExtensions2.GetString(reader, "DataItem70");
            DataItem71 = DataReaderExtensions2.GetString(reader, "DataItem71");
            DataItem72 = DataReaderExtensions2.GetString(reader, "DataItem72");
            DataItem73 = DataReaderExtensions2.GetString(reader, "DataItem73");
            DataItem74 = DataReaderExtensions2.GetString(reader, "DataItem74");
            DataItem75 = DataReaderExtensions2.GetString(reader, "DataItem75");
            DataItem76 = DataReaderExtensions2.GetString(reader, "DataItem76");
            DataItem77 = DataReaderExtensions2.GetString(reader, "DataItem77");
            DataItem78 = DataReaderExtensions2.GetString(reader, "DataItem78");
            DataItem79 = DataReaderExtensions2.GetString(reader, "DataItem79");
            DataItem80 = DataReaderExtensions2.GetString(reader, "DataItem80");
            DataItem81 = DataReaderExtensions2.GetString(reader, "DataItem81");
            DataItem82 = DataReaderExtensions2.GetString(reader, "DataItem82");
            DataItem83 = DataReaderExtensions2.GetString(reader, "DataItem83");
            DataItem84 = DataReaderExtensions2.GetString(reader, "DataItem84");
            DataItem85 = DataReaderExtensions2.GetString(reader, "DataItem85");
            DataItem86 = DataReaderExtensions2.GetString(reader, "DataItem86");
            DataItem87 = DataReaderExtensions2.GetString(reader, "DataItem87");
            DataItem88 = DataReaderExtensions2.GetString(reader, "DataItem88");
            DataItem89 = DataReaderExtensions2.GetString(reader, "DataItem89");
            DataItem90 = DataReaderExtensions2.GetString(reader, "DataItem90");
            DataItem91 = DataReaderExtensions2.GetString(reader, "DataItem91");
            DataItem92 = DataReaderExtensions2.GetString(reader, "DataItem92");
            DataItem93 = DataReaderExtensions2.GetString(reader, "DataItem93");
            DataItem94 = DataReaderExtensions2.GetString(reader, "DataItem94");
            DataItem95 = DataReaderExtensions2.GetString(reader, "DataItem95");
            DataItem96 = DataReaderExtensions2.GetString(reader, "DataItem96");
            DataItem97 = DataReaderExtensions2.GetString(reader, "DataItem97");
            DataItem98 = DataReaderExtensions2.GetString(reader, "DataItem98");
            DataItem99 = DataReaderExtensions2.GetString(reader, "DataItem99");
            DataItem100 = DataReaderExtensions2.GetString(reader, "DataItem100");
            DataItem101 = DataReaderExtensions2.GetString(reader, "DataItem101");
            DataItem102 = DataReaderExtensions2.GetString(reader, "DataItem102");
            DataItem103 = DataReaderExtensions2.GetString(reader, "DataItem103");
            DataItem104 = DataReaderExtensions2.GetString(reader, "DataItem104");
            DataItem105 = DataReaderExtensions2.GetString(reader, "DataItem105");
            DataItem106 = DataReaderExtensions2.GetString(reader, "DataItem106");
            DataItem107 = DataReaderExtensions2.GetString(reader, "DataItem107");
            DataItem108 = DataReaderExtensions2.GetString(reader, "DataItem108");
            DataItem109 = DataReaderExtensions2.GetString(reader, "DataItem109");
            DataItem110 = DataReaderExtensions2.GetString(reader, "DataItem110");
            // From DataItem111 up to DataItem167, the column name comes from the DataItemNKey
            // constant with the same number instead of a literal. The constant, not the property
            // name, decides which column is read. Changing or mistyping a constant therefore
            // points that property at whatever column the new name denotes, while the code still
            // compiles.
            DataItem111 = DataReaderExtensions2.GetString(reader, DataItem111Key);
            DataItem112 = DataReaderExtensions2.GetString(reader, DataItem112Key);
            DataItem113 = DataReaderExtensions2.GetString(reader, DataItem113Key);
            DataItem114 = DataReaderExtensions2.GetString(reader, DataItem114Key);
            DataItem115 = DataReaderExtensions2.GetString(reader, DataItem115Key);
            DataItem116 = DataReaderExtensions2.GetString(reader, DataItem116Key);
            DataItem117 = DataReaderExtensions2.GetString(reader, DataItem117Key);
            DataItem118 = DataReaderExtensions2.GetString(reader, DataItem118Key);
            DataItem119 = DataReaderExtensions2.GetString(reader, DataItem119Key);
            DataItem120 = DataReaderExtensions2.GetString(reader, DataItem120Key);
            DataItem121 = DataReaderExtensions2.GetString(reader, DataItem121Key);
            DataItem122 = DataReaderExtensions2.GetString(reader, DataItem122Key);
            DataItem123 = DataReaderExtensions2.GetString(reader, DataItem123Key);
            DataItem124 = DataReaderExtensions2.GetString(reader, DataItem124Key);
            DataItem125 = DataReaderExtensions2.GetString(reader, DataItem125Key);
            DataItem126 = DataReaderExtensions2.GetString(reader, DataItem126Key);
            DataItem127 = DataReaderExtensions2.GetString(reader, DataItem127Key);
            DataItem128 = DataReaderExtensions2.GetString(reader, DataItem128Key);
            DataItem129 = DataReaderExtensions2.GetString(reader, DataItem129Key);
            DataItem130 = DataReaderExtensions2.GetString(reader, DataItem130Key);
            DataItem131 = DataReaderExtensions2.GetString(reader, DataItem131Key);
            DataItem132 = DataReaderExtensions2.GetString(reader, DataItem132Key);
            DataItem133 = DataReaderExtensions2.GetString(reader, DataItem133Key);
            DataItem134 = DataReaderExtensions2.GetString(reader, DataItem134Key);
            DataItem135 = DataReaderExtensions2.GetString(reader, DataItem135Key);
            DataItem136 = DataReaderExtensions2.GetString(reader, DataItem136Key);
            DataItem137 = DataReaderExtensions2.GetString(reader, DataItem137Key);
            DataItem138 = DataReaderExtensions2.GetString(reader, DataItem138Key);
            DataItem139 = DataReaderExtensions2.GetString(reader, DataItem139Key);
            DataItem140 = DataReaderExtensions2.GetString(reader, DataItem140Key);
            DataItem141 = DataReaderExtensions2.GetString(reader, DataItem141Key);
            DataItem142 = DataReaderExtensions2.GetString(reader, DataItem142Key);
            DataItem143 = DataReaderExtensions2.GetString(reader, DataItem143Key);
            DataItem144 = DataReaderExtensions2.GetString(reader, DataItem144Key);
            DataItem145 = DataReaderExtensions2.GetString(reader, DataItem145Key);
            DataItem146 = DataReaderExtensions2.GetString(reader, DataItem146Key);
            DataItem147 = DataReaderExtensions2.GetString(reader, DataItem147Key);
            DataItem148 = DataReaderExtensions2.GetString(reader, DataItem148Key);
            DataItem149 = DataReaderExtensions2.GetString(reader, DataItem149Key);
            DataItem150 = DataReaderExtensions2.GetString(reader, DataItem150Key);
            DataItem151 = DataReaderExtensions2.GetString(reader, DataItem151Key);
            DataItem152 = DataReaderExtensions2.GetString(reader, DataItem152Key);
            DataItem153 = DataReaderExtensions2.GetString(reader, DataItem153Key);
            DataItem154 = DataReaderExtensions2.GetString(reader, DataItem154Key);
            DataItem155 = DataReaderExtensions2.GetString(reader, DataItem155Key);
            DataItem156 = DataReaderExtensions2.GetString(reader, DataItem156Key);
            DataItem157 = DataReaderExtensions2.GetString(reader, DataItem157Key);
            DataItem158 = DataReaderExtensions2.GetString(reader, DataItem158Key);
            DataItem159 = DataReaderExtensions2.GetString(reader, DataItem159Key);
            DataItem160 = DataReaderExtensions2.GetString(reader, DataItem160Key);
            DataItem161 = DataReaderExtensions2.GetString(reader, DataItem161Key);
            DataItem162 = DataReaderExtensions2.GetString(reader, DataItem162Key);
            DataItem163 = DataReaderExtensions2.GetString(reader, DataItem163Key);
            DataItem164 = DataReaderExtensions2.GetString(reader, DataItem164Key);
            DataItem165 = DataReaderExtensions2.GetString(reader, DataItem165Key);
            DataItem166 = DataReaderExtensions2.GetString(reader, DataItem166Key);
            DataItem167 = DataReaderExtensions2.GetString(reader, DataItem167Key);
            // The 14 flags are read through GetNullableBool, BoolItem1 from BoolItem1Key up to
            // BoolItem14 from BoolItem14Key. Keeping a flag's property, its key constant and this
            // line on the same number is the only thing that pairs them.
            BoolItem1 = DataReaderExtensions2.GetNullableBool(reader, BoolItem1Key);
            BoolItem2 = DataReaderExtensions2.GetNullableBool(reader, BoolItem2Key);
            BoolItem3 = DataReaderExtensions2.GetNullableBool(reader, BoolItem3Key);
            BoolItem4 = DataReaderExtensions2.GetNullableBool(reader, BoolItem4Key);
            BoolItem5 = DataReaderExtensions2.GetNullableBool(reader, BoolItem5Key);
            BoolItem6 = DataReaderExtensions2.GetNullableBool(reader, BoolItem6Key);
            BoolItem7 = DataReaderExtensions2.GetNullableBool(reader, BoolItem7Key);
            BoolItem8 = DataReaderExtensions2.GetNullableBool(reader, BoolItem8Key);
            BoolItem9 = DataReaderExtensions2.GetNullableBool(reader, BoolItem9Key);
            BoolItem10 = DataReaderExtensions2.GetNullableBool(reader, BoolItem10Key);
            BoolItem11 = DataReaderExtensions2.GetNullableBool(reader, BoolItem11Key);
            BoolItem12 = DataReaderExtensions2.GetNullableBool(reader, BoolItem12Key);
            BoolItem13 = DataReaderExtensions2.GetNullableBool(reader, BoolItem13Key);
            BoolItem14 = DataReaderExtensions2.GetNullableBool(reader, BoolItem14Key);
            // The date-time properties are paired with keys named TimeValueNKey, not
            // DateTimeItemNKey: DateTimeItem1 reads TimeValue1Key, and so on up to DateTimeItem25
            // and TimeValue25Key. Only the shared number links a property to its column. Inserting
            // or renumbering a key in the middle of this block would shift every later date-time
            // onto the wrong column.
            DateTimeItem1 = DataReaderExtensions2.GetDateTime(reader, TimeValue1Key);
            DateTimeItem2 = DataReaderExtensions2.GetDateTime(reader, TimeValue2Key);
            DateTimeItem3 = DataReaderExtensions2.GetDateTime(reader, TimeValue3Key);
            DateTimeItem4 = DataReaderExtensions2.GetDateTime(reader, TimeValue4Key);
            DateTimeItem5 = DataReaderExtensions2.GetDateTime(reader, TimeValue5Key);
            DateTimeItem6 = DataReaderExtensions2.GetDateTime(reader, TimeValue6Key);
            DateTimeItem7 = DataReaderExtensions2.GetDateTime(reader, TimeValue7Key);
            DateTimeItem8 = DataReaderExtensions2.GetDateTime(reader, TimeValue8Key);
            DateTimeItem9 = DataReaderExtensions2.GetDateTime(reader, TimeValue9Key);
            DateTimeItem10 = DataReaderExtensions2.GetDateTime(reader, TimeValue10Key);
            DateTimeItem11 = DataReaderExtensions2.GetDateTime(reader, TimeValue11Key);
            DateTimeItem12 = DataReaderExtensions2.GetDateTime(reader, TimeValue12Key);
            DateTimeItem13 = DataReaderExtensions2.GetDateTime(reader, TimeValue13Key);
            DateTimeItem14 = DataReaderExtensions2.GetDateTime(reader, TimeValue14Key);
            DateTimeItem15 = DataReaderExtensions2.GetDateTime(reader, TimeValue15Key);
            DateTimeItem16 = DataReaderExtensions2.GetDateTime(reader, TimeValue16Key);
            DateTimeItem17 = DataReaderExtensions2.GetDateTime(reader, TimeValue17Key);
            DateTimeItem18 = DataReaderExtensions2.GetDateTime(reader, TimeValue18Key);
            DateTimeItem19 = DataReaderExtensions2.GetDateTime(reader, TimeValue19Key);
            DateTimeItem20 = DataReaderExtensions2.GetDateTime(reader, TimeValue20Key);
            DateTimeItem21 = DataReaderExtensions2.GetDateTime(reader, TimeValue21Key);
            DateTimeItem22 = DataReaderExtensions2.GetDateTime(reader, TimeValue22Key);
            DateTimeItem23 = DataReaderExtensions2.GetDateTime(reader, TimeValue23Key);
            DateTimeItem24 = DataReaderExtensions2.GetDateTime(reader, TimeValue24Key);
            DateTimeItem25 = DataReaderExtensions2.GetDateTime(reader, TimeValue25Key);
            // The seven long values follow the same number-only pairing, LongItemN with
            // LongValueNKey, and are read through GetLong.
            LongItem1 = DataReaderExtensions2.GetLong(reader, LongValue1Key);
            LongItem2 = DataReaderExtensions2.GetLong(reader, LongValue2Key);
            LongItem3 = DataReaderExtensions2.GetLong(reader, LongValue3Key);
            LongItem4 = DataReaderExtensions2.GetLong(reader, LongValue4Key);
            LongItem5 = DataReaderExtensions2.GetLong(reader, LongValue5Key);
            LongItem6 = DataReaderExtensions2.GetLong(reader, LongValue6Key);
            // LongItem7 is the last field loaded. A new persisted field of the item needs its own
            // line in this method, with a matching column name, or it is not filled when the item
            // is read from a row.
            LongItem7 = DataReaderExtensions2.GetLong(reader, LongValue7Key);
        }

        /// <summary>
        /// Returns the text that stands for this item under the given artifact kind. It chooses one
        /// registry column for each kind and reads that column's value from the item itself. The
        /// parameter is named column but takes an ArtifactKind. Most kinds end in GetString; Kind71
        /// formats a long, Kind7 to Kind9 format a date, and several kinds return an empty string.
        /// </summary>
        private string GetColumnText(ArtifactKind column)
        {
            // Kinds that share a source column are stacked as case labels on one return, but the
            // same column also appears in separate branches. DisplayName, for example, is returned
            // for Kind74, Kind109, Kind102, Kind106, Kind90, Kind43, Kind47, Kind108, Kind72,
            // Kind76 and Kind73. To change the column for one kind, move that kind's label to its
            // own branch rather than editing the column of a shared return.
            switch (column)
            {
                // Each case returns at once, so exactly one return runs per call and no branch
                // with code falls into another. Kind74 reads the item's DisplayName through
                // GetString.
                case ArtifactKind.Kind74:
                    return GetString(Base.Registry.RegistryColumnId.DisplayName);
                // Kind49 to Kind53 fall through to one return, so all five show the item's
                // RegItemName. Kind104, Kind44 and Kind46 return the same column from branches
                // further down.
                case ArtifactKind.Kind49:
                case ArtifactKind.Kind50:
                case ArtifactKind.Kind51:
                case ArtifactKind.Kind52:
                case ArtifactKind.Kind53:
                    return GetString(Base.Registry.RegistryColumnId.RegItemName);
                case ArtifactKind.Kind17:
                    return GetString(Base.Registry.RegistryColumnId.NetworkCardDescription);
                case ArtifactKind.Kind89:
                    return GetString(Base.Registry.RegistryColumnId.Version);
                case ArtifactKind.Kind10:
                    return GetString(Base.Registry.RegistryColumnId.WirelessProfileName);
                // Kind71 is the one branch that reads a numeric column. GetLongValue fetches
                // BatteryPercentage and ToString renders it as text, so a stored 85 comes back as
                // "85".
                case ArtifactKind.Kind71:
                    return GetLongValue(Base.Registry.RegistryColumnId.BatteryPercentage).ToString();
                case ArtifactKind.Kind104:
                    return GetString(Base.Registry.RegistryColumnId.RegItemName);
                case ArtifactKind.Kind54:
                    return GetString(Base.Registry.RegistryColumnId.Path);
                case ArtifactKind.Kind22:
                    return GetString(Base.Registry.RegistryColumnId.Sid);
                // Kind100 returns Version, the same column that Kind89 returns higher up.
                case ArtifactKind.Kind100:
                    return GetString(Base.Registry.RegistryColumnId.Version);
                case ArtifactKind.Kind109:
                    return GetString(Base.Registry.RegistryColumnId.DisplayName);
                case ArtifactKind.Kind38:
                    return GetString(Base.Registry.RegistryColumnId.Host);
                // These nine kinds, from Kind15 to Kind33, all return Filepath; Kind94 further
                // down does the same from its own branch.
                case ArtifactKind.Kind15:
                case ArtifactKind.Kind16:
                case ArtifactKind.Kind18:
                case ArtifactKind.Kind19:
                case ArtifactKind.Kind26:
                case ArtifactKind.Kind27:
                case ArtifactKind.Kind29:
                case ArtifactKind.Kind30:
                case ArtifactKind.Kind33:
                    return GetString(Base.Registry.RegistryColumnId.Filepath);
                case ArtifactKind.Kind13:
                    return GetString(Base.Registry.RegistryColumnId.ApplicationName);
                case ArtifactKind.Kind23:
                    return GetString(Base.Registry.RegistryColumnId.WAUserName);
                case ArtifactKind.Kind102:
                case ArtifactKind.Kind106:
                    return GetString(Base.Registry.RegistryColumnId.DisplayName);
                case ArtifactKind.Kind90:
                    return GetString(Base.Registry.RegistryColumnId.DisplayName);
                case ArtifactKind.Kind36:
                    return GetString(Base.Registry.RegistryColumnId.ProviderId);
                case ArtifactKind.Kind37:
                    return GetString(Base.Registry.RegistryColumnId.NetworkServiceId);
                case ArtifactKind.Kind68:
                    return GetString(Base.Registry.RegistryColumnId.BluetoothAddress);
                case ArtifactKind.Kind28:
                    return GetString(Base.Registry.RegistryColumnId.ApplicationName);
                // Kind20 has no source column and yields an empty string. So do Kind1, the group
                // Kind61 to Kind63 with Kind105, and any kind the switch does not list.
                case ArtifactKind.Kind20:
                    return string.Empty;
                case ArtifactKind.Kind94:
                    return GetString(Base.Registry.RegistryColumnId.Filepath);
                case ArtifactKind.Kind58:
                    return GetString(Base.Registry.RegistryColumnId.Path);
                case ArtifactKind.Kind24:
                    return GetString(Base.Registry.RegistryColumnId.FriendlyName);
                case ArtifactKind.Kind25:
                case ArtifactKind.Kind55:
                case ArtifactKind.Kind56:
                case ArtifactKind.Kind57:
                    return GetString(Base.Registry.RegistryColumnId.ApplicationName);
                case ArtifactKind.Kind43:
                case ArtifactKind.Kind47:
                    return GetString(Base.Registry.RegistryColumnId.DisplayName);
                case ArtifactKind.Kind1:
                    return string.Empty;
                case ArtifactKind.Kind44:
                case ArtifactKind.Kind46:
                    return GetString(Base.Registry.RegistryColumnId.RegItemName);
                // Kind34 is one of four kinds, with Kind54, Kind58 and Kind45, whose text is the
                // item's Path.
                case ArtifactKind.Kind34:
                    return GetString(Base.Registry.RegistryColumnId.Path);
                case ArtifactKind.Kind87:
                    return GetString(Base.Registry.RegistryColumnId.Url);
                case ArtifactKind.Kind39:
                    return GetString(Base.Registry.RegistryColumnId.ConfigMethod);
                case ArtifactKind.Kind101:
                    return GetString(Base.Registry.RegistryColumnId.AccountUserName);
                // Kind7, Kind8 and Kind9 read the TimeArtifactValue date through GetDateTime and
                // turn it into text with DateParser.FormatNullableDate. The call passes a null
                // format, an empty string and false; the (string) cast only gives the null
                // argument a type for overload resolution.
                case ArtifactKind.Kind7:
                case ArtifactKind.Kind8:
                case ArtifactKind.Kind9:
                    return DateParser.FormatNullableDate(this.GetDateTime(Base.Registry.RegistryColumnId.TimeArtifactValue), (string)null, "", false);
                case ArtifactKind.Kind11:
                    return GetString(Base.Registry.RegistryColumnId.IpAddress);
                case ArtifactKind.Kind103:
                    return GetString(Base.Registry.RegistryColumnId.HardwareId);
                case ArtifactKind.Kind31:
                    return GetString(Base.Registry.RegistryColumnId.ValueSummary);
                case ArtifactKind.Kind12:
                    return GetString(Base.Registry.RegistryColumnId.RecentDocName);
                case ArtifactKind.Kind91:
                case ArtifactKind.Kind92:
                case ArtifactKind.Kind93:
                    return GetString(Base.Registry.RegistryColumnId.ADParamName);
                case ArtifactKind.Kind4:
                    return GetString(Base.Registry.RegistryColumnId.MsnLastMemberName);
                case ArtifactKind.Kind21:
                    return GetString(Base.Registry.RegistryColumnId.TimeZoneKeyName);
                case ArtifactKind.Kind69:
                    return GetString(Base.Registry.RegistryColumnId.ClassName);
                case ArtifactKind.Kind35:
                    return GetString(Base.Registry.RegistryColumnId.Language);
                // Kind95 to Kind98 return AccountUserName, as do Kind101, Kind59 and Kind107 from
                // their own branches.
                case ArtifactKind.Kind95:
                case ArtifactKind.Kind96:
                case ArtifactKind.Kind97:
                case ArtifactKind.Kind98:
                    return GetString(Base.Registry.RegistryColumnId.AccountUserName);
                // Kind75 and seven other kinds share ClassName here; Kind69, Kind64 and Kind70
                // return the same column from their own branches.
                case ArtifactKind.Kind75:
                case ArtifactKind.Kind77:
                case ArtifactKind.Kind78:
                case ArtifactKind.Kind79:
                case ArtifactKind.Kind81:
                case ArtifactKind.Kind83:
                case ArtifactKind.Kind84:
                case ArtifactKind.Kind86:
                    return GetString(Base.Registry.RegistryColumnId.ClassName);
                // Kind99 and Kind110 are the only kinds whose text is the SerialNumber column.
                case ArtifactKind.Kind99:
                case ArtifactKind.Kind110:
                    return GetString(Base.Registry.RegistryColumnId.SerialNumber);
                case ArtifactKind.Kind108:
                    return GetString(Base.Registry.RegistryColumnId.DisplayName);
                case ArtifactKind.Kind14:
                    return GetString(Base.Registry.RegistryColumnId.MountedHardwareDevice);
                case ArtifactKind.Kind64:
                    return GetString(Base.Registry.RegistryColumnId.ClassName);
                case ArtifactKind.Kind41:
                    return GetString(Base.Registry.RegistryColumnId.SubnetMask);
                case ArtifactKind.Kind59:
                    return GetString(Base.Registry.RegistryColumnId.AccountUserName);
                case ArtifactKind.Kind5:
                case ArtifactKind.Kind6:
                    return GetString(Base.Registry.RegistryColumnId.ProfileUin);
                case ArtifactKind.Kind72:
                case ArtifactKind.Kind76:
                    return GetString(Base.Registry.RegistryColumnId.DisplayName);
                // This group of seven kinds returns ApplicationName. Kind13, Kind28, and the group
                // Kind25 with Kind55 to Kind57, read the same column elsewhere in the switch.
                case ArtifactKind.Kind60:
                case ArtifactKind.Kind65:
                case ArtifactKind.Kind66:
                case ArtifactKind.Kind67:
                case ArtifactKind.Kind80:
                case ArtifactKind.Kind82:
                case ArtifactKind.Kind85:
                    return GetString(Base.Registry.RegistryColumnId.ApplicationName);
                case ArtifactKind.Kind42:
                    return GetString(Base.Registry.RegistryColumnId.PrefixLength);
                case ArtifactKind.Kind40:
                    return GetString(Base.Registry.RegistryColumnId.IpAddress);
                case ArtifactKind.Kind45:
                    return GetString(Base.Registry.RegistryColumnId.Path);
                case ArtifactKind.Kind70:
                    return GetString(Base.Registry.RegistryColumnId.ClassName);
                // Kind111, Kind48 and Kind88 each return DeviceName from separate branches, so
                // merging their labels would not change any result.
                case ArtifactKind.Kind111:
                    return GetString(Base.Registry.RegistryColumnId.DeviceName);
                case ArtifactKind.Kind48:
                    return GetString(Base.Registry.RegistryColumnId.DeviceName);
                case ArtifactKind.Kind32:
                    return GetString(Base.Registry.RegistryColumnId.FTPAddress);
                case ArtifactKind.Kind73:
                    return GetString(Base.Registry.RegistryColumnId.DisplayName);
                case ArtifactKind.Kind107:
                    return GetString(Base.Registry.RegistryColumnId.AccountUserName);
                // Kind3 and Kind2 read two different columns, RegItemValue and RegValueName, whose
                // names differ only slightly. When editing these two branches, check which of the
                // two columns is intended.
                case ArtifactKind.Kind3:
                    return GetString(Base.Registry.RegistryColumnId.RegItemValue);
                case ArtifactKind.Kind2:
                    return GetString(Base.Registry.RegistryColumnId.RegValueName);
                case ArtifactKind.Kind88:
                    return GetString(Base.Registry.RegistryColumnId.DeviceName);
                // These four kinds are listed with an explicit empty result even though the
                // default branch returns the same value. Removing the labels would not change the
                // output.
                case ArtifactKind.Kind61:
                case ArtifactKind.Kind62:
                case ArtifactKind.Kind63:
                case ArtifactKind.Kind105:
                    return string.Empty;
                // Any ArtifactKind not named above falls here and gets an empty string rather than
                // an exception. A new enum member therefore shows blank text until it is given its
                // own case.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Maps a RegistryColumnId to the column key name used for it. Because it is static, it
        /// works without an item and without any loaded data. Two groups of ids are mapped to fixed
        /// names. Every other id is converted by GetDataItemName and then passed, together with
        /// "MetaProperties", to the main database instance's query formatter, and the NormalizeSql
        /// result is returned unchanged.
        /// </summary>
        public static string GetColumnKeyName(Base.Registry.RegistryColumnId column)
        {

            switch (column)
            {
                // LastWriteTimeUtc maps to "LastWriteTime", without the Utc suffix, so this key
                // name differs from the enum member's name.
                case Base.Registry.RegistryColumnId.LastWriteTimeUtc:
                    return ("LastWriteTime");
                // RegKeyPath and its numbered variants RegKeyPath1, RegKeyPath2 and RegKeyPath3
                // all map to the single name "KeyPath". Because the mapping is many-to-one, a key
                // name cannot be turned back into one specific column id.
                case Base.Registry.RegistryColumnId.RegKeyPath:
                case Base.Registry.RegistryColumnId.RegKeyPath3:
                case Base.Registry.RegistryColumnId.RegKeyPath2:
                case Base.Registry.RegistryColumnId.RegKeyPath1:
                    return ("KeyPath");
                // Every other column id takes this path. Its data item name from GetDataItemName
                // is combined with "MetaProperties" by NormalizeSql, so the returned name depends
                // on that formatter's rules rather than on anything in this class.
                default:
                    return MainDbInstance.QueryFormatter.NormalizeSql("MetaProperties", GetDataItemName(column));
            }
        }
    }
}
